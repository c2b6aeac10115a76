/*
 * Canvas message box whose OnClick passes the close notice to its own components.
 */
using UnityEngine;

public class UILevelEarthMissionMessageBox : UICanvasMessageBox
{
    public void OnClick()
    {
        SendMessage("OnReceiveCloseClichNotify");
    }
}
