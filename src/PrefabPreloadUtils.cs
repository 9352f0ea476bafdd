/*
 * Warms Unity's resource cache for assets used early. PreloadAssets starts an asynchronous
 * Resources load for each listed path. PrepareWillDisplayingView waits for a delay, then loads a
 * view prefab, instantiates it with its Canvas off for one frame and destroys it. Last, it records
 * the name so that view is skipped on later calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///   预加载预制体
/// </summary>
public class PrefabPreloadUtils : MonoSingleton<PrefabPreloadUtils>
{
    /// <summary>
    ///   已预加载的预制体(记录)
    /// </summary>
    private static List<string> m_PreparedList = new List<string>();

    /// <summary>
    ///   预加载的资产列表
    /// </summary>
    private static List<string> m_PreloadAssets = new List<string>()
    {
        "Animations/LetMeOutLogo",
        "Animations/LetMeOutLogoAnimation",
        "Animations/LetMeOutLogoLightingAnimation",
        "Animations/LetMeOutCarLightAnimation",
        "Atlas/Common",
        "Atlas/Membership",
        "Atlas/Home",
        "Atlas/Setting",
        "Atlas/Game",
        "Atlas/GameClearance",
        "Atlas/GameSelection",
        "Atlas/Guide",
        "Atlas/Hint",
        "Atlas/RemoveAds",
        "Prefabs/View/LetMeOutHomeView",
        "Prefabs/View/MembershipView_Week",
        "Prefabs/View/LetMeOutGamingView",
        "Prefabs/View/LetMeOutSetting",
    };

    /// <summary>
    ///   预加载指定界面
    /// </summary>
    public static void PreloadView(string name, float delay)
    {
        if (m_PreparedList.Contains(name) || (delay < 0f))
        {
            return;
        }
    }

    /// <summary>
    ///   预加载资产
    /// </summary>
    public static void PreloadAssets()
    {
        for (int i = 0; i < m_PreloadAssets.Count; i++)
        {
            string path = m_PreloadAssets[i];
            // The request is discarded, so nothing waits on it or reads its asset.
            Resources.LoadAsync(path);
        }
    }

    private static IEnumerator PrepareWillDisplayingView(string name, float delay)
    {
        if (m_PreparedList.Contains(name))
        {
            yield break;
        }

        yield return new WaitForSeconds(delay);

        // 先加载View并实例化
        GameObject go = null;
        ResourceRequest request = Resources.LoadAsync("Prefabs/View/" + name);
        yield return request;
        // The name is appended to Prefabs/View/. The prefab must exist and have a Canvas on its
        // root, or this throws.
        go = Instantiate(request.asset as GameObject);
        go.GetComponent<Canvas>().enabled = false;
        // 里面挂载的图片资源会自然加载出来
        yield return null;
        Destroy(go);
        yield return null;
        // Recorded only after the full sequence, so two overlapping runs for the same name can
        // both load it.
        m_PreparedList.Add(name);
    }
}
