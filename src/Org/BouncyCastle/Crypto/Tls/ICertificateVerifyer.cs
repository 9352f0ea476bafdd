using System;

using Org.BouncyCastle.Asn1.X509;

namespace Org.BouncyCastle.Crypto.Tls
{
    /// <summary>
    /// IsValid receives the whole certificate chain together with the target URI.
    /// </summary>
    public interface ICertificateVerifyer
    {
		/// <summary>Verifies the certificate with the given URI.</summary>
		/// <param name="targetUri">The <see cref="Uri"/> to authenticate.</param>
		/// <returns><c>True</c> if <paramref name="certs"/>is valid for <paramref name="targetUri"/>, <c>false</c> otherwise.</returns>
		bool IsValid(Uri targetUri, X509CertificateStructure[] certs);
    }
}
