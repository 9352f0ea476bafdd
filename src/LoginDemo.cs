using UnityEngine;
using GiftClient;
using GiftUnityNetwork;

public class LoginDemo : MonoBehaviour {
    void Start () {
        // API base info must be configured before any Client call is made.
        GiftAPIBaseHelper.ConfigAPIBaseInfo(new GiftAPIBaseInfo() {
            gift_client_name = "iOS_FarmFun",
            gift_domain_development = "http://dev.rewards-api.example:8010",
            gift_domain_production = "https://api.rewards-api.example",
        });

        // Sample call whose results are only logged.
        Client.UpdateUserScoreInGameEvent("11111111_1525677746917", 
                    "901", "232",
                    s => {Debug.Log("=======Success: " + LitJson.JsonMapper.ToJson(s));},
                    (e) => {Debug.Log("=======Failed: " + e.ToString());},
                    null
                    );

    }
}
