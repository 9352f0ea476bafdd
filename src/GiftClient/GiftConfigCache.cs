/*
 * Keeps the latest remote configuration and tells subscribers when it changes. Once
 * RegisterAsAnObserverToReceiveNativeConfig has run, each "set_config" message carries JSON that
 * LitJson maps to a GiftRemoteConfig. That object goes through ReloadConfig, which stores it and
 * then invokes the observer delegate chain. Before registration these messages are not routed
 * here, and RemoteConfig keeps whatever ReloadConfig last stored, or null if nothing has been
 * stored.
 */
using UnityEngine;
using System;
using LitJson;
using GiftClient.Utils;
 
namespace GiftClient
{
	public class GiftConfigCache:Singleton<GiftConfigCache>
	{
		private const string GiftMessageSetConfig = "set_config";

    	private Action configReLoadedObservers;
		private GiftRemoteConfig config;
        public GiftRemoteConfig RemoteConfig{
          get{
            return config;
          }
        }

		public void RegisterAsAnObserverToReceiveNativeConfig()
		{
			MessageConnectUnityClient.Instance.AddMessageReceiver(GiftMessageSetConfig, setConfig);
		}

		public void ReloadConfig(GiftRemoteConfig theConfig)
		{
			// A null config keeps the previous one, and no observers are called.
			if(theConfig!=null)
			{
				config = theConfig;
				Debug.Log("did reload config");
        if(configReLoadedObservers!=null){
          configReLoadedObservers();
        }
			}
		}

    /// <summary>
    /// Observers are combined into one multicast delegate, so adding the same method twice makes it
    /// run twice on each reload.
    /// </summary>
    public void AddConfigReLoadedObserver(Action observer){
      configReLoadedObservers += observer;
    }
    public void RemoveConfigReLoadedObserver(Action observer){
      configReLoadedObservers -= observer;
    }

		/// <summary>
		/// Parses the message and reloads the config, then returns a fixed acknowledgement string
		/// to the message connection.
		/// </summary>
		string setConfig(string configJson)
		{
			Debug.Log("Did Set Config "+configJson);
			GiftRemoteConfig theConfig = JsonMapper.ToObject<GiftRemoteConfig>(configJson);
			ReloadConfig(theConfig);
			return "complete";
		}





	}
}
