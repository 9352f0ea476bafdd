/*
 * Lists user gender values, with male as the zero value.
 */
namespace FyberPlugin
{
    public enum UserGender
    {
        male,
        female,
        other
    }
}
