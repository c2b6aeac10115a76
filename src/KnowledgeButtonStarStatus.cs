/*
 * Base for star statuses. Target is a one-element list holding the star's GameObject, built on the
 * first read and reused afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using CasualLib;

public class KnowledgeButtonStarStatus<TDerived> : CasualLib.Status<TDerived> where TDerived : KnowledgeButtonStarStatus<TDerived>
{
    #region Protected Members
    protected KnowledgeButtonStar star
    {
        get { return cache.Fetch<KnowledgeButtonStar>("star"); }
    }

    protected override List<GameObject> Target
    {
        get
        {
            if (targetCache == null)
                targetCache = new List<GameObject> { star.gameObject };

            return targetCache;
        }
    }
    #endregion

    #region Private Members
    List<GameObject> targetCache;
    #endregion
}
