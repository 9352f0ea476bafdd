namespace ChartboostSDK
{
    /// <summary>
    /// Which type of game level is being completed
    /// </summary>
    public enum CBLevelType{
        /// <summary>
        /// Numbered from 1, so default(CBLevelType) is zero and matches no member.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA = 2,
        CHARACTER_LEVEL = 3,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL = 5
    };
}
