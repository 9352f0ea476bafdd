/*
 * Lists user connection kinds, with wifi as the zero value.
 */
namespace FyberPlugin
{
    public enum UserConnection
    {
        wifi,
        three_g
    }
}
