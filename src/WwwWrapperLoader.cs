/*
 * A loader whose result wraps the raw WWW request, letting callers read any of its properties
 * instead of one fixed result type.
 */
using UnityEngine;
using CasualLib;

public class WwwWrapper
{
    public WWW Request;

    public WwwWrapper()
    {
    }
}

public class WwwWrapperLoader : WwwLoader<WwwWrapperLoader, WwwWrapper, YwWwwCreator, WebLoaderPoolProxy>
{
    public WwwWrapperLoader()
    {
    }

    protected override WwwWrapper Fetch(WWW request)
    {
        return new WwwWrapper() { Request = request };
    }
}
