/*
 * Parser for ASN.1 application-specific objects, reading contents through ReadObject.
 */
namespace Org.BouncyCastle.Asn1
{
	public interface IAsn1ApplicationSpecificParser
		: IAsn1Convertible
	{
		IAsn1Convertible ReadObject();
	}
}
