using UnityEngine;

/// <summary>
/// Loads the game's assets from Resources: views from Prefabs/View, sprites from Sprites, anything else from the
/// folder the caller names.
/// </summary>
public static class AssetUtils
{
    /// <summary>
    /// The view prefab Prefabs/View/name. Resources keeps what it loaded, so a cached load is the only kind.
    /// </summary>
    public static GameObject GetPrefabView(string name, bool cached)
    {
        return Get<GameObject>(name, "Prefabs/View");
    }

    public static Sprite GetSprite(string name)
    {
        return Get<Sprite>(name, "Sprites");
    }

    public static T Get<T>(string name, string folder) where T : Object
    {
        return Resources.Load<T>(folder + "/" + name);
    }
}
