/*
 * Fills the correcting backplane over water levels 0 to 250.
 */
using UnityEngine;

public class KnowledgeButtonCorrectingBackplaneForeground : KnowledgeButtonForeground
{
    protected override void OnWaterLevelUpdate(float h)
    {
        image.fillAmount = h / 250f;
    }

    #region Override Methods
    protected override float currentValue
    {
        get
        {
            // A passed tag counts as progress 1, which WaterLevel turns into 250 and a full fill.
            if (button.Setup.IsPassTag())
                return 1f;

            return button.Setup.CurrentProgress.value;
        }
    }
    #endregion
}
