/*
 * Failure record passed to request callbacks; ToString formats state, code and message into one
 * line for event logging.
 */
namespace GiftUnityNetwork
{
	public struct NetworkError
    {
        public ErrorState state;
        public int code;
        public string message;

        public override string ToString()
        {
            return string.Format("Req State:{0}, Code:{1}, msg:{2}", state.ToString(), code, message);
        }
    }
}
