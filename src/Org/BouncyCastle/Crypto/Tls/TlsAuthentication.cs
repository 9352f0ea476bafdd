namespace Org.BouncyCastle.Crypto.Tls
{
	/// <summary>An interface encapsulating a TLS authentication mechanism (server- or client-side).</summary>
	/// <remarks>An interface encapsulating a TLS authentication mechanism (server- or client-side).</remarks>
	public interface TlsAuthentication
	{
		/// <summary>Called by the protocol handler to report the server's certificate.</summary>
		/// <remarks>
		/// Called by the protocol handler to report the server's certificate. Note: this method is responsible
		/// for certificate verification and validation.
		/// </remarks>
		/// <param name="serverCertificate">the server's certificate</param>
		void NotifyServerCertificate(Certificate serverCertificate);

		/// <summary>
		/// Return client credentials in response to server's certificate request, or null
		/// if no client credentials are available or are to be used.
		/// </summary>
		/// <remarks>
		/// Return client credentials in response to server's certificate request, or null
		/// if no client credentials are available or are to be used.
		/// </remarks>
		/// <param name="context">
		/// the
		/// <see cref="TlsContext"/>
		/// of the current connection
		/// </param>
		/// <param name="certificateRequest">the details of the server's certificate request</param>
		/// <returns>a TlsCredentials object or null for no client authentication</returns>
		/// <exception cref="System.IO.IOException"/>
		TlsCredentials GetClientCredentials(TlsContext context, CertificateRequest certificateRequest);
	}
}
