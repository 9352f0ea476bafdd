/*
 * Lists the authentication schemes, with Unknown as the zero value.
 */
namespace BestHTTP.Authentication
{
    public enum AuthenticationTypes
    {
        Unknown,
        Basic,
        Digest,
    }
}
