/*
 * Carries the text for the loading screen, falling back to CommonData.UIContent(400001) when the
 * given text is null or empty.
 */
using CasualLib;
using UnityEngine;

public class UILoadindMessage
{
    string message = string.Empty;

    public UILoadindMessage()
    {
    }

    public UILoadindMessage(string message)
    {
        this.message = message;
    }


    public string Message
    {
        get
        {
            if (string.IsNullOrEmpty(message))
            {
                return CommonData.UIContent(400001);
            }

            return message;
        }
    }
}
