/*
 * Streaming parser for an ASN.1 SET, yielding elements through ReadObject.
 */
namespace Org.BouncyCastle.Asn1
{
	public interface Asn1SetParser
		: IAsn1Convertible
	{
		IAsn1Convertible ReadObject();
	}
}
