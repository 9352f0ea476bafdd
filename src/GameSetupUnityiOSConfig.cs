/*
 * Empty GameSetupRawConfig subclass whose assets hold only the inherited setup fields.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using GiftGameSetup;

public class GameSetupUnityiOSConfig : GameSetupRawConfig{
}
