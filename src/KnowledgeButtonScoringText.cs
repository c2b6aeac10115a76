/*
 * Animates the score label while its group is scoring. On enable it writes the progress change as
 * a percentage, but only if the setup asks for a number. Each scoring update slides the label from
 * the origin up to 150 units. Entering normal clears the label and recentres it. Leaving scoring
 * resets the recorded progress change for this knowledge id.
 */
using UnityEngine;
using UnityEngine.UI;
using CasualLib;

/*
 * add event receiver
 */
[RequireComponent(typeof(KnowledgeButtonGroupStatusEventReceiver))]
public class KnowledgeButtonScoringText : GameBehaviour
{
    /***********************************
     * FOR SCORING ANIMATION
     * ********************************/
    #region 
    protected KnowledgeButton button
    {
        get { return cache.FetchParent<KnowledgeButton>("button"); }
    }
    #endregion

    #region MonoBehaviour Methods
    protected override void OnAwake()
    {
        // Registered under its own method name, which is the event id the scoring status sends.
        groupEventReceiver.Register(OnKnowledgeButtonGroupScoringStatusUpdate);
    }
    #endregion

    #region Private Members
    KnowledgeButtonGroupStatusEventReceiver groupEventReceiver
    {
        get { return cache.Fetch<KnowledgeButtonGroupStatusEventReceiver>("groupEventReceiver"); }
    }

    Text score
    {
        get { return cache.Fetch<Text>("score"); }
    }
    #endregion

    #region Private Methods
    void OnKnowledgeButtonGroupScoringStatusUpdate(float p)
    {
        score.transform.localPosition = Vector3.Lerp(Vector3.zero, Vector3.up * 150f, p);
    }

    void OnKnowledgeButtonGroupScoringStatusEnable()
    {
        if (!button.Setup.IsNeedShowNumber())
            return;

        SetScoreText();
    }

    void OnKnowledgeButtonGroupScoringStatusDisable()
    {
        // PlayerProgressDifferent.IsKnowledgeProgressChange for this id is one of the checks
        // IsNeedShowStar makes.
        PlayerProgressDifferent.ResetKnowledgeProgressChange(button.Setup.Id);
    }

    void OnKnowledgeButtonGroupNormalStatusEnable()
    {
        score.text = string.Empty;
        score.transform.localPosition = Vector3.zero;
    }

    void SetScoreText()
    {
        // The difference is scaled to percent and rounded: 0.256 gives 26 and the text "+26%".
        // Zero shows "0%", and negatives keep their own sign, such as "-10%".
        var value = Mathf.RoundToInt(100f * button.Setup.DiffProgress());

        if (value > 0)
            score.text = string.Format("+{0}%", value.ToString());
        else
            score.text = string.Format("{0}%", value.ToString());
    }
    #endregion
}
