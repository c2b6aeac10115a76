/*
 * Holds one loading message built at construction and shows or hides the UIAlert loading overlay
 * with it.
 */
using UnityEngine;
using CasualLib;

public class WwwLoadingSpinner : IWebLoadingSpinner
{
    UILoadindMessage message = null;
    public WwwLoadingSpinner(string message)
    {
        this.message = new UILoadindMessage(message);
    }

    public WwwLoadingSpinner()
    {
        message = new UILoadindMessage();
    }

    public void Show()
    {
        UIAlert.ShowLoading(message);
    }

    public void Hide()
    {
        UIAlert.HideLoading();
    }
}
