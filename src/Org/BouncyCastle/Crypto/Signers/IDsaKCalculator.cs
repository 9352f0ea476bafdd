using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;

namespace Org.BouncyCastle.Crypto.Signers
{
	/// <summary>Interface define calculators of <code>K</code> values for DSA/ECDSA.</summary>
	public interface IDsaKCalculator
	{
		/// <returns>true if this calculator is deterministic, false otherwise.</returns>
		bool IsDeterministic { get; }

		/// <summary>Non-deterministic initialiser.</summary>
		/// <param name="n">The order of the DSA group.</param>
		/// <param name="random">The source of randomness to use.</param>
		void Init(BigInteger n, SecureRandom random);

		/// <summary>Deterministic initialiser.</summary>
		/// <param name="n">The order of the DSA group.</param>
		/// <param name="d">The DSA private value.</param>
		/// <param name="message">The message being signed.</param>
		void Init(BigInteger n, BigInteger d, byte[] message);

		/// <returns>The next valid value of <code>K</code>.</returns>
		BigInteger NextK();
	}
}
