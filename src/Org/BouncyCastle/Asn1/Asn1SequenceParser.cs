/*
 * Streaming parser for an ASN.1 SEQUENCE, yielding elements through ReadObject.
 */
namespace Org.BouncyCastle.Asn1
{
	public interface Asn1SequenceParser
		: IAsn1Convertible
	{
		IAsn1Convertible ReadObject();
	}
}
