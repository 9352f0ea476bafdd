/*
 * Holds a debug flag, development and production domains, and one event route.
 */
namespace GiftFireHoseNetwork {

	public struct XiAdSDKAPIBaseInfo {
		public bool in_debug_mode;
		public string xi_ad_sdk_event_domain_development;
		public string xi_ad_sdk_event_domain_production;
		public string xi_ad_sdk_event_route;
	}
}
