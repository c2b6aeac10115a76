/*
 * Holds one type-specific strategy given at construction and forwards every read and write to it,
 * so callers fix the value type by choosing the implementation.
 */
using UnityEngine;

public class PlayerPrefsContext
{
   private PlayerPrefsStrategyInterface playerPrefsStrategyInterface;

   public PlayerPrefsContext(PlayerPrefsStrategyInterface playerPrefsStrategyInterface)
   {
      this.playerPrefsStrategyInterface = playerPrefsStrategyInterface;
   }

   public void writeToPlayerPrefs(string key, System.Object obj)
   {
      playerPrefsStrategyInterface.writeToPlayerPrefs(key, obj);
   }

   public System.Object readFromPlayerPrefs(string key)
   {
      return playerPrefsStrategyInterface.readFromPlayerPrefs(key);
   }
}
