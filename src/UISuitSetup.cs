/*
 * Collects background names for one suit and registers it in the list shared by UISuit.
 */
using System.Collections.Generic;

public class UISuitSetup
{
    public Dictionary<string, string> Setup = new Dictionary<string, string>();

    static UISuit suit = new UISuit();

    public void SetAccountSelectBackground(string background)
    {
        // Dictionary.Add throws if the key is already set, so each setter works once per suit.
        Setup.Add("AccountSelectBackground", background);
    }

    public void SetLobbyBackground(string background)
    {
        Setup.Add("LobbyBackground", background);
    }

    public void AddSuit()
    {
        suit.AddSuit(this);
    }
}
