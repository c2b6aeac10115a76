/*
 * Click handlers for classroom menu items. The base class caches the parent UIClassroomMenu, drops
 * a click if the menu's IsClicked flag is set, and otherwise sets the flag and runs the subclass
 * body. Both subclasses clear the item's new tag. One teleports to the ID taken from its object
 * name; the other stores its GameID label as the exam ID and requests the quiz.
 */
using UnityEngine;

abstract public class UILobbyClassroomMenuItemClickHandlerBase : UILobbyMenuItemClickHandler {
	UIClassroomMenu menuCache;
	
	protected UIClassroomMenu menu{
		get{
			if(menuCache == null){
				menuCache = GetComponentInParent<UIClassroomMenu>();
			}
			return menuCache;
		}
	}
	
	public override void OnItemClick(){
		if(menu.IsClicked){
			return;
		}
		
		menu.IsClicked = true;
		
		OnItemClickBody();
	}
	
	protected abstract void OnItemClickBody();
}

public class UILobbyClassroomMenuItemClickHandler : UILobbyClassroomMenuItemClickHandlerBase {
	public UILobbyClassroomMenuItemClickHandler() : base() {}
	
	protected override void OnItemClickBody(){
		uiNewTag.OnNewItemClick();
		// A name like 5_ABC yields ABC; without an underscore, the whole name is used.
		string current_mediaID = name.Substring(name.IndexOf("_") + 1);
		Teleportation.Goto(current_mediaID);
	}
}

public class UILobbyClassroomMenuItemPreTestClickHandler : UILobbyClassroomMenuItemClickHandlerBase {
	public UILobbyClassroomMenuItemPreTestClickHandler() : base() {}
		
	string examId {
		get{
			return transform.FindChild("GameID").gameObject.GetComponent<UILabel>().text;
		}	
	}

    protected override void  OnItemClickBody()
    {
        uiNewTag.OnNewItemClick();
		
		QuizSaveData.ExamID = examId;
	
		GetComponentInParent<QuizManager>().getquiz();
    }
}
