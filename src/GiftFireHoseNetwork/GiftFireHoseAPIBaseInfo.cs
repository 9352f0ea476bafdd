/*
 * Holds a debug flag, development and production domains, and separate routes for ad events and
 * behavior events.
 */
namespace GiftFireHoseNetwork {

	public struct GiftFireHoseAPIBaseInfo {
		public bool in_debug_mode;
		public string gift_fire_hose_domain_development;
		public string gift_fire_hose_domain_production;
		public string gift_fire_hose_ad_event_route;
		public string gift_fire_hose_behavior_route;
	}
}
