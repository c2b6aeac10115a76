/*
 * Offers two ways to unlock; each click raises only its own event, then destroys the box so no
 * second choice fires.
 */
using System;
using UnityEngine;

public class UILevelEarthUnlockMessageBox : UICanvasMessageBox
{
    public event Action OnCoin;

    public event Action OnStarPoint;

    public void OnCoinClick()
    {
        if (OnCoin != null) OnCoin();
        Destroy(gameObject);
    }

    public void OnStarPointClick()
    {
        if (OnStarPoint != null) OnStarPoint();
        Destroy(gameObject);
    }
}
