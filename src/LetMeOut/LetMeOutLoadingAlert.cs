/*
 * Shows a popup with an endlessly spinning loading indicator and closes it either when
 * DismissLoading is called or after an optional delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace LetMeOut
{
    public class LetMeOutLoadingAlert : MonoBehaviour
    {
        [SerializeField] private Transform m_Loading;
        private float m_DisplayTime;

        public static void ShowLoading(float displayTime = 0)
        {
            GameObject alert = WindowManagerV2.ShowPopUpView("LetMeOutLoadingAlert");
            LetMeOutLoadingAlert loadingAlert = alert.GetComponent<LetMeOutLoadingAlert>();
            // The delay is set right after the popup is created, before its Start runs. A value of
            // 0 or less means no automatic dismissal.
            loadingAlert.m_DisplayTime = displayTime;
        }

        public static void DismissLoading()
        {
            WindowManagerV2.CloseView(WindowManagerV2.PopUpWindowDistance);
        }

        void Start()
        {
            // Makes one full turn per second with linear easing; a loop count of -1 repeats
            // forever.
            m_Loading.DOLocalRotate(new Vector3(0, 0, -360), 1, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
            if (m_DisplayTime > 0) {
                StartCoroutine(StopAnimationDelay());
            }
        }


        IEnumerator StopAnimationDelay()
        {
            yield return new WaitForSeconds(m_DisplayTime);
            DismissLoading();
        }

    }
}
