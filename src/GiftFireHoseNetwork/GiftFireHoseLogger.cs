/*
 * Writes a message to the Unity console with a fixed FireHose prefix.
 */
using UnityEngine;

namespace GiftFireHoseNetwork
{
	public static class GiftFireHoseLogger
	{
		public static void log(string message)
		{
			Debug.Log("[GiftFireHose] " + message);
		}
	}
}
