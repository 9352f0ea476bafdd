namespace Org.BouncyCastle.Crypto.Tls
{
	/// <summary>Specifies a handler for Diffie-Hellman[2] operations with implicit credentials.</summary>
	/// <remarks>
	/// Specifies a handler for Diffie-Hellman[2] operations with implicit credentials.
	/// </remarks>
	public interface TlsAgreementCredentials
		: TlsCredentials
	{
		/// <summary>
		/// Takes the peer's public key and returns the agreed secret as raw bytes.
		/// </summary>
		byte[] GenerateAgreement(AsymmetricKeyParameter peerPublicKey);
	}
}
