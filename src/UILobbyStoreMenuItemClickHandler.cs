/*
 * Handles a click on a store item: clears its new tag, then starts the buying flow with this item
 * and the player's current star points, read from the lobby's star-point label.
 */
using CasualLib;
using UnityEngine;
using MiniJSON;
using System;

[RequireComponent(typeof(UIFlowBuyingProduct))]
public class UILobbyStoreMenuItemClickHandler : UILobbyMenuItemClickHandler
{
    UILobby _lobby;
    UILobby lobby
    {
        get
        {
            // 此為 AccountSelect 換頁時 lobby == null 的修正
            if (_lobby == null)
            {
                _lobby = FindObjectOfType<UILobby>();
            }
            return _lobby;
        }
    }

    public override void OnItemClick()
    {
        uiNewTag.OnNewItemClick();
        var flow = GetComponent<UIFlowBuyingProduct>();
        flow.SelectedItem = gameObject;
        // The label text must parse as an integer for Convert.ToInt32; while money loads it holds
        // placeholder text.
        flow.StarPointNumber = System.Convert.ToInt32(lobby.starPoint.starPoint.text);
        flow.Begin();
    }
}
