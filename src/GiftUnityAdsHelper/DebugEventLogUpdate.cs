/*
 * Parameterless callback signature that carries no data, only the call itself.
 */
namespace GiftUnityAdsHelper {
    public delegate void DebugEventLogUpdate();
}
