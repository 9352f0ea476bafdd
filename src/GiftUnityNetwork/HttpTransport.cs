using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace GiftUnityNetwork
{
	/// <summary>
	/// The HTTP code behind NetworkManager and GiftFireHoseNetworkManager. Each request runs on a
	/// pool thread through HttpWebRequest; its outcome is posted back to the main thread's
	/// SynchronizationContext (the engine's), so callbacks run in the frame loop. Call Send on the
	/// main thread.
	/// </summary>
	internal static class HttpTransport
	{
		private static int lastId;

		/// <summary>
		/// A null body sends none. Any reply other than 2xx, and any failure to get one, goes to onFail.
		/// </summary>
		public static string Send(string method, Uri uri, string body, Dictionary<string, string> headers, Action<string> onSuccess, Action<NetworkError> onFail)
		{
			string id = Interlocked.Increment(ref lastId).ToString();
			Dictionary<string, string> sentHeaders = new Dictionary<string, string>(headers);
			SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
			context.OperationStarted();
			ThreadPool.QueueUserWorkItem(state =>
			{
				Action outcome;
				try
				{
					string result = fetch(method, uri, body, sentHeaders);
					outcome = () => onSuccess(result);
				}
				catch (Exception e)
				{
					NetworkError error = toError(e);
					outcome = () => onFail(error);
				}
				context.Post(_ =>
				{
					context.OperationCompleted();
					outcome();
				}, null);
			});
			return id;
		}

		private static string fetch(string method, Uri uri, string body, Dictionary<string, string> headers)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			request.Method = method;
			// HttpWebRequest has no separate connect timeout: Timeout covers connecting and waiting
			// for the reply, ReadWriteTimeout each read or write of the streams.
			request.Timeout = (int)NetworkConst.ConnectionTimeout.TotalMilliseconds;
			request.ReadWriteTimeout = (int)NetworkConst.RequestTimeout.TotalMilliseconds;
			request.ServicePoint.ConnectionLimit = NetworkConst.MaxConnectionPerServer;
			foreach (KeyValuePair<string, string> header in headers)
			{
				// Content-Type may only be set through its property.
				if (header.Key == "Content-Type")
				{
					request.ContentType = header.Value;
				}
				else
				{
					request.Headers[header.Key] = header.Value;
				}
			}
			if (body != null)
			{
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				using (Stream stream = request.GetRequestStream())
				{
					stream.Write(bytes, 0, bytes.Length);
				}
			}
			using (WebResponse response = request.GetResponse())
			{
				return read(response);
			}
		}

		private static string read(WebResponse response)
		{
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}

		private static NetworkError toError(Exception e)
		{
			NetworkError error = new NetworkError { state = ErrorState.Error, message = e.Message };
			WebException web = e as WebException;
			if (web == null)
			{
				return error;
			}
			HttpWebResponse response = web.Response as HttpWebResponse;
			if (response != null)
			{
				// The server answered with an error status: its body is the message.
				error.code = (int)response.StatusCode;
				error.message = read(response);
				response.Close();
			}
			else if (web.Status == WebExceptionStatus.Timeout)
			{
				error.state = ErrorState.TimedOut;
			}
			else if (web.Status == WebExceptionStatus.RequestCanceled)
			{
				error.state = ErrorState.Aborted;
			}
			return error;
		}
	}
}
