using System;
using GiftGameSetup;
using UnityEngine;

/// <summary>
/// The boot, carried by the first scene: loads the setup asset and opens the loading view.
/// WillIntoMainScene tells the loading view that the boot is done.
/// </summary>
public class GameSetup : MonoBehaviour
{
    private const string sSetupAssetPath = "GameSetupDefaultConfig";

    public static event Action<string, bool> WillIntoMainScene;

    public static bool InDebugMode;

    public static GameSetupRawConfig appConfig;

    private void Awake()
    {
        appConfig = Resources.Load<GameSetupRawConfig>(sSetupAssetPath);
        InDebugMode = appConfig.InDebugMode;
    }

    private void Start()
    {
        WindowManagerV2.ShowView("LetMeOutLoading", WindowManagerV2.NormalWindowDistance);
    }
}
