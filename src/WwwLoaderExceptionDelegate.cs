/*
 * Turns a loader failure into a parameterless OnException event; the loader and exception are
 * dropped, and nothing happens without subscribers.
 */
using UnityEngine;
using CasualLib;
using System;

public class WwwLoaderExceptionDelegate : WebLoaderExceptionHandler
{
    public event System.Action OnException;

    public WwwLoaderExceptionDelegate()
    {
    }

    public override void Execuate(WebLoader loader, Exception e)
    {
        if(OnException != null)
            OnException();
    }
}
