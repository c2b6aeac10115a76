/*
 * Builds one category button per knowledge category unlocked at the focused level and adds each
 * under this object.
 */
using System.Collections.Generic;
using CasualLib;
using UnityEngine;
using UnityEngine.UI;

public class UILevelEarthUnlockSuccessTip : GameBehaviour
{
    GridLayoutGroup grid
    {
        get
        {
            return cache.Fetch<GridLayoutGroup>("grid");
        }
    }

    void Start()
    {
        List<string> ls = PlayerProgressDifferent.UnlockKnowledgeCategory(LevelEarthSetting.FocusLevel);

        foreach (var item in ls)
        {
            var go = ResourcePool.Generate<KnowledgeCategoryButton>(item);
            go.Setup.Level = LevelEarthSetting.FocusLevel;
            go.AttachResoure();
            // SetParent with false keeps the pooled button's local scale and position.
            go.transform.SetParent(transform, false);
        }

    }
}
