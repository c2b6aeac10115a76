/*
 * Exposes the icon Image so KnowledgeButtonSetup.Refresh can swap its sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using CasualLib;

public class KnowledgeButtonIcon : GameBehaviour
{
    public Image image
    {
        get { return cache.Fetch<Image>("image"); }
    }
}
