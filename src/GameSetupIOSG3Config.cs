/*
 * Empty subclass of GameSetupRawConfig that adds nothing to the inherited setup fields.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using GiftGameSetup;

public class GameSetupIOSG3Config : GameSetupRawConfig {
}
