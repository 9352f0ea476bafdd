using UnityEngine;

namespace GiftUnityToast
{
	/// <summary>
	/// The activity indicator shown while a request runs: one ToastActivity object, shown and hidden.
	/// </summary>
	public class UnityToast : MonoSingleton<UnityToast>
	{
		GameObject activity;

		public void ShowToastActivity(UnityToastPosition position)
		{
			if (activity == null)
			{
				activity = new GameObject("ToastActivity");
				activity.transform.SetParent(transform, false);
			}
			activity.SetActive(true);
			Debug.Log("UnityToast: activity shown at " + position);
		}

		public void HideToastActivity()
		{
			if (activity != null)
			{
				activity.SetActive(false);
			}
			Debug.Log("UnityToast: activity hidden");
		}
	}
}
