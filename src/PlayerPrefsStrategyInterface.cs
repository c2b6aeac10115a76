/*
 * One value type's way of writing an object to PlayerPrefs under a key and reading it back.
 */
public interface PlayerPrefsStrategyInterface
{
   void writeToPlayerPrefs(string key, System.Object obj);
   System.Object readFromPlayerPrefs(string key);
}
