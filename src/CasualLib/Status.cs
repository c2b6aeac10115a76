/*
 * Base for states switched by StatusMachine, recording application quit and pause through Unity's
 * callbacks for derived states.
 */
using UnityEngine;

namespace CasualLib
{
    public class Status : GameBehaviour
    {
        protected StatusMachine machine
        {
            get { return cache.Fetch<StatusMachine>("machine"); }
        }

        public bool IsQuit { get; private set; }
        public bool IsPause { get; private set; }

        void OnApplicationQuit()
        {
            // Read by Status<TDerived>.OnDisable so that disable handling is skipped while the
            // application shuts down.
            IsQuit = true;
        }

        void OnApplicationPause(bool isPause)
        {
            IsPause = isPause;
        }

        protected virtual bool IsDebugLogger()
        {
            return false;
        }
    }
}
