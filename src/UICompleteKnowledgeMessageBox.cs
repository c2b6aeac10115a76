/*
 * Canvas message box whose OnClick sends the close notice to its own components.
 */
using UnityEngine;

public class UICompleteKnowledgeMessageBox : UICanvasMessageBox
{
    public void OnClick()
    {
        SendMessage("OnReceiveCloseClichNotify");
    }
}
