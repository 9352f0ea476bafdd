/*
 * Supplies fixed defaults for a placement's retry interval, failure count and cap.
 */
namespace GiftVideoAds
{
	public class ZFRewardVideoParameters
	{
		public ZFRewardVideoParameters()
		{
		}

		public static float defaultPlacementIdFailureRetryInterval()
		{
			return 30f;
		}

		public static int defaultPlacementIdMaxFailureCount()
		{
			return 3;
		}

		public static int defaultSingleCap()
		{
			return 5;
		}
	}
}
