/*
 * Lists marital status values, with single as the zero value.
 */
namespace FyberPlugin
{
    public enum UserMaritalStatus
    {
        single,
        relationship,
        married,
        divorced,
        engaged
    }
}
