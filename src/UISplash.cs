/*
 * The splash screen's settings: how long UIOpening keeps it up before the intro movie.
 */
public class UISplash
{
    public static float StayTime = 2f;
}
