using Org.BouncyCastle.Math;

namespace Org.BouncyCastle.Crypto
{
	/// <remarks>The base interface for implementations of message signing Digital Signature Algorithms.</remarks>
	public interface IDsa
    {
        /// <summary>The name of the signing algorithm implemented by this class.</summary>
        string AlgorithmName
        {
            // Read-only; there is no setter, so each implementation fixes its own name. Init has
            // to run before GenerateSignature or VerifySignature, and its forSigning flag decides
            // which of the two the signer is set up for. A signature comes back as two values in
            // the order r, s.
            get;
        }

		/// <summary>Initialise the signer for signature generation or signature
		/// verification.</summary>
		/// <param name="forSigning"><code>true</code> if we are generating a signature, <code>false</code>
		/// otherwise.</param>
		/// <param name="parameters">Key parameters for signature generation.</param>
        void Init(
            bool					forSigning,
            ICipherParameters		parameters);

		/// <summary>Generate a signature for the given message using the key we were
		/// initialised with. For conventional DSA the message should be a SHA-1
		/// hash of the message of interest.</summary>
		/// <param name="message">The message that will be verified later.</param>
		/// <returns>An array containing the signature in the order r, s.</returns>
		BigInteger[] GenerateSignature(
			byte[] message);

		/// <summary>return true if the signature represented by r and s is a valid DSA
		/// signature with regard to the message passed in. Message should be the
		/// SHA-1 hash of the message of interest.</summary>
		/// <param name="message">The message that was supposed to have been signed.</param>
		/// <param name="r">The r signature value.</param>
		/// <param name="s">The s signature value.</param>
		bool VerifySignature(
			byte[]		message,
			BigInteger	r,
			BigInteger	s);
    }
}
