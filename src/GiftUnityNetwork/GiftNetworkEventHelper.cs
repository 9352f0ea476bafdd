/*
 * Forwards request outcomes to an optional logger as a "network_request" event with key "result"
 * and a value like "ReportClickOperation-success"; nothing is logged while EventLogger is unset.
 */
using GiftUnityNetwork.Utils;

namespace GiftUnityNetwork
{
	public class GiftNetworkEventHelper: Singleton<GiftNetworkEventHelper>
	{
		public NetworkEventLogger EventLogger;

		public static void logNetworkRequest(string requestName, string result) {
			if (requestName == null || Singleton<GiftNetworkEventHelper>.Instance.EventLogger == null) {
				return;
			}

			Singleton<GiftNetworkEventHelper>.Instance.EventLogger.Invoke("network_request", "result", requestName + "-" + result);
		}
	}
}
