/*
 * Empty subclass of GameSetupRawConfig that inherits all of its serialized setup fields unchanged.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using GiftGameSetup;

public class GameSetupDefaultConfig : GameSetupRawConfig {
}
