using System.IO;

namespace Org.BouncyCastle.Crypto.Tls
{
	/// <summary>Encode and decode stream data according to a particular compression method.</summary>
	/// <remarks>Encode and decode stream data according to a particular compression method.</remarks>
	public interface TlsCompression
	{
		/// <exception cref="System.IO.IOException"/>
		Stream Compress(Stream output);

		/// <exception cref="System.IO.IOException"/>
		Stream Decompress(Stream output);
	}
}
