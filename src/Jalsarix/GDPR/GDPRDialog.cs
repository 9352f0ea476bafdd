/*
 * Exposes the consent dialog's three buttons, assigned in the inspector, for GDPRManager to wire
 * up.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Jalsarix.GDPR {
  public class GDPRDialog: MonoBehaviour {
    [SerializeField]
    public Button PrivacyLink;

    [SerializeField]
    public Button ConfirmBtn;

    [SerializeField]
    public Button CancelBtn;
  }
}
