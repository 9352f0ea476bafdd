using UnityEngine;

/// <summary>
/// Sprites of the UI atlases, kept in Resources/Atlas/atlasName.
/// </summary>
public class UGUIAtlasSpriteLoader : Singleton<UGUIAtlasSpriteLoader>
{
    public Sprite Load(string spriteName, string atlasName)
    {
        return Resources.Load<Sprite>("Atlas/" + atlasName + "/" + spriteName);
    }
}
