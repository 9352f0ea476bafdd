/*
 * A UI on/off switch that drives three named child images: an off background, an on background
 * filled horizontally, and a sliding knob. Awake caches these children. ConfigUI then applies
 * sprites, fill and knob position without animation; Start runs it, and ConfigSwitcher runs it
 * after setting m_IsOn. Clicks call SwitchStatus, which tweens the knob and fill with DOTween and
 * raises StatusUpdateEvent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

[ExecuteInEditMode]
public class SwitchButton : MonoBehaviour,IPointerClickHandler
{
    [SerializeField]
    private Sprite m_BackgroundSpriteOn;
    [SerializeField]
    private Sprite m_BackgroundSpriteOff;
    [SerializeField]
    private Sprite m_ToggleSprite;
    [SerializeField]
    private Vector2 m_toggerSize;
    [SerializeField]
    private bool m_IsOn;
    public event SwitchButtonStatusUpdate StatusUpdateEvent;

    private RectTransform m_RectTransform;

    private Image m_BackgroundImageOn;
    private Image m_BackgroundImageOff;
    private Image m_ToggleImage;
    private RectTransform m_ToggleRectTransform;

    void Awake ()
    {
        m_RectTransform = transform.GetComponent<RectTransform>();

        // If a child with this exact name is missing, Find returns null and the GetComponent call
        // throws.
        m_BackgroundImageOff = transform.Find ("_BackgroundImageOff").GetComponent<Image> ();
        m_BackgroundImageOn = transform.Find ("_BackgroundImageOn").GetComponent<Image> ();

        m_ToggleImage = transform.Find ("_ToggleImage").GetComponent<Image> ();
        m_ToggleRectTransform = m_ToggleImage.GetComponent<RectTransform> ();
    }

    void Start ()
    {
        StartCoroutine (ConfigUI ());

    }

    void Update ()
    {

    }

    [System.Diagnostics.Conditional("DEBUG")]
    void UpdateUIWhenEditMode ()
    {
        if(Application.isPlaying == true)
        {
            return;
        }
        StartCoroutine (ConfigUI ());
    }

    IEnumerator ConfigUI ()
    {
        m_BackgroundImageOff.sprite = m_BackgroundSpriteOff;
        m_BackgroundImageOn.sprite = m_BackgroundSpriteOn;
        m_BackgroundImageOn.type = Image.Type.Filled;
        m_BackgroundImageOn.fillMethod = Image.FillMethod.Horizontal;
        m_BackgroundImageOn.fillOrigin = 0;
        m_BackgroundImageOn.fillAmount = m_IsOn ? 1 : 0;

        m_ToggleImage.sprite = m_ToggleSprite;
        // The knob stays at zero scale for one frame, then is restored, sized and placed.
        m_ToggleRectTransform.localScale = Vector3.zero;
        yield return null;
        m_ToggleRectTransform.localScale = Vector3.one;
        m_ToggleRectTransform.sizeDelta = m_toggerSize;
        // Example: a 100-wide switch with a 40-wide knob gives +30 when on and -30 when off, so
        // the knob touches that edge.
        float offset = m_IsOn ? (m_RectTransform.sizeDelta.x - m_toggerSize.x) * 0.5f : -(m_RectTransform.sizeDelta.x - m_toggerSize.x) * 0.5f;
        m_ToggleRectTransform.localPosition = new Vector2(offset,0);
    }

    public void ConfigSwitcher(bool isOn)
    {
        m_IsOn = isOn;
        StartCoroutine (ConfigUI());
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        SwitchStatus (!m_IsOn);


    }

    public void SwitchStatus(bool isOn,bool animated = true)
    {
        // Repeating the current state starts no tween and raises no event.
        if (m_IsOn == isOn)
        {
            return;
        }
        m_IsOn = isOn;

        // A zero duration makes the tweens jump straight to their end values.
        var time = animated == true ? 0.25f : 0f;
        var offset = m_IsOn ? (m_RectTransform.sizeDelta.x - m_toggerSize.x) * 0.5f : -(m_RectTransform.sizeDelta.x - m_toggerSize.x) * 0.5f;
        var targetAmount = m_IsOn ? 1 : 0;
        m_ToggleRectTransform.DOLocalMoveX (offset, time);
        m_BackgroundImageOn.DOFillAmount (targetAmount, time);

        // Listeners are told once the tweens start, not when they finish.
        if (StatusUpdateEvent != null)
        {
            StatusUpdateEvent (m_IsOn);
        }
    }
}
