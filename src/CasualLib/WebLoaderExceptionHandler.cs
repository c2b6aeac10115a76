/*
 * Component hook run on a failed load, before the pool's error handling.
 */
using System;
using UnityEngine;

namespace CasualLib
{
    public abstract class WebLoaderExceptionHandler : MonoBehaviour
    {
        public abstract void Execuate(WebLoader loader, Exception e);
    }
}
