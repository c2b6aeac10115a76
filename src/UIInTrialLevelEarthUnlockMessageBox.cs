/*
 * The register click raises OnRegister, then destroys the box.
 */
using System;
using UnityEngine;

public class UIInTrialLevelEarthUnlockMessageBox : UICanvasMessageBox
{
    public event Action OnRegister;

    public void OnRegisterClick()
    {
        if (OnRegister != null) OnRegister();
        Destroy(gameObject);
    }
}
