/*
 * Holds the fire-hose reporting settings in static fields, which GameSetup's Awake fills once
 * through ConfigAPIBaseInfo from the Settings/GiftFireHoseAPIBaseInfo text asset.
 */
namespace GiftFireHoseNetwork
{
	/// <summary>
	/// ConfigAPIBaseInfo must set these before any report is sent. in_debug_mode picks the
	/// development domain.
	/// </summary>
	public static class GiftFireHoseAPIBaseHelper
	{
		public static bool in_debug_mode;
		public static string gift_fire_hose_domain_development;
		public static string gift_fire_hose_domain_production;
		public static string gift_fire_hose_ad_event_route;
		public static string gift_fire_hose_behavior_route;

		/// <summary>
		/// Copies all five fields one for one, so a later call replaces every setting rather than
		/// merging with the earlier ones.
		/// </summary>
		public static void ConfigAPIBaseInfo(GiftFireHoseAPIBaseInfo info)
		{
			in_debug_mode = info.in_debug_mode;
			gift_fire_hose_domain_development = info.gift_fire_hose_domain_development;
			gift_fire_hose_domain_production = info.gift_fire_hose_domain_production;
			gift_fire_hose_ad_event_route = info.gift_fire_hose_ad_event_route;
			gift_fire_hose_behavior_route = info.gift_fire_hose_behavior_route;
		}
	}
}
