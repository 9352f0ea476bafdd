namespace ChartboostSDK
{
    /// <summary>
    /// Defines which system status bar behavior is to be applied when event occurs.
    /// </summary>
    public enum CBStatusBarBehavior
    {
        /// <summary>
        /// Status Bar will not change at all.
        /// </summary>
        Ignore,

        /// <summary>
        /// Only if the status bar is visible beforehand, will the behavior identical to Visible behavior occur.
        /// </summary>
        RespectButtons,

        /// <summary>
        /// Status Bar will be visible, appropriate nav, and buttons shown based on current system state.
        /// </summary>
        Respect
    };
}
