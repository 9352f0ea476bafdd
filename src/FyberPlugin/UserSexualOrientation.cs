/*
 * Lists sexual orientation values, with straight as the zero value.
 */
namespace FyberPlugin
{
    public enum UserSexualOrientation
    {
        straight,
        bisexual,
        gay,
        unknown
    }
}
