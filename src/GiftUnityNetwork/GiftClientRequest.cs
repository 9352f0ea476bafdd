/*
 * Sends one typed API call: the operation's route and method pick the URL and verb, the input goes
 * as a JSON body for POST, and the response text is read into the output type. Both callbacks are
 * wrapped so every outcome is first logged under the operation's type name, and the shared
 * NetworkManager singleton carries the traffic and headers.
 */
using System;
using System.Collections.Generic;
using BestHTTP.Extensions;
using LitJson;
using UnityEngine;

namespace GiftUnityNetwork
{
	public class GiftClientRequest<APIOperation, APIInput, APIOutput>
        where APIOperation: GiftAPIOperation, new()
        where APIInput : GiftAPIInput , new()
        where APIOutput : new()
	{
		public GiftAPI<APIOperation, APIInput, APIOutput> API;

		/// <summary>
		/// Headers go to the shared NetworkManager at construction and take the client name at that
		/// moment, so ConfigAPIBaseInfo must run before any request object is built.
		/// </summary>
		public GiftClientRequest() {
			API = new GiftAPI<APIOperation, APIInput, APIOutput>();
			configHttpHeader();
		}

		/// <summary>
		/// Returns the request id from NetworkManager; a missing client name throws before anything
		/// is sent.
		/// </summary>
		public string Request(RequestSuccess<APIOutput> onSuccess = null, RequestFail onFail = null) {
			if (API == null) {
				throw new Exception("GiftNewwork: GiftAPI is a must before sending request");
			}

			if (GiftAPIBaseHelper.gift_client_name == null) {
				throw new Exception("GiftNewwork: Client Name must be configured");
			}

			string reqeustName = API.operation.GetType().Name;

			RequestSuccess<APIOutput> requestSuccess = (APIOutput output) => {
				GiftNetworkEventHelper.logNetworkRequest(reqeustName, "success");
				if (onSuccess != null) {
					onSuccess(output);
				}
			};

			RequestFail requestFail = (NetworkError error) => {
				GiftNetworkEventHelper.logNetworkRequest(reqeustName, error.ToString());
				if (onFail != null ) {
					onFail(error);
				}
			};

			string requestId = string.Empty;
			Debug.Log(requestId);
			// Only the exact string "POST" selects the body-carrying path; any other method,
			// including "post" or null, is sent as GET.
			if (API.operation.method == "POST") {
				requestId = PostRequst(requestSuccess, requestFail);
			}
			else {
				requestId = GetRequst(requestSuccess, requestFail);
			}

			return requestId;
		}

		// POST
		private string PostRequst(RequestSuccess<APIOutput> onSuccess = null, RequestFail onFail = null)
		{
			string bodyString = JsonMapper.ToJson(API.input);
			Debug.Log("post request body " + bodyString);

			// The accesskey query is computed from the exact body string sent below, so the body
			// must not be re-serialized between the two.
			UriBuilder builder = new UriBuilder(path());
			// MD5认证 加密请求 URL，应加在 BODY 参数前面
			Uri realUri = builder.Encrpt(bodyString).Uri;

			OnSuccess onSucc = (string result) =>
			{
				// The response text is parsed with LitJson into APIOutput, so its field names must
				// match the output type.
				APIOutput output = JsonMapper.ToObject<APIOutput>(result);
				if (onSuccess != null) {
					onSuccess(output);
				};
			};

			OnFail onFaile = (NetworkError failError) =>
			{
				if (onFail != null) {
					onFail(failError);
				}
			};

			return NetworkManager.Instance.Post(realUri, bodyString, onSucc, onFaile); ;
		}


		private string GetRequst(RequestSuccess<APIOutput> onSuccess = null, RequestFail onFail = null)
		{
			Uri realUri = new Uri(path());

			OnSuccess onSucc = (string result) =>
			{
				APIOutput output = JsonMapper.ToObject<APIOutput>(result);
				if (onSuccess != null) { 
					onSuccess(output);
				};
			};

			OnFail onFaile = (NetworkError failError) =>
			{
				if (onFail!=null) {
					onFail(failError);
				}
			};
            
			return NetworkManager.Instance.Get(realUri, onSucc, onFaile);
		}

		// Http header配置
		private void configHttpHeader() {
            Dictionary<string, string> headers = new Dictionary<string, string>();
            // header
            headers.Add("Content-Type", "application/json");
            headers.Add("Client-Name", GiftAPIBaseHelper.gift_client_name);
			headers.Add("Client-Version", UnityEngine.Application.version);

			NetworkManager.Instance.ConfigHTTPHeader(headers);
		}


		private string path()
		{
			// The route is appended as is, so the domain and route must together form a valid URL,
			// e.g. a domain without a trailing slash plus a route starting with '/'.
			return apiDomain() + API.operation.route;
		}

		// API请求域名
		private string apiDomain() {
			// Debug builds, including the editor, use the development domain; release builds use
			// production.
			if (UnityEngine.Debug.isDebugBuild)
			{
				return GiftAPIBaseHelper.gift_domain_development;
			}
			return GiftAPIBaseHelper.gift_domain_production;
		}

		static string Md5Sum(string strToEncrypt)
		{
			System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
			byte[] bytes = ue.GetBytes(strToEncrypt);

			// encrypt bytes
			System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			byte[] hashBytes = md5.ComputeHash(bytes);

			// Convert the encrypted bytes back to a string (base 16)
			string hashString = "";

			for (int i = 0; i < hashBytes.Length; i++)
			{
				// Each byte becomes two lowercase hex digits, e.g. 10 gives "0a", so 16 bytes give
				// a 32-character string.
				hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
			}

			return hashString.PadLeft(32, '0');
		}
	}
}
