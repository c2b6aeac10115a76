/*
 * Shows or hides the register and add-child buttons by setting the alpha of each one's UIPanel,
 * acting on the active instances found by type. Start hides both kinds. Refresh then picks which
 * to show from the trial flag in PlayerPrefs and the number of children.
 */
using UnityEngine;

public class UIAccountSelectRightBottomButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Initial();
	}

    public void Initial()
    {
        UIRegisterButton[] registerButtons = GameObject.FindObjectsOfType<UIRegisterButton>();

        foreach (UIRegisterButton uiButton in registerButtons)
        {
            // Alpha 0 hides the button visually but leaves its GameObject active.
            uiButton.gameObject.GetComponent<UIPanel>().alpha = 0.0f;
        }

        UIAddChildButton[] childButtons = GameObject.FindObjectsOfType<UIAddChildButton>();

        foreach (UIAddChildButton uiButton in childButtons)
        {
            uiButton.gameObject.GetComponent<UIPanel>().alpha = 0.0f;
        }
    }

    public void Refresh(int childCount)
    {
        // Only "0" takes this branch. Any other value, including the empty string a missing key
        // returns, takes the trial branch, which shows register and hides add-child.
        if (PlayerPrefs.GetString("IsInTrial") == "0")
        {
            UIRegisterButton[] registerButtons = GameObject.FindObjectsOfType<UIRegisterButton>();

            foreach (UIRegisterButton uiButton in registerButtons)
            {
                uiButton.gameObject.GetComponent<UIPanel>().alpha = 0.0f;
            }

            // Add-child stays visible below three children: a count of 2 shows it, while 3 hides
            // it.
            if (childCount < 3)
            {
                UIAddChildButton[] uiAddChildButtons = GameObject.FindObjectsOfType<UIAddChildButton>();

                foreach (UIAddChildButton uiButton in uiAddChildButtons)
                {
                    uiButton.gameObject.GetComponent<UIPanel>().alpha = 1.0f;
                }
            }
            else
            {
                UIAddChildButton[] childButtons = GameObject.FindObjectsOfType<UIAddChildButton>();

                foreach (UIAddChildButton uiButton in childButtons)
                {
                    uiButton.gameObject.GetComponent<UIPanel>().alpha = 0.0f;
                }
            }
        }
        else
        {
            UIRegisterButton[] registerButtons = GameObject.FindObjectsOfType<UIRegisterButton>();

            foreach (UIRegisterButton uiButton in registerButtons)
            {
                uiButton.gameObject.GetComponent<UIPanel>().alpha = 1.0f;
            }

            UIAddChildButton[] childButtons = GameObject.FindObjectsOfType<UIAddChildButton>();

            foreach (UIAddChildButton uiButton in childButtons)
            {
                uiButton.gameObject.GetComponent<UIPanel>().alpha = 0.0f;
            }
        }
    }
}
