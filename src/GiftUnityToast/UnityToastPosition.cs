/*
 * Positions for showing a toast: top, center or bottom.
 */
namespace GiftUnityToast {
	public enum UnityToastPosition {
		Top = 0,
		Center = 1,
		Bottom = 2,
	}
}
