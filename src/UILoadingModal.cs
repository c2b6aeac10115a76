/*
 * Base for loading screens that show with a UILoadindMessage and hide again.
 */
using UnityEngine;

public abstract class UILoadingModal : CasualLib.GameBehaviour
{
    public abstract void Show(UILoadindMessage message);

    public abstract void Hide();
}
