// Stand-in for the AOT attribute MonoPInvokeCallback (marks a method that native code calls back). MessageConnectUnityClient.cs
// names it with no namespace imported, so it stands in the global namespace.
using System;

[AttributeUsage(AttributeTargets.Method)]
public class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
