/*
 * Lists log levels ordered from All to None, with All as zero.
 */
namespace BestHTTP.Logger
{
    public enum Loglevels
    {
        All,
        Information,
        Warning,
        Error,
        Exception,
        None
    }
}
