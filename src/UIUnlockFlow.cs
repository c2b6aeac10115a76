/*
 * Runs the unlock flow for the focused level. A trial user on their current level is handed to a
 * new UIInTrialUnlockFlow. Otherwise a cached price opens the confirm box directly; without one,
 * the server is asked and either the fetched price is cached and shown or an already-unlocked
 * notice appears. The box offers coin and star-point purchases: trial users get a register prompt,
 * others get a buy request that shows success or the server's error. Registration or a successful
 * purchase reloads knowledge data and returns the status machine to its earlier status.
 */
using UnityEngine;
using LitJson;
using CasualLib;

public class UIUnlockFlow : GameBehaviour {
	public UIUnlockFlow() : base() {}
	
	public void Execute(){
		UIFlow();
	}
	
	void UIFlow(){
		// IsInTrial is compared as the string "1"; the trial branch applies only when the focused
		// level is the player's current level.
		if(LevelEarthSetting.FocusLevel == PlayerProgress.Level() && PlayerPropertiy.IsInTrial == "1"){
			var flowGameObject = new GameObject("UIInTrialUnlockFlow");
			var flow = flowGameObject.AddComponent<UIInTrialUnlockFlow>();
			
			flow.Execute();
		}
		else{
			var price = PlayerProgress.UnlockLevelPrice(LevelEarthSetting.FocusLevel);

			if(!string.IsNullOrEmpty(price)){
				ShowConfirmUI(price);
			}
			else{
				QueryUnlockLevelPrice();
			}
		}
	}
	
	void QueryUnlockLevelPrice(){
		var loader = WwwTextLoader.LevelPriceLoader();
		
		loader.OnLoadedFinish += (json) => {
			Logger.d(json);

			var jd = JsonMapper.ToObject(json);
			
			var valid = (bool)jd["valid"];
			// When valid is false, nothing is shown.
			if(valid){
				var data = jd["data"];
				var result = data["Result"].ToString();
				// Result "1" means a price came back. It is cached as JSON text through ToJson, so
				// cached and fresh prices take the same path into ShowConfirmUI. Any other result
				// is treated as already unlocked.
				if(result == "1"){
					var price = data["Price"].ToJson();
					
					PlayerProgress.SetUnlockLevelPrice(LevelEarthSetting.FocusLevel, price);
					
					ShowConfirmUI(price);
				}
				else{
					ShowAlreadyUnlockUI();
				}
			}
		};
		
		loader.Ready();
	}
	
	void ShowConfirmUI(string price){
		var ui = UIAlert.AddUIMessageBox("WWW/UILevelEarthUnlockMessageBox") as UILevelEarthUnlockMessageBox;
		
		// The coin and star-point handlers differ only in the buy type they post.
		ui.OnCoin += () => { 
			if(PlayerPropertiy.IsInTrial == "1"){
				var messageBox = UIAlert.AddUIMessageBox("WWW/UIInTrialMessageBox") as UIInTrialMessageBox;
				
				// After registering, RegisterStatus holds until the reloaded knowledge is stored,
				// then Back returns to the earlier status.
				messageBox.OnRegisterSuccess += () => {
					GameStatusMachine.Change<RegisterStatus>();
					var knowledgeLoader = WwwTextLoader.KnowledgeLoader();
					knowledgeLoader.SetLoadingSpinner(new WwwLoadingSpinner());
					
					knowledgeLoader.OnLoadedFinish += delegate(string result) {
						Logger.d(result);
						PlayerProgress.SetKnowledge(result);
						
						GameStatusMachine.Back();
					};
					
					knowledgeLoader.Ready();
				};
				
				messageBox.Show();
			}
			else{
				BuyFlow("Ucoin");
			}
		};
		
		ui.OnStarPoint += () => { 
			if(PlayerPropertiy.IsInTrial == "1"){
				var messageBox = UIAlert.AddUIMessageBox("WWW/UIInTrialMessageBox") as UIInTrialMessageBox;
				
				messageBox.OnRegisterSuccess += () => {
					GameStatusMachine.Change<RegisterStatus>();
					var knowledgeLoader = WwwTextLoader.KnowledgeLoader();
					knowledgeLoader.SetLoadingSpinner(new WwwLoadingSpinner());
					
					knowledgeLoader.OnLoadedFinish += delegate(string result) {
						Logger.d(result);
						PlayerProgress.SetKnowledge(result);
						
						GameStatusMachine.Back();
					};
					
					knowledgeLoader.Ready();
				};
				
				messageBox.Show();
			}
			else{
				BuyFlow("StarPoint");
			}
		};
		
		// The price string is parsed once, and every UILevelEarthUnlockBuyTip under the box fills
		// itself from the same data.
		var jd = JsonMapper.ToObject(price);
		var contents = ui.GetComponentsInChildren<UILevelEarthUnlockBuyTip>();
		foreach(var content in contents){
			content.Set(jd);
		}
		
		ui.Show();
	}
	
	void BuyFlow(string buyType){
		var loader = WwwTextLoader.BuyLevelLoader();
		loader.Setup.Post.Add("buyType", buyType);
		
		loader.OnLoadedFinish += (json) => {
			Logger.d(json);
			
			var jd = JsonMapper.ToObject(json);
			
			var valid = (bool)jd["valid"];
			if(valid){
				var data = jd["data"];
				var result = data["Result"].ToString();
				// Only Result "1" counts as a purchase; otherwise the server's ErrMessage is
				// shown. As with the price query, an invalid response shows nothing.
				if(result == "1"){
					ShowBuySuccessUI();
				}
				else{
					var er = data["ErrMessage"].ToString();
					ShowBuyErrorUI(er);
				}
			}
		};
		
		loader.Ready();
	}
	
	void ShowBuySuccessUI(){
		// BuyStatus holds until the box is closed and the reloaded knowledge has been stored.
		GameStatusMachine.Change<BuyStatus>();
		var messageBox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
		var messageContent = messageBox.AddContent<UIMessageBoxTextContent>();
		messageContent.ResourcePath = "WWW/UIMessageBoxTextContent";
		messageContent.Text = "购买成功";
		
		messageBox.OnCloseClick += () => {
			var knowledgeLoader = WwwTextLoader.KnowledgeLoader();
			knowledgeLoader.SetLoadingSpinner(new WwwLoadingSpinner());
			
			knowledgeLoader.OnLoadedFinish += delegate(string result) {
				Logger.d(result);
				PlayerProgress.SetKnowledge(result);
				
				GameStatusMachine.Back();
			};
			
			knowledgeLoader.Ready();
		};
		
		messageBox.Show();
	}
	
	void ShowBuyErrorUI(string message){
		var messageBox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
		var messageContent = messageBox.AddContent<UIMessageBoxTextContent>();
		messageContent.ResourcePath = "WWW/UIMessageBoxTextContent";
		messageContent.Text = message;
		
		messageBox.Show();
	}
	
	void ShowAlreadyUnlockUI(){
		var messageBox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
		var messageContent = messageBox.AddContent<UIMessageBoxTextContent>();
		messageContent.ResourcePath = "WWW/UIMessageBoxTextContent";
		messageContent.Text = "此等级用户已解锁";
		
		messageBox.Show();
	}
}
