namespace Org.BouncyCastle.Crypto.Tls
{
	/// <summary>TLS session handle, usable for session resumption.</summary>
	/// <remarks>TLS session handle, usable for session resumption.</remarks>
	public interface TlsSession
	{
		SessionParameters ExportSessionParameters();

		byte[] SessionID { get; }

		/// <summary>
		/// Once invalidated, check IsResumable before trying to resume the session.
		/// </summary>
		void Invalidate();

		bool IsResumable { get; }
	}
}
