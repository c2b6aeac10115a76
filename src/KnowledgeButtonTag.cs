/*
 * Pooled tag image whose resource id is the name of its current sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using CasualLib;

public class KnowledgeButtonTag : ResourceDefine
{
    #region Public Members
    public override string Id
    {
        get { return image.sprite.name; }
    }
    #endregion

    #region Private Members
    Image image
    {
        get { return cache.Fetch<Image>("image"); }
    }
    #endregion
}
