using UnityEngine;
using System.Runtime.InteropServices;
	
public class MessageToNativeBridge {
	#if UNITY_IOS && !UNITY_EDITOR
	[DllImport ("__Internal")]
	private static extern string _sendMsgToNative(string messageName, string info);
	#endif

	public MessageToNativeBridge () {
	}

	public static string SendMessageToNative(string messageName, string info = null) {
		string message = null;
		#if UNITY_IOS && !UNITY_EDITOR
		message = _sendMsgToNative(messageName,info);
		#endif

		#if UNITY_ANDROID && !UNITY_EDITOR
		Debug.Log("MessageConnectUnityClient not support platform!");
		#endif
		return message;
	}
}
