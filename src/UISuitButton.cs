/*
 * Shows this object only if its index matches the suit chosen when Start runs.
 */
using UnityEngine;

public class UISuitButton : MonoBehaviour
{
    public int DefineSelectIndex;

    private void Start()
    {
        gameObject.SetActive(UISuit.SelectedIndex == DefineSelectIndex);
    }
}
