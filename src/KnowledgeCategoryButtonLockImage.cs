/*
 * Shows the lock image only while the parent category setup reports the category as locked.
 * Refresh has to run again whenever the lock state changes, as AttachResoure does.
 */
using UnityEngine;
using UnityEngine.UI;
using CasualLib;

public class KnowledgeCategoryButtonLockImage : GameBehaviour
{
    #region Private Members
    Image image
    {
        get { return cache.Fetch<Image>("image"); }
    }

    KnowledgeCategoryButtonSetup Setup
    {
        get { return cache.FetchParent<KnowledgeCategoryButtonSetup>("Setup"); }
    }
    #endregion

    #region Public Methods
    public void Refresh()
    {
        image.enabled = Setup.IsKnowledgeCategoryLock();
    }
    #endregion
}
