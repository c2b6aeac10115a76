/*
 * Fills the correcting foreground over water levels 50 to 200 and empties it when correcting ends.
 */
using UnityEngine;

public class KnowledgeButtonCorrectingForeground : KnowledgeButtonForeground
{
    protected override void OnWaterLevelUpdate(float h)
    {
        image.fillAmount = (h - 50f) / 150f;
    }

    protected void OnKnowledgeButtonCorrectingStatusDisable()
    {
        OnWaterLevelUpdate(0f);
    }

    #region Protected Methods
    protected override float currentValue
    {
        get
        {
            // A passed tag is reported as 1, giving level 250, which the clamped fill shows as
            // full.
            if (button.Setup.IsPassTag())
                return 1f;

            return button.Setup.CurrentProgress.value;
        }
    }
    #endregion
}
