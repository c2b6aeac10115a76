/*
 * An exception handler that sends loader failures to ServerLogger, but only while the network is
 * reachable; failures while offline are dropped.
 */
using UnityEngine;
using CasualLib;
using System;

public class WwwLoaderWriteLog : WebLoaderExceptionHandler
{
    public WwwLoaderWriteLog()
    {
    }

    public override void Execuate(WebLoader loader, Exception e)
    {
        if (WwwLoaderPool.IsInConnected())
        {
            ServerLogger.e(e);
        }
    }
}
