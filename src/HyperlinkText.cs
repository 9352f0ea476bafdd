using UnityEngine.UI;

/// <summary>
/// A Text whose links the player can open.
/// </summary>
public class HyperlinkText : Text
{
}
