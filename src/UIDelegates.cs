/// <summary>
/// Declares a switch-state callback and a no-argument confirmation callback.
/// </summary>
public delegate void SwitchButtonStatusUpdate(bool isOn);

public delegate void UserChannelDidConfirmed();
