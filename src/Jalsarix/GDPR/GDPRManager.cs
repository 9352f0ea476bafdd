/*
 * Loads the "gdpr" prefab from Resources, instantiates it and wires its buttons. The privacy link
 * opens the given URL. Confirm or cancel destroys the dialog and then runs the matching callback
 * if one was given.
 */
using System;
using UnityEngine;

namespace Jalsarix.GDPR {
  [Serializable]
  public class GDPRModel {
    public string privacy_url;
  }
  public class GDPRManager {
    private GameObject gdprInstance;

    public void Show(string privacyUrl, Action OnConfirm, Action OnCancel) {
      GameObject g = Resources.Load<GameObject>("gdpr");
      gdprInstance = GameObject.Instantiate(g);
      GDPRDialog dlg = gdprInstance.GetComponent<GDPRDialog>();
      dlg.PrivacyLink.onClick.AddListener(() => {
        Application.OpenURL(privacyUrl);
      });
      dlg.CancelBtn.onClick.AddListener(() => {
        // Dismiss runs before the callback, so the dialog is already scheduled for destruction
        // when the callback runs.
        Dismiss();
        if(OnCancel != null) {
          OnCancel();
        }
      });
      dlg.ConfirmBtn.onClick.AddListener(() =>{
        Dismiss();
        if(OnConfirm != null) {
          OnConfirm();
        }
      });
    }
    private void Dismiss() {
      GameObject.Destroy(gdprInstance);
    }
  }
}
