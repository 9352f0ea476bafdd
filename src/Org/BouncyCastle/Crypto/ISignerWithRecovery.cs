namespace Org.BouncyCastle.Crypto
{
	/// <remarks>Signature with source recovery.</remarks>
    public interface ISignerWithRecovery
		: ISigner
	{
		/// <returns>Returns true if the signature has a full message signature.</returns>
		bool HasFullMessage();

		/// <returns>Returns a reference to what message was recovered (if any).</returns>
		byte[] GetRecoveredMessage();

		/// <summary>Perform an update with the recovered message before adding any other data. This must
        /// be the first update method called, and calling it will result in the signature
        /// verification length being reduced by the length of the redundant data.</summary>
        /// <param name="signature">the actual signature to be verified.</param>
		void UpdateWithRecoveredMessage(
			byte[] signature);
    }
}
