/*
 * Typed state that broadcasts named events to every StatusEventReceiver under its Target objects,
 * naming them after the derived type. For class MenuStatus : Status<MenuStatus>, enabling sends
 * OnBeforeMenuStatusEnable, runs OnEnableHandle, then sends OnMenuStatusEnable. Disabling runs
 * OnDisableHandle, then sends OnMenuStatusDisable.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CasualLib
{
    public abstract class Status<TDerived> : Status where TDerived : Status<TDerived>
    {
        /// <summary>
        /// Read again for each broadcast, so it must return a non-null list whenever the state is
        /// enabled or disabled.
        /// </summary>
        protected abstract List<GameObject> Target { get; }

        void OnEnable()
        {
            var eventId = string.Format("OnBefore{0}Enable", typeof(TDerived).Name);
            foreach (var entry in Target)
            {
                // With no argument, this call skips receivers on inactive objects.
                var receivers = entry.GetComponentsInChildren<StatusEventReceiver>();
                foreach (var receiver in receivers)
                {
                    receiver.Recevie(eventId);
                }
            }
            OnEnableHandle();
            eventId = string.Format("On{0}Enable", typeof(TDerived).Name);
            foreach (var entry in Target)
            {
                var receivers = entry.GetComponentsInChildren<StatusEventReceiver>();
                foreach (var receiver in receivers)
                {
                    receiver.Recevie(eventId);
                }
            }
        }

        void OnDisable()
        {
            // During application quit, both OnDisableHandle and the disable event are skipped.
            if (IsQuit) { return; }

            OnDisableHandle();

            var eventId = string.Format("On{0}Disable", typeof(TDerived).Name);
            foreach (var entry in Target)
            {
                var receivers = entry.GetComponentsInChildren<StatusEventReceiver>();
                foreach (var receiver in receivers)
                {
                    receiver.Recevie(eventId);
                }
            }
        }

        protected virtual void OnEnableHandle() { }
        protected virtual void OnDisableHandle() { }
    }
}
