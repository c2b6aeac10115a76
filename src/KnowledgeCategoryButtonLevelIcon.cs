/*
 * Pooled level icon built from child images named Background and Number. Its resource id is the
 * Number sprite's name, and the two colour setters tint each image. Each child Image is found by
 * name on first use and kept in its field for later calls.
 */
using CasualLib;
using UnityEngine;
using UnityEngine.UI;

public class KnowledgeCategoryButtonLevelIcon : ResourceDefine
{
    Image backgroundCache;
    Image numberCache;

    public override string Id
    {
        get { return number.sprite.name; }
    }

    Image background
    {
        get
        {
            if (backgroundCache == null)
                backgroundCache = transform.FindChild("Background").GetComponent<Image>();

            return backgroundCache;
        }
    }

    Image number
    {
        get
        {
            if (numberCache == null)
                numberCache = transform.FindChild("Number").GetComponent<Image>();

            return numberCache;
        }
    }

    public Color BackgroundColor
    {
        set { background.color = value; }
    }

    public Color NumberColor
    {
        set { number.color = value; }
    }
}
