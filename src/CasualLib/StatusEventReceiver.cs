/*
 * Maps event ids to lists of callbacks. Status<TDerived> calls Recevie on the receivers found
 * under its Target objects when it is enabled or disabled. Every callback registered for that id
 * then runs in registration order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CasualLib
{
    public class StatusEventReceiver : MonoBehaviour
    {
        private Dictionary<string, List<System.Action>> receiveDefine = new Dictionary<string, List<System.Action>>();

        public void Recevie(string eventId)
        {
            List<System.Action> action = null;
            // An id with no registrations is ignored.
            if (receiveDefine.TryGetValue(eventId, out action))
            {
                foreach (var entry in action)
                {
                    entry.Invoke();
                }
            }
        }

        public void Register(string eventId, System.Action action)
        {
            List<System.Action> tmp = null;
            // The same action may be added more than once and then runs once per registration.
            if (receiveDefine.TryGetValue(eventId, out tmp))
            {
                tmp.Add(action);
            }
            else
            {
                receiveDefine.Add(eventId, new List<System.Action>() { action });
            }
        }

        /// <summary>
        /// Keys the callback by its method name, so a method named OnMenuStatusEnable answers the
        /// event a MenuStatus state raises once enabled.
        /// </summary>
        public void Register(System.Action action)
        {
            Register(action.Method.Name, action);
        }
    }
}
