namespace Org.BouncyCastle.Crypto.Tls
{
	/// <summary>Class for creating security parameters for the negotiated ciphersuite.</summary>
	public interface TlsCipherFactory
	{
		/// <exception cref="System.IO.IOException"/>
		TlsCipher CreateCipher(TlsContext context, int encryptionAlgorithm, int macAlgorithm);
	}
}
