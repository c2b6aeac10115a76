/*
 * Base for knowledge button statuses. Target is a one-element list holding the button's
 * GameObject, built on the first read and reused afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using CasualLib;

public class KnowledgeButtonStatus<TDerived> : Status<TDerived> where TDerived : KnowledgeButtonStatus<TDerived>
{
    #region Protected Members
    protected KnowledgeButton button
    {
        // Fetched from the same object with Fetch rather than FetchParent.
        get { return cache.Fetch<KnowledgeButton>("button"); }
    }

    protected override List<GameObject> Target
    {
        get
        {
            if (targetCache == null)
                targetCache = new List<GameObject> { button.gameObject };

            return targetCache;
        }
    }
    #endregion

    #region Private Members
    List<GameObject> targetCache;
    #endregion
}
