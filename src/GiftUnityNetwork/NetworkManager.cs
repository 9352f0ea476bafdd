using System;
using System.Collections.Generic;

namespace GiftUnityNetwork
{
	/// <summary>
	/// Sends the API requests with the headers last configured. Callbacks run on the main loop.
	/// </summary>
	public class NetworkManager : Singleton<NetworkManager>
	{
		private Dictionary<string, string> headers = new Dictionary<string, string>();

		/// <summary>
		/// Replaces the headers sent with every later request.
		/// </summary>
		public void ConfigHTTPHeader(Dictionary<string, string> httpHeaders)
		{
			headers = new Dictionary<string, string>(httpHeaders);
		}

		/// <summary>
		/// Returns the request id.
		/// </summary>
		public string Post(Uri uri, string body, OnSuccess onSuccess, OnFail onFail)
		{
			return HttpTransport.Send("POST", uri, body, headers, result => onSuccess(result), error => onFail(error));
		}

		/// <summary>
		/// Returns the request id.
		/// </summary>
		public string Get(Uri uri, OnSuccess onSuccess, OnFail onFail)
		{
			return HttpTransport.Send("GET", uri, null, headers, result => onSuccess(result), error => onFail(error));
		}
	}
}
