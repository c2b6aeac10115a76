/*
 * Lists the completed knowledge points one per line, so A and B become A, a line break, then B; an
 * empty list leaves the text empty.
 */
using System.Collections.Generic;
using CasualLib;
using UnityEngine;
using UnityEngine.UI;

public class UICompleteKnowledgeMessageBoxContent : GameBehaviour
{
    Text content
    {
        get
        {
            return cache.Fetch<Text>("content");
        }
    }

	void Start () 
    {
        List<string> ls = PlayerProgressDifferent.CompletedKnowledges();

        content.text = string.Join("\n", ls.ToArray());   

	}
}
