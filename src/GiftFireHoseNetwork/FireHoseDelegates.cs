/*
 * Declares success and failure callbacks, one generic over its output type, and ErrorState codes
 * numbered zero to four.
 */
namespace GiftFireHoseNetwork
{
	public delegate void OnFail(NetworkError error);

	public delegate void OnSuccess(string result);

	public delegate void RequestSuccess<Output> (Output output);

	public delegate void RequestFail (NetworkError error);

	public enum ErrorState {
		Unknown             = 0,
		Error               = 1,
		Aborted             = 2,
		ConnectionTimedOut  = 3,
		TimedOut            = 4,
	}
}
