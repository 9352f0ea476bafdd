/*
 * Streaming parser view of an ASN.1 OCTET STRING, exposing content as a Stream.
 */
using System.IO;

namespace Org.BouncyCastle.Asn1
{
	public interface Asn1OctetStringParser
		: IAsn1Convertible
	{
		Stream GetOctetStream();
	}
}
