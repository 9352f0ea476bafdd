/*
 * Init stores a GCM field element; ExponentiateX writes its power pow into output.
 */
namespace Org.BouncyCastle.Crypto.Modes.Gcm
{
    public interface IGcmExponentiator
    {
        void Init(byte[] x);
        void ExponentiateX(long pow, byte[] output);
    }
}
