/*
 * Keeps this tab list active only when the serialized uIVersion, as a string, equals
 * UIPlayLearnVersion.Version.
 */
using CasualLib;
using UnityEngine;
using System;

public class UILobbyTabList : GameBehaviour
{
    [SerializeField]
    private int uIVersion = 1;

    private void Awake()
    {
        gameObject.SetActive((UIPlayLearnVersion.Version == uIVersion.ToString()));
    }
}
