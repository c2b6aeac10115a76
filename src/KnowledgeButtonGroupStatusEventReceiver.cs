/*
 * Maps event ids to lists of float callbacks. Register appends a callback under an id. Recevie
 * calls each callback under that id in registration order with the given value, and does nothing
 * for ids that were never registered. Registering the same callback twice makes it run twice per
 * event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class KnowledgeButtonGroupStatusEventReceiver : MonoBehaviour
{
    /***********************************
     * CLASS FOR KnowledgeButtonGroup
     * ********************************/

    #region Private Members
    Dictionary<string, List<Action<float>>> receiveDefine = new Dictionary<string, List<Action<float>>>();
    #endregion

    #region Public Methods
    public void Recevie(string eventId, float p)
    {
        List<Action<float>> actions = null;

        if (receiveDefine.TryGetValue(eventId, out actions))
        {
            foreach (var a in actions)
            {
                a(p);
            }
        }
    }

    public void Register(string eventId, Action<float> action)
    {
        List<Action<float>> actions = null;

        if (receiveDefine.TryGetValue(eventId, out actions))
        {
            actions.Add(action);
        }
        else
        {
            receiveDefine.Add(eventId, new List<Action<float>> { action });
        }
    }

    public void Register(Action<float> action)
    {
        // The id is the callback method's name, so renaming a handler silently stops it from
        // receiving the event sent under the old name.
        Register(action.Method.Name, action);
    }
    #endregion
}
