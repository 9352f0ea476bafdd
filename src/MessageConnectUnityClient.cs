using UnityEngine;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

public class MessageConnectUnityClient {

	public  delegate string MessageReceiverDelegate (string info);
	private  delegate string MessageDelegate(string name, string message);

	#if UNITY_IOS && !UNITY_EDITOR
	[DllImport ("__Internal")]
	private static extern void _ConnectWithCClient(MessageDelegate connect);
	#endif


	private static readonly object _lock = new object();
	private static MessageConnectUnityClient _instance;
	private Dictionary<string, MessageReceiverDelegate> messageReceivers = new Dictionary<string, MessageReceiverDelegate>();

	public MessageConnectUnityClient () {
	}

	[MonoPInvokeCallback(typeof(MessageDelegate))]
	private static string CallbackFromCClient(string name, string message) {
		return MessageConnectUnityClient.Instance.ProcessMessageFromCClient(name, message);
	}

	public static MessageConnectUnityClient Instance
	{
		get
		{
			lock (_lock)
			{
				if (_instance != null) {
					return _instance;
				}

				_instance = new MessageConnectUnityClient();

				return _instance;
			}
		}
	}

	public void ConnectWithCClient() {

        #if UNITY_IOS && !UNITY_EDITOR
		MessageConnectUnityClient._ConnectWithCClient(CallbackFromCClient);
		#endif

		#if UNITY_ANDROID && !UNITY_EDITOR
		Debug.Log("MessageConnectUnityClient not support platform!");
		#endif
	}

	public void AddMessageReceiver (string messageName, MessageReceiverDelegate action) {
		if (string.IsNullOrEmpty(messageName) || action == null) {
			return;
		}
		if (messageReceivers.ContainsKey(messageName)) {
			Debug.LogError("Error Same MessageName:" + messageName);
			return;
		}
		messageReceivers[messageName] = action;
	}

	public void RemoveMessageReceiver(string messageName) {
		if (string.IsNullOrEmpty(messageName)) {
			return;
		}
		if (messageReceivers.ContainsKey(messageName)) {
			messageReceivers.Remove(messageName);
		}
	}

	//如果有收到message就会收到消息
	private string ProcessMessageFromCClient(string name, string message) {
		Debug.Log("iOS Send Message name:" + name + " message:" + message);
		if (string.IsNullOrEmpty(name)) {
			return null;
		}

		MessageReceiverDelegate receiveAction = null;
		if (messageReceivers.TryGetValue(name, out receiveAction)) {
			return receiveAction(message);
		}

		return null;
	}

}
