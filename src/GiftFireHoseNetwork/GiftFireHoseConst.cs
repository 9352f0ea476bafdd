/*
 * Holds the HTTP method name that the FireHose operations put in their method field.
 */
namespace GiftFireHoseNetwork
{
	public static class GiftFireHoseConst
	{
		public const string POST = "POST";
	}
}
