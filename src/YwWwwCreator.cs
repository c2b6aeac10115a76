/*
 * Adds platform, device, content-mode, version and access-token headers to the setup before the
 * base creator builds the WWW request. The values are read on each call, and the setup passed in
 * keeps them afterwards.
 */
using UnityEngine;
using CasualLib;

public class YwWwwCreator : WwwCreator
{
    public YwWwwCreator()
    {
    }

    public override WWW Create(WebLoaderSetup setup)
    {
        setup.Headers["platform"] = ReleaseStore.Source;
        setup.Headers["client_uid"] = SystemInfo.deviceUniqueIdentifier;
        if (ReleaseStore.IsShandong() || ReleaseStore.IsGansu())
        {
            setup.Headers["contentmode"] = "MS";
        }
        else
        {
            setup.Headers["contentmode"] = "IAP";
        }
        

        setup.Headers["version_code"] = SystemVersion.Code();
        setup.Headers["access_token"] = PlayerPropertiy.AccessToken;
        return base.Create(setup);
    }
}
