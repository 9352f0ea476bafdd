namespace Org.BouncyCastle.Crypto.Tls
{
	/// <summary>A basic interface for TLS 1.0 authentication credentials.</summary>
	/// <remarks>
	/// A basic interface for TLS 1.0 authentication credentials.
	/// <p/>
	/// Implementations will implement one or more of {<see cref="TlsSignerCredentials"/>,
	/// <see cref="TlsEncryptionCredentials"/>,
	/// <see cref="TlsAgreementCredentials"/>}
	/// </remarks>
	public interface TlsCredentials
	{
		/// <summary>
		/// Every credential kind exposes its certificate through this shared read-only property.
		/// </summary>
		Certificate Certificate { get; }
	}
}
