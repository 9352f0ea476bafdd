/*
 * Drives a loading bar that creeps forward each frame and then speeds up once the main-scene event
 * fires or five seconds pass, whichever comes first. When the bar reaches full, it closes the
 * current window layer and shows the home view.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class LetMeOutLoading : MonoBehaviour
{
    private const float sLoadingTimeOutDuration = 5f;
    private const float sValueOffsetMaxValue = 0.1f;
    [SerializeField] private Slider mSlider;

    private float mSliderValueOffset;

    #region MonoBehaviour API

    private void Awake()
    {
        // Removed again in OnDestroy so the static event stops calling into a destroyed loader.
        GameSetup.WillIntoMainScene += this.WillEnterHomeView;
        StartCoroutine(WaitingEnterHomeView());
        mSliderValueOffset = 0.003f;
    }

    void OnDestroy()
    {
        GameSetup.WillIntoMainScene -= this.WillEnterHomeView;
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (mSlider.value >= 1f)
        {
            EnterHomeView();
        }

        // At 0.003 per frame the bar needs about 334 frames to fill; at 0.1, about 10.
        mSlider.value += mSliderValueOffset;
    }

    #endregion

    private IEnumerator WaitingEnterHomeView()
    {
        yield return new WaitForSeconds(sLoadingTimeOutDuration);
        WillEnterHomeView();
    }

    /// <summary>
    /// The parameters only fit the event's signature; both triggers just raise the per-frame step.
    /// </summary>
    private void WillEnterHomeView(string scene = "", bool success = false)
    {
        mSliderValueOffset = sValueOffsetMaxValue;
    }

    private void EnterHomeView()
    {
        WindowManagerV2.CloseView(WindowManagerV2.NormalWindowDistance);
        WindowManagerV2.ShowView("LetMeOutHomeView", WindowManagerV2.NormalWindowDistance, true);
    }
}
