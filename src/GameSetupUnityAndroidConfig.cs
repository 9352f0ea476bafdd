/*
 * Empty GameSetupRawConfig subclass that carries only the inherited serialized setup fields.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using GiftGameSetup;

public class GameSetupUnityAndroidConfig : GameSetupRawConfig{
}
