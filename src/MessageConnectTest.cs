/*
 * Test behaviour that connects the native message bridge, then registers two named receivers:
 * GetNumber only logs and replies null, and GetStringTest echoes the message with a prefix.
 * Registering either name twice is refused.
 */
using UnityEngine;

public class MessageConnectTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
        MessageConnectUnityClient.Instance.ConnectWithCClient();
		MessageConnectUnityClient.Instance.AddMessageReceiver("GetNumber", MessageBridge_GetNumber);
		MessageConnectUnityClient.Instance.AddMessageReceiver("GetStringTest", MessageBridge_GetStringTest);
    }
	
	public string MessageBridge_GetNumber(string message) {

		Debug.Log ("GetNumber" + message);
		return null;
	}

	public string MessageBridge_GetStringTest(string message) {
		Debug.Log ("GetStringTest:" + message);
		return "GetStringTest:" + message;
	}

}
