/*
 * Lobby stories page. Awake sets three or four columns, depending on ShowBanner, and a post body
 * asking for StoryListID for the member, and it empties the stored "YW.StoryList". RefreshItem
 * builds one item per story in reverse order, skips IDs already present and registers each with
 * MovieManager. It dims icons whose media file is missing and saves the IDs back to PlayerPrefs.
 * The first refresh also adds the "0_PlayAll" and "1_Add" buttons in front of the stories.
 */
using System;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using WebService;

public class UIStoriesMenu : UILobbyMenu
{
	bool		firstTime;
	bool		isEnterScene;

    List<object>    _DeletedSongAndStoryList = new List<object>();

	void Awake(){
		PrefabName = "StoryItemPrefab";
		base.Awake();
		list.maxPerLine = ShowBanner ? 3 : 4;
		PostJson = Json.Serialize(new Dictionary<string, string> {{"ColumnName", "StoryListID"},{"MemberID", PlayerPropertiy.UserId}});
		// Clearing this here means the list saved in RefreshItem holds only IDs added since this
		// Awake.
		PlayerPrefs.SetString("YW.StoryList", string.Empty );
		firstTime = true;
		isEnterScene = true;
	}

	public override void fnCallBack(CWebServiceResult result){
		if( result == null || result.IsError ||
            result.jsonValue.ToString() == string.Empty ||
            result.jsonValue.ToString() == "{}" ){
			return;
		}

		List<object> json_value_list = result.jsonValue.GetList();
		RefreshItem( json_value_list );
    }

    public void RefreshItem(List<object> json_value_list){
        RefreshItem( json_value_list, _DeletedSongAndStoryList );
    }

	public void RefreshItem( List<object> json_value_list, List<object> DeletedSongAndStoryList ){
        // Stored so the one-argument overload reuses the last deleted list it was given.
        _DeletedSongAndStoryList = DeletedSongAndStoryList;

		if(list == null){
			return;
		}
        // In level-earth mode with a focus other than story, the method returns before building
        // anything and before ItemCallBackComplete.
        if( LevelEarthSetting.FocusMediaButton != EItemType.story
            && UIPlayLearnVersion.IsLevelEarth() ) {
            return;        
        }
		if(firstTime)
		{
			SetFunctionBtn();
			firstTime = false;
		}
        // Counter starts at 2, after the two buttons from SetFunctionBtn.
        int Counter = 2;

        // With no stories the play button is shown at half alpha.
        if( json_value_list == null || json_value_list.Count == 0 )
        {
            ItemCallBackComplete();
            SetPlayBtnAlpha(0.5f);
            list.Reposition();
            return;
        }
        SetPlayBtnAlpha(1);
        var storyListString = new CJsonValue( PlayerPrefs.GetString("YW.StoryList") );
        var storyList = storyListString.GetList();

        // Reverse changes the caller's list in place, so passing the same list twice flips its
        // order back.
        json_value_list.Reverse();
        NewBuyStoryItemList.Clear();
		foreach( Dictionary<string, object> data in json_value_list ){
            if( ItemPrefab ){
                string ItemID = data["ItemID"].ToString();
                string URL = data["URL"].ToString();
                // Every entry is registered with MovieManager, including entries skipped below as
                // already present.
                MovieManager.SetSingleStory( ItemID, URL );

		        if( IsInChildren( ItemID )) {
					continue;
				}
			
				GameObject go = Instantiate( ItemPrefab ) as GameObject;
				
				if(go == null){
                    continue;
				}
				Game.CreateLobbyItem.CreateMovieItem(data, list.gameObject,go,gameObject, Counter, DeletedSongAndStoryList.Contains(ItemID));
				 //加入影片itemicon
				UILobbyMenuItemIcon menuIcon = go.AddComponent<UILobbyMenuItemIcon>();
				menuIcon.IconName = data["Image"].ToString();
                if( !MediaUtility.IsFileExist( URL ) ) {
                    menuIcon.Alpha = 0.5f;
                }
                //ATT#5163 加入圖片自动加载
                UIMediaLoader mediaLoader = go.AddComponent<UIMediaLoader>();            
                mediaLoader.PartialUrl = URL;
                mediaLoader.ItemId = ItemID;

				Counter ++;
                storyList.Add( ItemID );

                // New purchases are moved to sibling index 2, right after the two buttons, and
                // tracked in NewBuyStoryItemList.
                if( NewBuyStoryList.Contains( ItemID )) {
                    go.transform.SetSiblingIndex(2);
                    NewBuyStoryItemList.Add( go );
                }
            }
        }

        string storyListJson = Json.Serialize( storyList );
        PlayerPrefs.SetString("YW.StoryList", storyListJson);

        // All children are counted, the buttons included. With 4 per line and 10 children: 10 > 8,
        // 10 % 4 > 0 gives 0, plus 10 / 4 gives 2, so the height is 285 + 406 = 691. With 8
        // children or fewer it is unchanged.
        CaculateBackgroundScale( list.transform.childCount );
        list.Reposition();
		ItemCallBackComplete();
	}
	void PlayAll(){
        MovieManager.PlayAll("story");
	}

    void CaculateBackgroundScale(int ItemCount)
    {
        if (ItemCount > list.maxPerLine * 2)
        {
            int multiple = (ItemCount % list.maxPerLine > 0) ? 0 : -1;
            multiple += (ItemCount / list.maxPerLine);
            var bground = gameObject.transform.FindChild("Background");
            bground.localScale = new Vector3(bground.localScale.x,
                285 + 203 * multiple);
        }
    }

	/// <summary>
	/// PlayAll targets this object; Add sends OnStoryAddButtonClicked to Lobby. A prefab that fails
	/// to load is skipped.
	/// </summary>
	void SetFunctionBtn(){
		GameObject btn = Resources.Load("AssetBundle/UIContentItem/StoryPlayAllBtnPrefab") as GameObject;
		if(btn)
		{
			GameObject go = Instantiate(btn) as GameObject;
			if(go)
			{
				go.name = "0_PlayAll";
				go.transform.parent=list.transform;
				go.transform.localScale=Vector3.one;
				go.transform.localPosition=Vector3.zero;
				UIButtonMessage btnMessage = go.GetComponent< UIButtonMessage >() ;
				btnMessage.target = gameObject;
				btnMessage.functionName = "PlayAll";
			}
		}
		GameObject btn2 = Resources.Load("AssetBundle/UIContentItem/StoryAddBtnPrefab") as GameObject;
		if(btn2)
		{
			GameObject go = Instantiate(btn2) as GameObject;
			if(go)
			{
				go.name = "1_Add";
				go.transform.parent=list.transform;
				go.transform.localScale=Vector3.one;
				go.transform.localPosition=Vector3.zero;
				UIButtonMessage btnMessage = go.GetComponent< UIButtonMessage >() ;
				btnMessage.target = Lobby.gameObject;
				btnMessage.functionName = "OnStoryAddButtonClicked";
			}
		}
		
    }
}
