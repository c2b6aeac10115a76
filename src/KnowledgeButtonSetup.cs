/*
 * Holds a button's knowledge id and reads its current and old progress from PlayerProgress on
 * every access. The helper methods compare those two records to decide what scoring shows.
 */
using UnityEngine;
using CasualLib;

public class KnowledgeButtonSetup : MonoBehaviour
{
    [HideInInspector]
    public string Id = string.Empty;

    #region Public Members
    public KnowledgeProgress CurrentProgress
    {
        get { return PlayerProgress.CurrentProgress(Id); }
    }

    public KnowledgeProgress OldProgress
    {
        get { return PlayerProgress.OldProgress(Id); }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Sets the icon sprite on every KnowledgeButtonIcon and the background sprite on every
    /// KnowledgeButtonBackplane among the children, then names the GameObject after the icon
    /// sprite.
    /// </summary>
    public void Refresh(Sprite icon, Sprite background)
    {
        foreach (var i in GetComponentsInChildren<KnowledgeButtonIcon>())
        {
            i.image.sprite = icon;
        }

        foreach (var i in GetComponentsInChildren<KnowledgeButtonBackplane>())
        {
            i.image.sprite = background;
        }

        name = icon.name;
    }

    public float DiffProgress()
    {
        // Positive when progress rose, for example 0.75 - 0.5 = 0.25.
        return CurrentProgress.value - OldProgress.value;
    }

    public bool IsPassTag()
    {
        return CurrentProgress.IsPassTag();
    }

    public bool IsNeedShowNumber()
    {
        return CurrentProgress.IsNeedShowNumber(OldProgress);
    }

    public bool IsNeedShowStar()
    {
        // The star needs a recorded change for this id and a passing progress check; && skips the
        // progress check when no change is recorded.
        return PlayerProgressDifferent.IsKnowledgeProgressChange(Id) && CurrentProgress.IsNeedShowStar(OldProgress);
    }
    #endregion
}
