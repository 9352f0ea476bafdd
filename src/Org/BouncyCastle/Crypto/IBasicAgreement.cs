using Org.BouncyCastle.Math;

namespace Org.BouncyCastle.Crypto
{
    /// <summary>
	/// The basic agreement interface, provided so that versions of the Diffie-Helman and
	/// EC-DH key agreement algorithms can be used in the same way as for the other key
	/// agreement implementations.
    /// </summary>
    public interface IBasicAgreement
    {
		/// <summary>Initialise with a private key and party specific parameters.</summary>
		/// <param name="parameters">Implementation specific parameters.</param>
        void Init(
            ICipherParameters parameters);

		/// <summary>Return the field size for the agreement algorithm in bytes.</summary>
		/// <returns>The field size required for passing agreement values around.</returns>
		int GetFieldSize();

		/// <summary>Given a public key from a given party calculate the next
        /// message in the agreement sequence. In this case this will represent the shared
        /// secret as a big integer.</summary>
		/// <param name="pubKey">the public key of the other party to the agreement.</param>
		/// <returns>The next message in the agreement sequence, representing the shared secret.</returns>
        BigInteger CalculateAgreement(
			ICipherParameters pubKey);
    }
}
