/*
 * Base for button-group statuses. Target is a one-element list holding the group's GameObject,
 * built on the first read and reused afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using CasualLib;

public class KnowledgeButtonGroupStatus<TDerived> : Status<TDerived> where TDerived : KnowledgeButtonGroupStatus<TDerived>
{
    #region Protected Members
    protected KnowledgeButtonGroup buttonGroup
    {
        get { return cache.Fetch<KnowledgeButtonGroup>("buttonGroup"); }
    }

    protected override List<GameObject> Target
    {
        get
        {
            if (targetCache == null)
                targetCache = new List<GameObject> { buttonGroup.gameObject };

            return targetCache;
        }
    }
    #endregion

    #region Private Members
    List<GameObject> targetCache;
    #endregion
}
