/// <summary>
/// The WindowManagerV2 layers that views are opened on.
/// </summary>
public static class WindowViewID
{
	public const int SETTING = WindowManagerV2.NormalWindowDistance;
}
