/*
 * Hidden debug overlay. AttachDebug instantiates a prefab from Resources and adds this component,
 * which survives scene loads. Start walks every descendant once, binding controls by GameObject
 * name, then shows the current user's info. The entrance button appears if enable was true, or
 * once two touches each report a tap count of 6. The page's buttons change ut, delete the saved
 * user, open an ads log by reflection, or close the page.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Text;
using GiftClient;
using GiftUnityNetwork;
using GiftUnityToast;

public class GiftClientDebug : MonoBehaviour {
    
    /// <summary>
    /// enable is set after AddComponent returns, and Unity calls Start later, so bindObject reads
    /// the final value when it sets the entrance's visibility.
    /// </summary>
    public static void AttachDebug(bool enable) {
        GameObject giftClientDebugPrefab = Resources.Load("GiftClientDebug") as GameObject;
        GameObject debugView = GameObject.Instantiate(giftClientDebugPrefab);
        GiftClientDebug debugHandler = debugView.AddComponent<GiftClientDebug>();
        debugHandler.enable = enable;
    }


    private Button debugEntrance;

    private GameObject debugPage;
    private Text userInfoText;

    private Button changeToM;
    private Button changeToG;
    private Button changeToL;

    private Button deleteUser;

    private Button adsLog;

    private Button close;

    private bool enable = false;

    void Awake() {
        DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    void Start() {

        performActionForAllChildren(transform, bindObject);

        updateUserInfo();
    }

    // Update is called once per frame
    void Update() {

        // Returns at the first touch whose tap count is not 6, so the entrance appears only when
        // both touches match; it is never hidden again here.
        if (Input.touchCount == 2) {
            foreach (Touch t in Input.touches) {
                Debug.Log("touch " + t.tapCount);
                if (t.tapCount != 6) {
                    return;
                }
            }
            debugEntrance.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Rebuilds the whole text each time; appendix adds a Message section only when it is
    /// non-empty.
    /// </summary>
    private void updateUserInfo(string appendix = null) {
        GiftUser user = GiftUserInfoCache.Instance.CurrentUser;
        StringBuilder builder = new StringBuilder();
        builder.AppendLine("\tUser ID:   \t" + user.user_id);
        builder.AppendLine("\tUser Type: \t" + user.ut);
        builder.AppendLine("\tClient Name: " + GiftAPIBaseHelper.gift_client_name);
        builder.AppendLine("\tApp Version: " + Application.version);
        if (appendix != null && appendix.Length > 0) {
            builder.AppendLine("\tMessage");
            builder.AppendLine("\t" + appendix);
        }
        userInfoText.text = builder.ToString();
    }


    /// <summary>
    /// Depth-first over all descendants but not transform itself: each child receives the action
    /// before its own children do.
    /// </summary>
    private void performActionForAllChildren(Transform transform, Action<Transform> action) {
        if (action != null) {
            foreach (Transform child in transform) {
                action(child);
                performActionForAllChildren(child, action);
            }
        }
    }

    /// <summary>
    /// Each field binds to the first object found with its name; the null checks stop a later
    /// duplicate name from replacing it or adding a second listener.
    /// </summary>
    private void bindObject(Transform transform) {
        if (debugEntrance == null && transform.gameObject.name == "DebugEntrance") {
            transform.gameObject.SetActive(enable);
            debugEntrance = transform.GetComponent<Button>();
            debugEntrance.onClick.AddListener(showDebugPage);
        }
        
        if (debugPage == null && transform.gameObject.name == "DebugPage") {
            debugPage = transform.gameObject;
        }

        if (userInfoText == null && transform.gameObject.name == "UserInfoText") {
            userInfoText = transform.GetComponent<Text>();
        }

        if (changeToM == null && transform.gameObject.name == "ChangeToMButton") {
            changeToM = transform.GetComponent<Button>();
            changeToM.onClick.AddListener(onClickChangeToM);
        }

        if (changeToG == null && transform.gameObject.name == "ChangeToGButton") {
            changeToG = transform.GetComponent<Button>();
            changeToG.onClick.AddListener(onClickChangeToG);
        }

        if (changeToL == null && transform.gameObject.name == "ChangeToLButton") {
            changeToL = transform.GetComponent<Button>();
            changeToL.onClick.AddListener(onClickChangeToL);
        }

        if (deleteUser == null && transform.gameObject.name == "DeleteUserButton") {
            deleteUser = transform.GetComponent<Button>();
            deleteUser.onClick.AddListener(onClickDeleteUser);
        }

        if (adsLog == null && transform.gameObject.name == "AdsLogButton") {
            adsLog = transform.GetComponent<Button>();
            adsLog.onClick.AddListener(onClickAdsLog);
        }

        if (close == null && transform.gameObject.name == "CloseButton") {
            close = transform.GetComponent<Button>();
            close.onClick.AddListener(onClickClose);
        }
    }


    private void showDebugPage() {
        Debug.Log("onClickDebugEntrance");
        debugPage.SetActive(true);
        updateUserInfo();
    }

    private void onClickChangeToM() {
        Debug.Log("onClickChangeToM");
        changeUT("m");
    }

    private void onClickChangeToG() {
        Debug.Log("onClickChangeToG");
        changeUT("g");
    }

    private void onClickChangeToL() {
        Debug.Log("onClickChangeToL");
        changeUT("l");
    }

    private void onClickDeleteUser() {
        Debug.Log("onClickDeleteUser");
        GiftUserInfoCache.Instance.DeleteUserFromDevice();
        updateUserInfo("User Delete, Please Reset things like IDFA");
    }

    private void onClickAdsLog() {
        Debug.Log("onClickAdsLog");
        // The string lookup needs no compile-time reference. A name that is not assembly-qualified
        // is searched only in the calling assembly and mscorlib, and if nothing is found no
        // instance is created but the page still closes.
        Type logControllerType = Type.GetType("GiftUnityAdsHelper.DebugEventLogController");
        if (logControllerType != null) {
            Activator.CreateInstance(logControllerType);
        }
        onClickClose();
    }

    private void onClickClose() {
        debugPage.SetActive(false);
    }

    private void changeUT(string ut) {
        // Skips the request when the user already has this ut; otherwise it shows an activity
        // toast, which both callbacks hide before reporting the result.
        if (GiftUserInfoCache.Instance.CurrentUser.ut == ut) {
            updateUserInfo(string.Format("Aready {0} User", ut));
        } else {
            UnityToast.Instance.ShowToastActivity(UnityToastPosition.Center);
            Client.ChangeUT(ut, 
                (output) => {
                    UnityToast.Instance.HideToastActivity();
                    updateUserInfo(string.Format("Change->{0} OK", ut));
                },
                (error) => {
                    UnityToast.Instance.HideToastActivity();
                    updateUserInfo(string.Format("Change->{0} fail:{1}", ut, error.ToString())); 
                }
            );
        }
    }
}
