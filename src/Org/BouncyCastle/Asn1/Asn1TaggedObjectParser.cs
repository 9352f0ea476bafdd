/*
 * Parser for an ASN.1 tagged object, exposing its tag number and inner parser.
 */
namespace Org.BouncyCastle.Asn1
{
	public interface Asn1TaggedObjectParser
		: IAsn1Convertible
	{
		int TagNo { get; }

		IAsn1Convertible GetObjectParser(
			int	tag,
			bool isExplicit);
	}
}
