/*
 * Parent tutorial screen, shown until it is marked seen. The flag is stored in PlayerPrefs per
 * user. If the flag is already set on awake, the screen starts the account select and hides
 * itself.
 */
using UnityEngine;

public class UIParentTech : CasualLib.GameBehaviour
{
    private bool isSeen = false;

    private string saveKey
    {
        get
        {
            return string.Format("UIParentTechmSeen_{0}", PlayerPropertiy.UserId);
        }
    }

    private UIAccountSelect select
    {
        get
        {
            return cache.FetchScene<UIAccountSelect>("select");
        }
    }

    protected override void OnAwake()
    {
        Load();

        if (isSeen)
        {
            select.Begin();
            gameObject.SetActive(false);
        }
    }

    private void Load()
    {
        var value = PlayerPrefs.GetString(saveKey);
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        // Parses the "True" or "False" text written by Save; an empty or missing value leaves the
        // screen unseen.
        isSeen = System.Convert.ToBoolean(value);
    }

    private void Save()
    {
        PlayerPrefs.SetString(saveKey, isSeen.ToString());
    }

    public void SetSeen()
    {
        isSeen = true;
        Save();
    }
}
