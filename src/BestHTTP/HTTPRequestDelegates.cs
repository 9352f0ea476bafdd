/*
 * Declares request callback signatures for redirects, download and upload progress, header
 * enumeration and completion; all but header enumeration receive the originating HTTPRequest.
 */
using System;
using System.Collections.Generic;

namespace BestHTTP
{
    /// <summary>
    /// Returns a bool, so the handler hands a decision back to its caller.
    /// </summary>
    public delegate bool OnBeforeRedirectionDelegate(HTTPRequest originalRequest, HTTPResponse response, Uri redirectUri);

    /// <summary>
    /// Download progress counts are int, while upload progress uses long.
    /// </summary>
    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, int downloaded, int downloadLength);

    public delegate void OnHeaderEnumerationDelegate(string header, List<string> values);

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public delegate void OnUploadProgressDelegate(HTTPRequest originalRequest, long uploaded, long uploadLength);
}
