/*
 * Destroys its own GameObject delay seconds after Start runs.
 */
using UnityEngine;

public class ObjectDestroySelf : MonoBehaviour {

	public float delay = 1f;

	void Start ()
	{
		Destroy(gameObject, delay);
	}
}
