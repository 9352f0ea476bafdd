/*
 * Success and failure callbacks, for raw string results and for typed request outputs.
 */
namespace GiftUnityNetwork {
    public delegate void OnSuccess(string result);
    public delegate void OnFail(NetworkError error);

    public delegate void RequestSuccess<Output>(Output output);
    public delegate void RequestFail(NetworkError error);
}
