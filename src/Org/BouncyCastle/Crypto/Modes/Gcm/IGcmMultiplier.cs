/*
 * GCM multiplier: Init fixes hash key H, and MultiplyH multiplies x by it.
 */
namespace Org.BouncyCastle.Crypto.Modes.Gcm
{
    public interface IGcmMultiplier
    {
        void Init(byte[] H);
        void MultiplyH(byte[] x);
    }
}
