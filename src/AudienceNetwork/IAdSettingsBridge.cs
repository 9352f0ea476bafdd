/*
 * Declares the settings an ad bridge accepts: a test device id, a URL prefix and a child-directed
 * flag.
 */
namespace AudienceNetwork
{
    using UnityEngine;

    internal interface IAdSettingsBridge
    {
        void addTestDevice(string deviceID);
        void setUrlPrefix(string urlPrefix);
        void setIsChildDirected(bool childDirected);
    }
}
