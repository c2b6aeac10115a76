/*
 * Fills the backplane from the current progress, mapping water levels 0 to 250 onto fill 0 to 1.
 */
using UnityEngine;

public class KnowledgeButtonAnsweringBackplaneForeground : KnowledgeButtonForeground
{
    protected override void OnWaterLevelUpdate(float h)
    {
        image.fillAmount = h / 250f;
    }

    #region Override Methods
    protected override float currentValue
    {
        get { return button.Setup.CurrentProgress.value; }
    }
    #endregion
}
