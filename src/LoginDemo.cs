/*
 * Sample start-up that configures the API base info, then sends one score update and logs the
 * result.
 */
using UnityEngine;
using GiftClient;
using GiftUnityNetwork;

public class LoginDemo : MonoBehaviour {
    void Start () {
        // Loads and parses the settings asset once for each domain field; if the asset is missing,
        // Resources.Load returns null and reading .text throws.
        GiftAPIBaseHelper.ConfigAPIBaseInfo(new GiftAPIBaseInfo() {
            gift_client_name = "iOS_FarmFun",
            gift_domain_development = JsonUtility.FromJson<GiftAPIBaseInfo>(Resources.Load<TextAsset>("Settings/GiftAPIBaseInfo").text).gift_domain_development,
            gift_domain_production = JsonUtility.FromJson<GiftAPIBaseInfo>(Resources.Load<TextAsset>("Settings/GiftAPIBaseInfo").text).gift_domain_production,
        });

        Client.UpdateUserScoreInGameEvent("11111111_1525677746917", 
                    "901", "232",
                    s => {Debug.Log("=======Success: " + LitJson.JsonMapper.ToJson(s));},
                    (e) => {Debug.Log("=======Failed: " + e.ToString());},
                    null
                    );

    }
}
