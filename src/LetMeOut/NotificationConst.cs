namespace LetMeOut
{
    /// <summary>
    /// Names posted through GiftNotificationCenter.
    /// </summary>
    public static class NotificationConst
    {
        public const string BackToGameSelection = "LetMeOut_BackToGameSelection";
    }
}
