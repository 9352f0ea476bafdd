/*
 * Defines what a request is built from: an operation giving route and HTTP method, an input whose
 * base fields identify the client, and an output for the response. GiftAPI creates one of each,
 * and GiftAPIBaseHelper holds the static client name and domains that requests read.
 */
using System;
using System.Security.Cryptography;

namespace GiftUnityNetwork
{
	public class GiftAPIInput
	{
		public string client_name { get { return GiftAPIBaseHelper.gift_client_name; } }
		public string client_version { get { return UnityEngine.Application.version; } }
		/// <summary>
		/// Recomputed on each read as whole milliseconds since the Unix epoch in UTC, so two reads
		/// can differ.
		/// </summary>
		public long timestamp { get { return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds); } }
	}

	public class GiftAPIOperation
	{
		public string route { get; set; }
		public string method { get; set; }
	}

	public class GiftAPIOutput
	{
	}

	public class GiftAPI<Operation, Input, Output>
        where Operation : GiftAPIOperation, new()
        where Input : GiftAPIInput , new()
        where Output : new()
	{
		public Operation operation;
		public Input input;
		public Output output;

		public GiftAPI()
		{
			operation = new Operation();
			input = new Input();
			output = new Output();
		}
	}

	public static class GiftAPIBaseHelper
	{
		public static string gift_domain_development;
		public static string gift_domain_production;
		public static string gift_client_name;

		public static void ConfigAPIBaseInfo(GiftAPIBaseInfo info)
		{
			gift_domain_development = info.gift_domain_development;
			gift_domain_production = info.gift_domain_production;
			gift_client_name = info.gift_client_name;
		}
	}
}
