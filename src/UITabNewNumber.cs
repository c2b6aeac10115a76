/*
 * Each frame it counts the UINewTag components under Content whose IsShow is true, skipping
 * inactive objects. It shows NewNumber with that count in its first UILabel, or hides it at zero,
 * and does nothing while either reference is unset.
 */
using UnityEngine;

public class UITabNewNumber : MonoBehaviour
{
    public GameObject NewNumber;
    public GameObject Content;

    void Start()
    {

    }

    void Update()
    {
        if (NewNumber == null)
        {
            return;
        }

        if (Content == null)
        {
            return;
        }
        UINewTag[] tags = Content.GetComponentsInChildren<UINewTag>();

        int n = 0;
        foreach (var tag in tags)
        {
            if (tag.IsShow)
            {
                n++;
            }
        }

        if ( n > 0)
        {
            NewNumber.SetActive(true);
            NewNumber.GetComponentInChildren<UILabel>().text = n.ToString();
        }
        else
        {
            NewNumber.SetActive(false);
        }

    }
}
