/*
 * Drives the lobby scene end to end on a GameObject tree built in code. The constructor resets the
 * static caches and the uid and cid keys. BuildLobby sets the release store, wires the menus and
 * waits until the song tiles exist. The tests then click tiles, tabs and dialog text through
 * Player and check three things: the tiles found by path, the YW.* PlayerPrefs keys, and the fake
 * Server.Data. The store tests go through StoreTile, which picks a release store before the lobby
 * wakes; Dispose resets that static so it does not reach the next test.
 */
using System;
using CasualLib;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Games.Tests
{
	// The lobby of child 2001 (data.json): songs S01 and S02 (deleted), story T01, pretest EX1; store P01..P03.
	public class LobbyTests : Game, IDisposable
	{
		/// <summary>
		/// Set by BuildLobby and read afterwards by the tests and StoreTile; it stays null in a
		/// test that never calls BuildLobby.
		/// </summary>
		UILobby lobby;

		/// <summary>
		/// xUnit builds a new instance for every test, so these resets run before each one.
		/// </summary>
		public LobbyTests()
		{
			// The cache, the item storage and the parent setup are static, so without these clears
			// one test's lists and settings would still be there in the next.
			WebLoaderMemoryCache<string>.Clear();
			LobbyMenuItemStorage.Clear();
			ParentSetting.Setup.Clear();
			// The assertions depend on these values: child 2001 appears in the store URLs, in
			// per-child keys such as YW.OldClassroomList2001 and in act records, and uid 1001
			// appears in the song file name s_1001_S01.mp4.
			PlayerPrefs.SetString("uid", "1001");
			PlayerPrefs.SetString("cid", "2001");
		}

		/// <summary>
		/// IDisposable is listed again on the class, so this method, not Game's, is the one reached
		/// through the interface. It resets the reflected static that StoreTile may have set and
		/// then runs the base teardown.
		/// </summary>
		public new void Dispose()
		{
			SetField(typeof(ReleaseStore), null, "_source", null);
			base.Dispose();
		}

		/// <summary>
		/// Creates a child GameObject with the given name under parent and adds T to it. The names
		/// matter because tests reach objects through paths such as Lobby/UISongsMenu/list.
		/// </summary>
		static T Add<T>(GameObject parent, string name) where T : Component
		{
			var go = new GameObject(name);
			go.transform.parent = parent.transform;
			return go.AddComponent<T>();
		}

		/// <summary>
		/// Gives a lobby menu the children the scene holds: a UIGrid named list that receives the
		/// tiles, a Loading object and a plain Background child. The menu is also pointed back at
		/// the lobby.
		/// </summary>
		static T Menu<T>(GameObject root, UILobby lobby) where T : UILobbyMenu
		{
			var menu = Add<T>(root, typeof(T).Name);
			menu.Lobby = lobby;
			menu.list = Add<UIGrid>(menu.gameObject, "list");
			menu.Loading = Add<Transform>(menu.gameObject, "Loading").gameObject;
			Add<Transform>(menu.gameObject, "Background");
			return menu;
		}

		// The Lobby scene's objects as the scene holds them (its fields set before Awake), for the given release store.
		UILobby BuildLobby(string releaseStore = null)
		{
			// This must come before the root is activated, because activation wakes every
			// component. With the default null the lobby has no UIStoreMenu, as the first test
			// asserts.
			SetField(typeof(ReleaseStore), null, "_source", releaseStore);
			var root = new GameObject("Lobby");
			// AddComponent on an inactive object defers Awake. Building while the root is inactive
			// therefore lets every component wake together, with all fields already set, when
			// SetActive(true) runs below.
			root.SetActive(false);
			lobby = root.AddComponent<UILobby>();
			lobby.PlayerPrefsClear = false;
			lobby.StoreTab = Add<UICheckbox>(root, "storeTab");
			lobby.SoundCheckBox = Add<UICheckbox>(root, "soundCheckBox");
			root.AddComponent<QuizManager>();
			var star = Add<UIStarPoint>(root, "starPoint");
			star.starPoint = Add<UILabel>(star.gameObject, "stars");
			// UIStarPoint's private flag is set by reflection to what ReleaseStore reports for the
			// store chosen above.
			SetField(typeof(UIStarPoint), star, "isShandong", ReleaseStore.IsShandong());
			var bar = Add<UILobbyScrollBarControler>(root, "scrollBar");
			bar.ScrollBar = bar.gameObject.AddComponent<UIScrollBar>();
			bar.BtnTweenAlpha = Add<TweenAlpha>(bar.gameObject, "top");
			bar.TopButton = bar.BtnTweenAlpha.gameObject;
			// The classroom menu also carries an empty-tip child with a texture.
			Add<UIClassroomEmptyTip>(Menu<UIClassroomMenu>(root, lobby).gameObject, "tip").gameObject.AddComponent<UITexture>();
			Menu<UISongsMenu>(root, lobby);
			Menu<UIStoriesMenu>(root, lobby);
			// The store menu gets a sprite for the case of no products.
			Menu<UIStoreMenu>(root, lobby).NoProductSprite = Add<UISprite>(root, "noProduct");
			Menu<UIAppMenu>(root, lobby);
			root.SetActive(true);
			// The song list is the first menu to fill. Waiting for its tile 3_S01 means the lobby
			// has loaded its lists; on timeout the message is Player.Screen()'s dump.
			Assert.True(Player.RunUntil(() => Tile("UISongsMenu", "3_S01") != null, 20), Player.Screen());
			return lobby;
		}

		/// <summary>
		/// Tile names join a position and an item id, as in 3_S01. A deleted song carries a y-
		/// prefix (y-2_S02 becomes 2_S02 once restored). Returns null when the tile is absent.
		/// </summary>
		static GameObject Tile(string menu, string name) => Player.Find("Lobby/" + menu + "/list/" + name);

		/// <summary>
		/// Unlike Tile, this waits for menus that fill later, such as stories and the store.
		/// RunUntil's result is ignored, so it still returns null if the tile never appears.
		/// </summary>
		static GameObject WaitTile(string menu, string name)
		{
			Player.RunUntil(() => Tile(menu, name) != null, 20);
			return Tile(menu, name);
		}

		/// <summary>
		/// The icon counts as loaded when the ImageTexture child shows a texture 96 pixels wide. A
		/// null texture makes the comparison false.
		/// </summary>
		static bool IconLoaded(GameObject tile) => tile.transform.FindChild("ImageTexture").GetComponent<UITexture>().mainTexture?.width == 96;

		/// <summary>
		/// Instantiates an item prefab from the Resources folder, outside the lobby hierarchy.
		/// </summary>
		static GameObject Clone(string prefab) => (GameObject)Object.Instantiate(Resources.Load("AssetBundle/UIContentItem/" + prefab));

		[Fact]
		public void TheLobbyFillsItsMenusFromTheListAndOffersTheFirstPretest()
		{
			// Child 2001 is listed here; afterwards the test expects the key to read only "0" and
			// the pretest to be offered.
			PlayerPrefs.SetString("FirstEnterLobbyChildList", "0,2001");
			BuildLobby();

			Assert.NotNull(Tile("UISongsMenu", "0_PlayAll"));
			Assert.True(Tile("UISongsMenu", "y-2_S02").transform.FindChild("Deleted").gameObject.activeSelf);
			Assert.NotNull(WaitTile("UIStoriesMenu", "2_T01"));
			Assert.NotNull(Tile("UIClassroomMenu", "0_EX1"));
			// The lobby stores the ids it listed as JSON arrays under YW.* keys. The song list is
			// stored as S02, S01.
			Assert.Equal("[\"S02\",\"S01\"]", PlayerPrefs.GetString("YW.SongList"));
			Assert.Equal("[\"EX1\"]", PlayerPrefs.GetString("YW.ClassroomList"));
			Assert.Equal("0", PlayerPrefs.GetString("FirstEnterLobbyChildList"));
			// The default release store leaves the lobby without a store menu.
			Assert.Null(Player.Find("Lobby/UIStoreMenu"));
			Assert.Equal("宝宝拼图", Tile("UIAppMenu", "0_App07").GetComponentInChildren<UILabel>().text);
			Assert.Equal("阿毛的烘焙屋", Tile("UIAppMenu", "6_App01").GetComponentInChildren<UILabel>().text);

			// Clicking the pretest's start button loads the Game_Rescue scene.
			Player.Click(WaitForText("开始测试"));
			Assert.True(RunUntilScene("Game_Rescue"), Player.Screen());
		}

		[Fact]
		public void TabsShowTheirMenuCountNewItemsAndTheTopButtonScrollsUp()
		{
			BuildLobby();
			// These are added after the lobby is active, so each component wakes as it is added
			// and its fields are set afterwards; the two frames below let them run with those
			// fields.
			var banner = Add<UIBanner>(lobby.gameObject, "banner");
			banner.gameObject.AddComponent<UIPanel>();
			var picture = Add<UITexture>(banner.gameObject, "picture");
			UICheckbox songsTab = Add<UICheckbox>(lobby.gameObject, "songsTab"), classroomTab = Add<UICheckbox>(lobby.gameObject, "classroomTab");
			songsTab.gameObject.AddComponent<UISongsTab>();
			classroomTab.gameObject.AddComponent<UIClassroomTab>();
			foreach (var tab in new[] { songsTab, classroomTab })
			{
				tab.functionName = "OnCheckChange";
				tab.radioButtonRoot = lobby.transform;
			}
			var number = Add<UITabNewNumber>(classroomTab.gameObject, "number");
			number.NewNumber = Add<UILabel>(number.gameObject, "count").gameObject;
			number.Content = Player.Find("Lobby/UIClassroomMenu/list");
			Player.RunFrames(2);
			// EX1 is the only new classroom item, so the classroom tab's badge reads 1.
			Assert.Equal("1", number.NewNumber.GetComponent<UILabel>().text);

			// Selecting the songs tab sets focus 1. It shows the songs menu at y scale 1 and
			// shrinks the classroom menu to 0.0001 instead of deactivating it.
			Player.Click(songsTab.gameObject);
			Assert.Equal(1, UIAniControl.NowFocus);
			Assert.Equal(1f, Player.Find("Lobby/UISongsMenu").transform.localScale.y);
			Assert.Equal(0.0001f, Player.Find("Lobby/UIClassroomMenu").transform.localScale.y);
			Assert.True(Player.RunUntil(() => picture.mainTexture?.width == 1024, 10), "no banner picture");

			var bar = lobby.GetComponentInChildren<UILobbyScrollBarControler>();
			Assert.True(Player.RunUntil(() => !bar.TopButton.activeSelf, 5));
			// A scroll value of 0.6 brings the top button back after it was hidden at the top.
			bar.ScrollBar.scrollValue = 0.6f;
			Assert.True(Player.RunUntil(() => bar.TopButton.activeSelf, 5));
			Player.RunFrames(70);
			bar.OnTopBtnClick();
			// Clicking the top button scrolls back to 0, which hides the button again.
			Assert.True(Player.RunUntil(() => bar.ScrollBar.scrollValue == 0f && !bar.TopButton.activeSelf, 5));
		}

		[Fact]
		public void TheTabListFollowsThePlayLearnVersionAnAnimalPlaysAndMusicTurnsOffAndOn()
		{
			BuildLobby();
			var tabs = new GameObject("tabs");
			tabs.SetActive(false);
			// Sets the private version to 2 while the object is inactive, so it is in place when
			// the list wakes. The list then deactivates itself, as the assertion below shows.
			SetField(typeof(UILobbyTabList), tabs.AddComponent<UILobbyTabList>(), "uIVersion", 2);
			tabs.SetActive(true);
			Assert.False(tabs.activeSelf);

			var animals = new GameObject("animals");
			animals.SetActive(false);
			var control = animals.AddComponent<UIAniControl>();
			// Five bear sprites. The control is expected to put a sprite animation on at least one
			// of them and later hide all five.
			control.UISprite = new GameObject[5];
			for (int i = 0; i < 5; i++) control.UISprite[i] = Add<UISprite>(animals, "Ani_Bear" + i).gameObject;
			animals.SetActive(true);
			Assert.True(Player.RunUntil(() => Array.Exists(control.UISprite, a => a.GetComponent<UISpriteAnimation>() != null), 8));
			Assert.True(Player.RunUntil(() => Array.TrueForAll(control.UISprite, a => !a.activeSelf), 5));

			// The checkbox sends OnSoundClick to the lobby; one click turns the background music
			// off.
			lobby.SoundCheckBox.functionName = "OnSoundClick";
			lobby.SoundCheckBox.eventReceiver = lobby.gameObject;
			Player.Click(lobby.SoundCheckBox.gameObject);
			Assert.True(BackgroundMusicController.IsOff);
			var sound = new GameObject("sound");
			sound.SetActive(false);
			var images = new UnityEngine.UI.Image[3];
			// The children are named Target, On and Off, in that order, so images[0] is Target and
			// images[1] is On.
			for (int i = 0; i < 3; i++) (images[i] = Add<UnityEngine.UI.Image>(sound, new[] { "Target", "On", "Off" }[i])).sprite = Sprite.Create(null, default, default);
			sound.AddComponent<SoundButton>();
			sound.SetActive(true);
			// Clicking the button turns the music on again and puts On's sprite on Target as its
			// override.
			Player.Click(sound);
			Assert.True(BackgroundMusicController.IsOn);
			Assert.Same(images[1].sprite, images[0].overrideSprite);
		}

		[Fact]
		public void IconsComeFromTheirBundlesOnceAMissingOneOffersReloadAndAClassroomItemGoesToItsScene()
		{
			BuildLobby();
			GameObject s01 = Tile("UISongsMenu", "3_S01"), t01 = WaitTile("UIStoriesMenu", "2_T01");
			Assert.True(Player.RunUntil(() => IconLoaded(s01) && IconLoaded(t01), 20));

			var again = Clone("SongItemPrefab");
			again.AddComponent<UILobbyMenuItemIcon>().IconName = "song_S01";
			var missing = Clone("SongItemPrefab");
			var missingIcon = missing.AddComponent<UILobbyMenuItemIcon>();
			missingIcon.IconName = "song_S09";
			Assert.True(Player.RunUntil(() => IconLoaded(again) && missingIcon.IsReloadIcon(), 20));
			// Each menu icon in the scene but one has a one-by-one loader.
			Assert.Equal(Object.FindObjectsOfType<UILobbyMenuItemIcon>().Length - 1, Object.FindObjectsOfType<LobbyMenuItemIconOneByOneLoader>().Length);

			// Once song_S09 is in the server's icon list, clicking the icon that offered a reload
			// loads it.
			Server.Data["media"]["icons"].AsArray().Add("song_S09");
			Player.Click(missing);
			Assert.True(Player.RunUntil(() => IconLoaded(missing), 20));

			// A classroom tile built by hand under the classroom list; its name 1_Game_Valley
			// carries the scene that the click below must load.
			var room = Clone("PreTestItemPrefab");
			room.transform.parent = Player.Find("Lobby/UIClassroomMenu/list").transform;
			room.name = "1_Game_Valley";
			room.AddComponent<UINewTag>().Type = LobbyMenuItemStorage.Classroom;
			room.AddComponent<UILobbyClassroomMenuItemClickHandler>();
			room.AddComponent<UILobbyMenuItemIcon>().IconName = "story_T01";
			Assert.True(Player.RunUntil(() => IconLoaded(room), 20));
			Player.Click(room);
			Assert.True(RunUntilScene("Game_Valley"));
		}

		[Fact]
		public void TheSongAndStoryMenusBuildTheirItemsFromTheServiceBeforeAnyDeletedList()
		{
			BuildLobby();
			// Reads the display list that the lobby cached while loading, as a dictionary holding
			// SongList and StoryList.
			var all = MiniJSON.Json.Deserialize(WebLoaderMemoryCache<string>.Get(MainServer.ParentDisplayListAllUrl)) as System.Collections.Generic.Dictionary<string, object>;
			var root = new GameObject("Menus");
			root.SetActive(false);
			UILobbyMenu songs = Menu<UISongsMenu>(root, lobby), stories = Menu<UIStoriesMenu>(root, lobby);
			root.SetActive(true);
			// Feeds each list straight to a menu's callback, as a web service result would. The
			// tiles appear under the new Menus root with the same names as in the lobby.
			songs.fnCallBack(new WebService.CWebServiceResult { jsonValue = new CJsonValue(MiniJSON.Json.Serialize(all["SongList"])) });
			stories.fnCallBack(new WebService.CWebServiceResult { jsonValue = new CJsonValue(MiniJSON.Json.Serialize(all["StoryList"])) });
			Assert.NotNull(Player.Find("Menus/UISongsMenu/list/3_S01"));
			Assert.NotNull(Player.Find("Menus/UIStoriesMenu/list/2_T01"));
		}

		[Fact]
		public void ItemsStayNewPerChildUntilClicked()
		{
			BuildLobby();
			var pretest = Tile("UIClassroomMenu", "0_EX1");
			Player.RunFrames(2);
			// Two frames let the new tag show on the pretest tile before it is clicked.
			Assert.True(pretest.GetComponent<UINewTag>().IsShow);

			Player.Click(pretest);

			Assert.False(pretest.GetComponent<UINewTag>().IsShow);
			// A click marks EX1 as old under a key that ends with the child id, 2001.
			Assert.Equal("[\"EX1\"]", PlayerPrefs.GetString("YW.OldClassroomList2001"));
			LobbyMenuItemStorage.Clear();
			PlayerPrefs.SetString("cid", "2002");
			// After the storage cache is cleared and the child becomes 2002, EX1 is new again,
			// because old items are kept per child.
			Assert.True(LobbyMenuItemStorage.IsNewItem(LobbyMenuItemStorage.Classroom, "EX1"));
		}
	
		// Shandong's build sells in the app's own store.
		GameObject StoreTile(string name)
		{
			BuildLobby("SDCMMS");
			// Shows 20 stars on the star label before the store tile is awaited.
			lobby.starPoint.OnRefresh("20", "0");
			return WaitTile("UIStoreMenu", name);
		}

		void Press(string text)
		{
			// Clicks the control showing the given text and allows two frames for the next dialog
			// to open.
			Player.Click(WaitForText(text));
			Player.RunFrames(2);
		}

		[Fact]
		public void BuyingWithoutEnoughStarsShowsHowToEarnThenWithEnoughUpdatesTheLists()
		{
			ParentSetting.Set("{\"clientpersonalize\":\"1\",\"clientpersonalsettings\":null,\"clientcommonsetting\":null}");
			var tile = StoreTile("1-000_P01");
			var shown = tile.transform.parent;
			int count = shown.childCount;
			// Reload rebuilds the store. The old tile becomes null once destroyed, and the
			// unchanged child count below shows that no tiles were added twice.
			lobby.Reload();
			Assert.True(Player.RunUntil(() => tile == null && lobby.starPoint.starPoint.text == "20", 20), "the store is not reloaded");
			Player.RunFrames(1);
			Assert.Equal(count, shown.childCount);
			Player.Click(Tile("UIStoreMenu", "1-000_P01"));
			Press("购买");
			Press("如何获取更多");
			// With too few stars the dialog's help button opens the web view on HowToLearnUrl, and
			// the server's count stays at 20.
			Assert.Equal(MainServer.HowToLearnUrl, Object.FindObjectOfType<UniWebView>().url);
			Assert.Equal(20, Server.Data["children"][0]["StarPoint"].GetValue<long>());

			// Raises the server's star count so that P02, which bundles stories T02 and T03, can
			// be bought.
			Server.Data["children"][0]["StarPoint"] = 50;
			Player.Click(Tile("UIStoreMenu", "2-001_P02"));
			WaitForText("购买");
			Assert.Contains("T02,T03", Player.Screen());
			Press("购买");
			Press("购买");
			Assert.True(Player.RunUntil(() => Player.Screen().Contains("购买成功"), 20), Player.Screen());
			Player.Click(Object.FindObjectOfType<UIMessageBox>().transform.FindChild("close").gameObject);

			Assert.True(Player.RunUntil(() => MediaLoaderStorage.GetLoader("T03") != null, 10), "the new stories are not downloading");
			Assert.NotNull(Tile("UIStoriesMenu", "3_T02"));
			Assert.Equal(3, Player.Find("Lobby/UIStoriesMenu/list").GetComponentsInChildren<UIFileName>().Length);
			Assert.Null(Tile("UIStoreMenu", "2-001_P02"));
			Assert.Equal("[\"P02\"]", PlayerPrefs.GetString("YW.PurchaseList"));
			Assert.Contains("T03", WebLoaderMemoryCache<string>.Get(MainServer.ParentDisplayListAllUrl));
			// Buying P02 takes the count from 50 to 35, so P02 costs 15 stars. T02 and T03 join
			// T01 in the server's story list, the cache and the stories menu, and P02 leaves the
			// store.
			Assert.Equal(35, Server.Data["children"][0]["StarPoint"].GetValue<long>());
			Assert.Equal("[\"T01\",\"T02\",\"T03\"]", Server.Data["lobby"]["2001"]["StoryList"].ToJsonString());
		}

		[Fact]
		public void ACoinProductWithoutEnoughCoinsAsksTheLockThenOffersRecharge()
		{
			var tile = StoreTile("2-002_P03");
			Player.Click(tile);
			// The lock's code is entered before the buy; with too few coins the dialog offers a
			// recharge and the server's bought list stays an empty array.
			EnterCode("1111");
			Press("购买");

			WaitForText("充值");
			Assert.Contains("余额不足", Player.Screen());
			Assert.Equal("[]", Server.Data["lobby"]["2001"]["BuyedPurchaseList"].ToJsonString());
		}

		[Fact]
		public void TheAddButtonsAndTheStoreTabOpenTheWebChildStore()
		{
			BuildLobby();
			Player.Click(Tile("UISongsMenu", "1_Add"));
			Assert.True(Player.RunUntil(() => Object.FindObjectOfType<UniWebView>()?.url != null, 5));
			// The songs menu's Add tile opens the child store with StartMenu=Song, while the store
			// tab below opens it with no StartMenu.
			Assert.Equal(MainServer.ChildStoreUrl + "?mode=AppKids&ChildID=2001&StartMenu=Song", Object.FindObjectOfType<UniWebView>().url);
			// Destroy takes effect at the end of the frame, so a frame passes before the next
			// FindObjectOfType and the old web view cannot be found again.
			Object.Destroy(Player.Find("UIChildStore"));
			Player.RunFrames(1);

			var tab = lobby.StoreTab.gameObject.AddComponent<UIButtonMessage>();
			tab.functionName = "OnTabClick";
			tab.gameObject.AddComponent<UIStoreTab>();
			Player.Click(tab.gameObject);
			Assert.True(Player.RunUntil(() => Object.FindObjectOfType<UniWebView>()?.url != null, 5));
			Assert.Equal(MainServer.ChildStoreUrl + "?mode=AppKids&ChildID=2001", Object.FindObjectOfType<UniWebView>().url);
		}

		[Fact]
		public void ASongTileDownloadsThroughThePhoneAndItsPlayIsLogged()
		{
			BuildLobby();
			var tile = Tile("UISongsMenu", "3_S01");
			Player.Click(tile);
			Player.RunFrames(2);

			Assert.NotNull(MediaLoaderStorage.GetLoader("S01"));
			// A click on a song that is not yet stored starts a loader for S01 and shows the
			// loading text on the tile.
			Assert.Equal("Loading...", tile.transform.FindChild("LoadingObject/Loadingtext").GetComponent<UILabel>().text);

			Player.Click(Tile("UISongsMenu", "0_PlayAll"));
			var phone = Player.Find("MovieManagerObject");
			// Sends the messages that the phone's player would send. The log text
			// s_1001_S01.mp4:30 becomes ActID S01 with Duration 30 for member 2001.
			phone.SendMessage("OnPlaySongLog", "s_1001_S01.mp4:30");
			phone.SendMessage("OnPlayFinished", "/sdcard/s_1001_S01.mp4");
			// The act record reaches Server.Data asynchronously, so the check reads it under a
			// lock on that object.
			Assert.True(Player.RunUntil(() => { lock (Server.Data) return Server.Data["actRecords"]?.AsArray().Count > 0; }, 10));
			Assert.Equal("{\"Duration\":\"30\",\"ActType\":\"song\",\"ActID\":\"S01\",\"MemberID\":\"2001\"}", Server.Data["actRecords"][0].ToJsonString());
			Assert.Equal("[\"S01\"]", PlayerPrefs.GetString("YW.OldSongList2001"));
		}

		[Fact]
		public void ADeletedSongIsRestoredBehindTheLockAndDownloads()
		{
			BuildLobby();
			var tile = Tile("UISongsMenu", "y-2_S02");
			Player.Click(tile);
			WaitForText("确定");
			// A deleted song first shows text 700001 with a confirm button, then asks for the
			// lock's code.
			Assert.Contains(CommonData.UIContent(700001), Player.Screen());
			Press("确定");
			EnterCode("1111");

			// Once restored, the tile loses its y- prefix and the Deleted mark and starts
			// downloading. The deleted list is emptied both in the cache and on the server.
			Assert.Equal("2_S02", tile.name);
			Assert.False(tile.transform.FindChild("Deleted").gameObject.activeSelf);
			Assert.NotNull(MediaLoaderStorage.GetLoader("S02"));
			Assert.Contains("\"DeletedSongAndStoryList\":[]", WebLoaderMemoryCache<string>.Get(MainServer.ParentDisplayListAllUrl));
			Assert.True(Player.RunUntil(() => { lock (Server.Data) return Server.Data["lobby"]["2001"]["DeletedSongAndStoryList"].AsArray().Count == 0; }, 10));
		}

		[Fact]
		public void ThePictureWindowSetsTheDefaultBackgroundOrStartsTheAlbum()
		{
			// Sets the lobby background in the theme before the background object wakes and fills
			// its texture.
			var theme = new UISuitSetup();
			theme.SetLobbyBackground("lobby_background2");
			theme.AddSuit();
			var root = new GameObject("UIRoot");
			var manager = Add<PhotoManager>(root, "PhotoManager");
			var background = Add<UIStretch>(root, "background").gameObject;
			background.AddComponent<UITexture>();
			background.AddComponent<UIBackground>().DefaultName = "LobbyBackground";
			Player.RunFrames(2);
			var texture = background.GetComponent<UITexture>().mainTexture;
			Assert.NotNull(texture);

			// Opens the picture window; choosing option 300004 changes the background texture and
			// closes the window.
			manager.OnSelectPicture();
			Player.RunFrames(1);
			Assert.Contains(CommonData.UIContent(300004), Player.Screen());
			Press(CommonData.UIContent(300004));
			Assert.NotSame(texture, background.GetComponent<UITexture>().mainTexture);
			Assert.True(Player.RunUntil(() => Player.Find("UIRoot/UISelectPicture(Clone)") == null, 5));

			// Option 300001 leaves the screen unable to rotate to portrait and then closes the
			// window.
			manager.OnSelectPicture();
			Player.RunFrames(1);
			Press(CommonData.UIContent(300001));
			Assert.False(Screen.autorotateToPortrait);
			Assert.True(Player.RunUntil(() => Player.Find("UIRoot/UISelectPicture(Clone)") == null, 5));
		}

		[Fact]
		public void ThePhoneBridgesGetThePushUrlTheNetworkStateAndTheOrientation()
		{
			// The URL passed in should be readable as the url static of the Android plugin's Setup
			// class.
			AndroidBaiduPushSetup.SetUrl(MainServer.PushBinding);
			Assert.Equal(MainServer.PushBinding, new AndroidJavaClass("com.QualeZa.UnityPlugin.BaiduPush.Setup").GetStatic<string>("url"));
			// Player.Reachability stands for the device's network state, and it is restored after
			// the check.
			Player.Reachability = NetworkReachability.NotReachable;
			Assert.False(NetworkDetector.IsInConnected());
			Player.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			ScreenOrientationController.LandscapeAndOnlyLandscape();
			Assert.False(Screen.autorotateToPortrait);
			Assert.True(Screen.autorotateToLandscapeLeft);
		}
	}
}
