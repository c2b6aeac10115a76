/*
 * A loading modal that shows by making its panel fully opaque and enabling its collider, and hides
 * by reversing both. It hides itself on awake, so it starts invisible.
 */
using UnityEngine;

public class UIWwwLoading : UILoadingModal {

    UILabel label
    {
        get
        {
            return cache.FetchChild<UILabel>("label");
        }
    }

    UIPanel panel
    {
        get
        {
            return cache.Fetch<UIPanel>("panel");
        }
    }

    protected override void OnAwake()
    {
        Hide();
    }

    public override void Show(UILoadindMessage message)
    {
        label.text = message.Message;
        panel.alpha = 1.0f;
        this.collider.enabled = true;
    }

    public override void Hide()
    {
        panel.alpha = 0.0f;
        this.collider.enabled = false;
    }
}
