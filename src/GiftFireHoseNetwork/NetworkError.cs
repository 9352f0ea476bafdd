/*
 * Carries a request's error state, numeric code and message, and formats all three for logging.
 */
namespace GiftFireHoseNetwork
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
