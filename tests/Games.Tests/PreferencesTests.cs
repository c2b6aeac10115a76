/*
 * Checks the preference wrappers over PlayerPrefs. PlayerPreferences reads the lobby's YW.* keys
 * through one instance and writes them on Save. PlayerPrefsContext saves and reads values through
 * a strategy for one type, and reads another type's data as that type's default.
 */
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class PreferencesTests : Game
	{
		[Fact]
		public void PlayerPreferencesLoadAndSaveTheLobbysKeys()
		{
			PlayerPrefs.SetString("YW.SongList", "[\"s1\"]");

			// The instance reads keys that already exist, such as the YW.SongList set above.
			var prefs = PlayerPreferences.Instance;
			Assert.Equal("[\"s1\"]", prefs.SongList);
			prefs.StoryList = "[\"t1\"]";
			prefs.Save();

			Assert.Equal("[\"t1\"]", PlayerPrefs.GetString("YW.StoryList"));
			// A list that was never set is not written by Save.
			Assert.False(PlayerPrefs.HasKey("YW.AppList"));
		}

		[Fact]
		public void EachStrategyKeepsItsTypeAndRejectsOthersShapes()
		{
			var color = new PlayerPrefsContext(new ColorPlayerPrefsStrategyImpl());
			color.writeToPlayerPrefs("c", new Color(0.1f, 0.2f, 0.3f, 0.4f));
			Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 0.4f), color.readFromPlayerPrefs("c"));
			var rotation = new PlayerPrefsContext(new QuaternionPlayerPrefsStrategyImpl());
			rotation.writeToPlayerPrefs("q", new Quaternion(1, 2, 3, 4));
			Assert.Equal(new Quaternion(1, 2, 3, 4), rotation.readFromPlayerPrefs("q"));

			new PlayerPrefsContext(new Vector3PlayerPrefsStrategyImpl()).writeToPlayerPrefs("v", new Vector3(1, 2, 3));
			// A Vector3 stored under v reads as Vector2.zero through the Vector2 strategy, and the
			// int 2 is not read as true.
			Assert.Equal(Vector2.zero, new PlayerPrefsContext(new Vector2PlayerPrefsStrategyImpl()).readFromPlayerPrefs("v"));
			PlayerPrefs.SetInt("b", 2);
			Assert.Equal(false, new PlayerPrefsContext(new BoolPlayerPrefsStrategyImpl()).readFromPlayerPrefs("b"));
		}
	}
}
