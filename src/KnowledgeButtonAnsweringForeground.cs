/*
 * Fills the foreground from the current progress, mapping water levels 50 to 200 onto fill 0 to 1.
 * Image.fillAmount clamps, so level 0 shows empty and 250 shows full. The image is emptied when
 * answering ends.
 */
using UnityEngine;

public class KnowledgeButtonAnsweringForeground : KnowledgeButtonForeground
{
    protected override void OnWaterLevelUpdate(float h)
    {
        image.fillAmount = (h - 50f) / 150f;
    }

     protected void OnKnowledgeButtonAnsweringStatusDisable()
    {
        OnWaterLevelUpdate(0f);
    }

    #region Protected Methods
    protected override float currentValue
    {
        get { return button.Setup.CurrentProgress.value; }
    }
    #endregion
}
