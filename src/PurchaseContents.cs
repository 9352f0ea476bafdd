/*
 * Supplies the privacy page address opened from the membership view.
 */
using UnityEngine;

public class PurchaseContents
{
    public string mPrivacyURL;
    public PurchaseContents()
    {
        mPrivacyURL = "https://app-privacy.example/terms-of-serives";
    }
}
