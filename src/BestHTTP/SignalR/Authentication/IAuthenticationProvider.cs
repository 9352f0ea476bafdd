using System;

namespace BestHTTP.SignalR.Authentication
{
    /// <summary>
    /// Delegate for the callbacks that will be called when the authentication process succeded.
    /// </summary>
    public delegate void OnAuthenticationSuccededDelegate(IAuthenticationProvider provider);

    /// <summary>
    /// Custom delegate for the OnAuthenticationFailed event.
    /// </summary>
    public delegate void OnAuthenticationFailedDelegate(IAuthenticationProvider provider, string reason);
}
