/*
 * Switches between Status components on one GameObject so that only the current one is enabled,
 * keeping earlier states on a stack for Back. Change reuses an existing component of the requested
 * type or adds one. ResetStatus returns to the required NoneStatus. Enabling or disabling a state
 * runs its OnEnable or OnDisable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CasualLib
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(NoneStatus))]
    public class StatusMachine : MonoBehaviour
    {
        private Status currentStatus;
        [SerializeField]
        private Stack<Status> historyStatus = new Stack<Status>();

        void Awake()
        {
            currentStatus = GetComponent<NoneStatus>();
        }

        public void Change<TStatus>() where TStatus : Status
        {
            Change(typeof(TStatus));
        }

        public void Change(Type type)
        {
            // Requesting the current type does nothing and pushes no history.
            if (type == currentStatus.GetType())
            {
                return;
            }

            currentStatus.enabled = false;
            historyStatus.Push(currentStatus);
            // An existing component is reused even if it is already on the stack, so history may
            // hold duplicates: None, A, B, A leaves history None, A, B.
            currentStatus = GetComponent(type) as Status;
            if (currentStatus == null)
            {
                // A newly added component starts enabled, so its OnEnable runs here.
                currentStatus = gameObject.AddComponent(type) as Status;
            }
            else
            {
                currentStatus.enabled = true;
            }
        }

        public void Back()
        {
            if (historyStatus.Count == 0)
            {
                return;
            }

            // After None, A, B, Back makes A current and leaves None on the stack.
            var prevStatus = historyStatus.Pop();
            currentStatus.enabled = false;
            prevStatus.enabled = true;
            currentStatus = prevStatus;
        }

        public void ResetStatus()
        {
            currentStatus.enabled = false;
            currentStatus = GetComponent<NoneStatus>();
            currentStatus.enabled = true;
            historyStatus.Clear();
        }
    }
}
