/*
 * Static helpers that switch the screen between the portrait and landscape families and report
 * which family is current. Each setter first forces a concrete orientation when the screen is not
 * already in the wanted family. It then turns on auto-rotation with a chosen set of allowed
 * orientations, so the screen starts in the wanted family and may afterwards rotate only among the
 * enabled ones. On iPhone the iPhoneSettings orientation is also set.
 */
using UnityEngine;

public class ScreenOrientationController  {
    public ScreenOrientationController()
    {
    }


    /// <summary>
    /// Portrait is kept when already current; landscape, unknown and every other value all end in
    /// Landscape().
    /// </summary>
    public static void Auto()
    {
        if (IsInPortrait())
        {
            Portrait();
        }
        else if (IsInLandscape())
        {
            Landscape();
        }
        else
        {
            Landscape();
        }
    }

    /// <summary>
    /// Only the two portrait flags stay on, so after the switch to AutoRotation the screen can flip
    /// upside down but not turn sideways.
    /// </summary>
    public static void PortraitAndOnlyPortrait()
    {
        if (!IsInPortrait())
        {
            Screen.orientation = ScreenOrientation.Portrait;
        }

        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = true;
        Screen.orientation = ScreenOrientation.AutoRotation;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            iPhoneSettings.screenOrientation = iPhoneScreenOrientation.Portrait;
        }
    }

    /// <summary>
    /// Unlike PortraitAndOnlyPortrait, all four rotation flags are enabled, so portrait is only the
    /// starting orientation.
    /// </summary>
    public static void Portrait()
    {
        if (!IsInPortrait())
        {
            Screen.orientation = ScreenOrientation.Portrait;
        }

        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = true;
        Screen.orientation = ScreenOrientation.AutoRotation;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            iPhoneSettings.screenOrientation = iPhoneScreenOrientation.Portrait;
        }
    }

    public static void Landscape()
    {
        if (!IsInLandscape())
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }

        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = true;
        Screen.orientation = ScreenOrientation.AutoRotation;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeLeft;
        }
    }

    public static void LandscapeAndOnlyLandscape()
    {
        // LandscapeLeft is the forced starting side when the screen is on neither landscape side.
        if (!IsInLandscape())
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
        Screen.orientation = ScreenOrientation.AutoRotation;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeLeft;
        }
    }

    public static bool IsUnknown()
    {
        return Screen.orientation == ScreenOrientation.Unknown;
    }

    /// <summary>
    /// Both portrait sides count; AutoRotation and Unknown match neither this nor IsInLandscape.
    /// </summary>
    public static bool IsInPortrait()
    {
        return  Screen.orientation == ScreenOrientation.Portrait 
            ||  Screen.orientation == ScreenOrientation.PortraitUpsideDown;
    }

    public static bool IsInLandscape()
    {
        return  Screen.orientation == ScreenOrientation.LandscapeLeft
            || Screen.orientation == ScreenOrientation.LandscapeRight;
    }


}
