/*
 * Base click handler for lobby items; subclasses override OnItemClick, which UILobbyMenuItemIcon
 * calls.
 */
using CasualLib;
using UnityEngine.UI;
using UnityEngine;

public class UILobbyMenuItemClickHandler : MonoBehaviour
{
    protected UINewTag uiNewTag
    {
        get { return GetComponent<UINewTag>(); }
    }

    public virtual void OnItemClick()
    {

    }
}
