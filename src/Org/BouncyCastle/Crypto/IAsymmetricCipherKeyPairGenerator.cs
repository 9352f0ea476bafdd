using Org.BouncyCastle.Crypto;

namespace Org.BouncyCastle.Crypto
{
	/// <remarks>Interface that a public/private key pair generator should conform to.</remarks>
    public interface IAsymmetricCipherKeyPairGenerator
	{
		/// <summary>Intialise the key pair generator.</summary>
		/// <param name="parameters">The parameters for the generator initialisation.</param>
        void Init(KeyGenerationParameters parameters);

        /// <summary>Return an AsymmetricCipherKeyPair containing the generated keys.</summary>
		/// <returns>An AsymmetricCipherKeyPair containing the generated keys.</returns>
        AsymmetricCipherKeyPair GenerateKeyPair();
    }
}
