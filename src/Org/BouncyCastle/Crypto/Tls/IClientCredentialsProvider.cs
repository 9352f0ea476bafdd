namespace Org.BouncyCastle.Crypto.Tls
{
    /// <summary>
    /// Same GetClientCredentials signature as TlsAuthentication, so one implementation can serve
    /// both.
    /// </summary>
    public interface IClientCredentialsProvider
    {
        /// <summary>Provide Client credentials</summary>
        /// <returns>A TLSCredentials instance or null for no client authentication</returns>
        /// <exception cref="System.IO.IOException"/>
        TlsCredentials GetClientCredentials(TlsContext context, CertificateRequest certificateRequest);
    }
}
