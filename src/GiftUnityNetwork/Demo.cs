/*
 * Sample behaviour showing the required order: Awake stores the client name and both API domains
 * in GiftAPIBaseHelper, read from the Settings/GiftAPIBaseInfo JSON resource, before Start sends a
 * time-sync request and logs the returned UTC time.
 */
using UnityEngine;

namespace GiftUnityNetwork
{
	public class Demo : MonoBehaviour
	{
		void Awake()
		{
		 	GiftAPIBaseHelper.ConfigAPIBaseInfo(new GiftAPIBaseInfo {
				gift_client_name = "iOS_PenguinGame",
				gift_domain_development = JsonUtility.FromJson<GiftAPIBaseInfo>(Resources.Load<TextAsset>("Settings/GiftAPIBaseInfo").text).gift_domain_development,
				gift_domain_production = JsonUtility.FromJson<GiftAPIBaseInfo>(Resources.Load<TextAsset>("Settings/GiftAPIBaseInfo").text).gift_domain_production
			});
		}

		// Start is called before the first frame update
		void Start()
		{
			var request = new GiftClientRequest<ReportClickOperation, ReportClickInput, ReportClickOutput>();
			request.Request((ReportClickOutput output) => { 
				Debug.Log("returned utc time: " + output.utc_time); 
			});
		}

		// Update is called once per frame
		void Update()
		{
            
		}
	}

}
