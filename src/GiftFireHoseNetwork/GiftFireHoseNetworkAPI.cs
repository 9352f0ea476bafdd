/*
 * Builds typed HTTP requests to the gift fire hose service. A request type names an operation
 * (route and method), an input type and an output type. Request logs the call, wraps the caller's
 * callbacks and then sends it as a POST or a GET through GiftFireHoseNetworkManager. A POST sends
 * the input's string in encrypted form inside a JSON envelope. Both paths parse the response body
 * into the output type with JsonUtility.
 */
using System.Text;
using System;
using UnityEngine;
using System.Security.Cryptography;
using ObvaBex.Extensions;
namespace GiftFireHoseNetwork
{
	/// <summary>
	/// Each input subclass gives the payload string that a POST encrypts.
	/// </summary>
	public abstract class GiftFireHoseAPIInput
	{
		public abstract string GetString();
	}
	/// <summary>
	/// Holds the endpoint: route is appended to the domain, and method picks POST or GET.
	/// </summary>
	public class GiftFireHoseAPIOperation
	{
		public string route { get; set; }
		public string method { get; set; }
	}
	
	public class GiftFireHoseAPIOutput
	{
		
	}

	/// <summary>
	/// The new() constraints let the constructor create all three parts, so a fresh request always
	/// has non-null operation, input and output.
	/// </summary>
	public class GiftFireHoseAPI<Operation, Input, Output> where
			Operation:GiftFireHoseAPIOperation, new()
			where Input : GiftFireHoseAPIInput, new()
			where Output : new()
	{
		public Operation operation;
		public Input input;
		public Output output;
		public GiftFireHoseAPI()
		{
			operation = new Operation();
			input = new Input();
			output = new Output();
		}
	}
    public class GiftFireHoseRequest<APIOperation, APIInput, APIOutput> where
		APIOperation : GiftFireHoseAPIOperation, new()
		where APIInput : GiftFireHoseAPIInput, new()
		where APIOutput : new() 
	{
		public GiftFireHoseAPI<APIOperation, APIInput, APIOutput> API;
		public GiftFireHoseRequest()
		{
			API = new GiftFireHoseAPI<APIOperation, APIInput, APIOutput>();
		}
        /// <summary>
        /// Returns the request id from the network manager. Callers can pass null for either
        /// callback, and the wrapped callbacks still log the result.
        /// </summary>
        public string Request(RequestSuccess<APIOutput> onSuccess = null, RequestFail onFail = null)
        {
			string reqeustName = "【" + API.operation.ToString() + "】";

			RequestSuccess<APIOutput> success = (APIOutput output) => {

				GiftFireHoseLogger.log(reqeustName + " 【Response succeed】" + JsonUtility.ToJson(output));
				if (onSuccess != null)
				{
					onSuccess(output);
				}
			};

			RequestFail fail = (NetworkError error) => {
				GiftFireHoseLogger.log(reqeustName + " 【Response failed】" + error.ToString());
				if (onFail != null)
				{
					onFail(error);
				}
			};

			GiftFireHoseLogger.log(reqeustName + "【Request】params: " + API.input);
			// Only an exact match with the POST constant sends a POST. Any other method value,
			// including null, falls through to a GET.
			if (API.operation.method == GiftFireHoseConst.POST)
			{
				return PostRequst(success, fail);
			}
			return GetRequst(success,fail);
        }
	
		/// <summary>
		/// Turns the input into a body of the form {"data":"&lt;encrypted input string&gt;"} and
		/// posts it to the operation's path.
		/// </summary>
		private string PostRequst(RequestSuccess<APIOutput> onSuccess = null, RequestFail onFail = null)
		{
			APIInput input = API.input;

			Debug.Log("data Before : " + input.GetString());
			Debug.Log("data AES after : " + input.GetString().EncryptString());
			string data = JsonUtility.ToJson(new ReportData { data = input.GetString().EncryptString() });
			Debug.Log("data AES tojson : " + data);
			// A UriBuilder is used here to build the Uri, but no query string is added.
			UriBuilder builder = new UriBuilder(path());

			Uri uri = builder.Uri;

			OnSuccess success = result =>
			{
				// JsonUtility fills the public fields of the output type that match names in the
				// response JSON.
				APIOutput _output  = JsonUtility.FromJson<APIOutput>(result);
				if (onSuccess != null)
				{
					onSuccess(_output);
				}
			};

			OnFail fail = failError =>
			{
				if (onFail != null)
				{
					onFail(failError);
				}
			};
			return GiftFireHoseNetworkManager.Instance.Post(uri, data, success, fail);
		}

		/// <summary>
		/// A GET sends no body, so the input's content is never sent on this path.
		/// </summary>
		private string GetRequst(RequestSuccess<APIOutput> onSuccess = null, RequestFail onFail = null)
		{
			
			Uri uri = new Uri(path());
			OnSuccess success = result =>
			{
				APIOutput _output = JsonUtility.FromJson<APIOutput>(result);
				if (onSuccess != null)
				{
					onSuccess(_output);
				}
			};

			OnFail fail = failError =>
			{
				if (onFail != null)
				{
					onFail(failError);
				}
			};
			return GiftFireHoseNetworkManager.Instance.Get(uri, success, fail);
		}

		/// <summary>
		/// Joins the two parts without adding a separator. The route must therefore bring its own
		/// leading slash, or the domain must end with one.
		/// </summary>
		private string path()
		{
			return apiDomain()+API.operation.route;
		}

		/// <summary>
		/// Picks the development domain while the helper's debug flag is set, and the production
		/// domain otherwise.
		/// </summary>
		private string apiDomain()
		{
			if (GiftFireHoseAPIBaseHelper.in_debug_mode)
			{
				return GiftFireHoseAPIBaseHelper.gift_fire_hose_domain_development;
			}
			else
			{
				return GiftFireHoseAPIBaseHelper.gift_fire_hose_domain_production;
			}
		}

		private static string Md5Sum(string strToEncrypt)
		{
			System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
			byte[] bytes = ue.GetBytes(strToEncrypt);

			System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			byte[] hashBytes = md5.ComputeHash(bytes);

			// Convert the hash bytes to a string (base 16)
			string hashString = "";

			for (int i = 0; i < hashBytes.Length; i++)
			{
				hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
			}

			return hashString.PadLeft(32, '0');
		}
	}

	/// <summary>
	/// The envelope that JsonUtility serializes, with its one public field named data.
	/// </summary>
	internal class ReportData
	{
		public string data;
	}
}
