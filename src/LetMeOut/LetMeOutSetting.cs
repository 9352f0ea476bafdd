/*
 * A settings screen that wires its buttons and two on/off switches in Start and saves the switch
 * states into LetMeOutSoundPlayer's flags. The feedback button opens a mailto link whose body
 * carries the user id and device details. The debug button counts rapid taps, and once the debug
 * log is enabled, later taps open the debug view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LetMeOut
{
    public class LetMeOutSetting : MonoBehaviour
    {   

        #region SerializeField

        /// <summary>
        /// Each serialized reference must be assigned in the scene, because Start and OnDestroy use
        /// them with no null checks.
        /// </summary>
        [SerializeField]
        Button m_BackButton;

		[SerializeField]
		Button m_DebugButton;	

        [SerializeField]
        Button m_FeedbackItem;

        [SerializeField]
        SwitchButton m_BGMItem;

        [SerializeField]
        SwitchButton m_SoundItem;

        #endregion

        #region Private Member

         /// <summary>
         /// Counts consecutive debug-button taps. It goes back to zero only when half a second
         /// passes with no further tap.
         /// </summary>
         int m_DebugClickCount;
        /// <summary>
        /// The pending reset coroutine; a new tap stops it before starting another, so the count
        /// keeps growing.
        /// </summary>
        Coroutine m_DebugClickCoroutine;

        #endregion

        #region Unity Life

        private void Start() 
        {
            m_BackButton.onClick.AddListener(OnClickBackButton);  
			m_DebugButton.onClick.AddListener(OnClickDebugButton);
            m_FeedbackItem.onClick.AddListener(OnClickFeedbackItem);

            // Each switch takes its initial state from the current player flag, then subscribes so
            // later toggles write back to that flag.
            m_BGMItem.ConfigSwitcher(LetMeOutSoundPlayer.CanPlayBGM);
            m_BGMItem.StatusUpdateEvent += BGMStatusUpdate;

            m_SoundItem.ConfigSwitcher(LetMeOutSoundPlayer.CanPlaySound);
            m_SoundItem.StatusUpdateEvent += SoundStatusUpdate;
        }

        private void OnDestroy() 
        {
            m_BGMItem.StatusUpdateEvent -= BGMStatusUpdate;    
        }

        #endregion

        #region Event

        void OnClickBackButton()
        {
            LetMeOutSoundPlayer.PlayButtonClick(); 
            WindowManagerV2.CloseView(WindowViewID.SETTING);
        }

        void BGMStatusUpdate(bool isOn)
        {
            // The flag is stored first, then the music is started or stopped at once so the change
            // is heard right away.
            LetMeOutSoundPlayer.CanPlayBGM = isOn; 
            if (isOn)
            {
                LetMeOutSoundPlayer.PlayBGM();
            }
            else
            {
                LetMeOutSoundPlayer.StopBGM(true);
            }


        }

        void SoundStatusUpdate(bool isOn)
        {
            LetMeOutSoundPlayer.CanPlaySound = isOn; 
        }

        void OnClickDebugButton()
        {
            // Once the debug log is enabled, a tap opens the view directly instead of counting.
            if (GiftUnityAdsHelper.DebugEventLogManager.isDebugLogEnabled())
            {
                OpenDebugView();        
            }else
            {
                if(m_DebugClickCoroutine != null)
                {
                    StopCoroutine(m_DebugClickCoroutine);
                }
                m_DebugClickCoroutine = StartCoroutine(CheckDebugModeWhenClick());
            }
        }

        void OnClickFeedbackItem()
        {
            LetMeOutSoundPlayer.PlayButtonClick();

            string recipent = "feedback@studio.example";
            // The subject and body are escaped separately, while the recipient is used as written.
            string subject = MyEscapeURL("Feedback");
            string body = EmailBody();
            Application.OpenURL("mailto:" + recipent + "?subject=" + subject + "&body=" + body);
        }

        #endregion

        #region Function
        private string EmailBody()
		{	
            // A missing (never logged in) or empty user id is reported as "Anonymous".
            var userID = !string.IsNullOrEmpty(Singleton<GiftClient.GiftUserInfoCache>.Instance.CurrentUser.user_id) ? Singleton<GiftClient.GiftUserInfoCache>.Instance.CurrentUser.user_id : "Anonymous";
            var deviceModel = SystemInfo.deviceModel;
			var operationSystem = SystemInfo.operatingSystem;
            var screenWidth = (double)Screen.currentResolution.width;
			var screenHeight = (double)Screen.currentResolution.height;

            // The five leading newlines leave blank lines above the device details for the user's
            // own message.
            var description = $"\n\n\n\n\n"            +
				$"User ID: {userID}\n"                   +
                $"Os version: {operationSystem}\n"       +
                $"Device Model: {deviceModel}\n"         +
                $"Device Resolution: {screenWidth}*{screenHeight}";

            return MyEscapeURL(description);
	    }

		string MyEscapeURL(string url)
		{
		    return WWW.EscapeURL(url).Replace("+","%20");
		}


		IEnumerator CheckDebugModeWhenClick()
		{
			m_DebugClickCount ++;
			// Ten taps, each within half a second of the one before, enable the debug log. That
			// tap does not open the view; the next tap does.
			if(m_DebugClickCount >= 10)
			{
				GiftUnityAdsHelper.DebugEventLogManager.EnableDebugLog();
				yield break;
			}

			// If no tap comes within 0.5 seconds, this coroutine survives and clears the count.
			yield return new WaitForSeconds(0.5f);
			m_DebugClickCount = 0;
		}

		void OpenDebugView()
		{
			GiftUnityAdsHelper.DebugEventLogController.ShowDebugView();
		}
        #endregion

    }
}
