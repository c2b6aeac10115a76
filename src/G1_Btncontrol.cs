/*
 * Turns pointer-button releases into game actions by raycasting from the pointer's world position
 * along +Z. A hit on an answer board is mapped to a slot from its x position and passed to
 * G1_MainGame.Anstest. Named buttons replay the question sounds, or leave the game: straight to
 * the lobby, or, in fast-login mode, through a message box whose back button chooses the next
 * scene.
 */
using UnityEngine;

public class G1_Btncontrol : MonoBehaviour 
{

	public G1_soundcontrol soundcon;
	private Ray ray;
	private Camera g_camera;
	RaycastHit hit = new RaycastHit();
	private Vector3 mousepos;
	private Vector3 cameramousepos;
	// Use this for initialization
	void Start () 
	{
		g_camera=Camera.main;
	}
	// Update is called once per frame
	void Update () 
	{
		mousepos=Input.mousePosition;
		cameramousepos=g_camera.ScreenToWorldPoint(new Vector3(mousepos.x, mousepos.y , -100));//-100 distance to camera
		if(Input.GetButtonUp("Fire1"))
		{
			ray = new Ray(cameramousepos, Vector3.forward);			//方向:往前
			if(Physics.Raycast(ray.origin, ray.direction, out hit,2000))		//以ray為起點對"z軸"發出射線,發射距離2000
			{//如果發射出去的射線有碰到物體,將位置透過out放到hit裡
				if(hit.collider.tag=="ans")
				{
					Debug.Log(hit.collider.name);
					int monkeyid=findmonkeyid(hit.collider.transform.position.x);
					G1_ansboard answer=hit.collider.gameObject.GetComponent<G1_ansboard>();
					gameObject.GetComponent<G1_MainGame>().Anstest(answer.rightorwrong,monkeyid,hit.collider.gameObject,hit.collider.transform.position.x);
				}
				
				
				
				if(hit.collider.name=="soundboard")
				{
					soundcon.playques();
				}
				if(hit.collider.name=="soundred")
				{
					soundcon.playquestip();
				}
				if(hit.collider.name=="btnback")
				{
					//轉到其他頁面
					if (QuizSaveData.IsFastLogin == 1) {
						calloutpretestbox ();
					} else {
						Teleportation.Goto("Lobby");
					}

				}
			}
		}
	}

	/// <summary>
	/// Splits x into 200-unit bands: below -300 is 0, -300 to -100 is 1, below 100 is 2, below 300
	/// is 3, else 4. For example, x = 150 gives 3.
	/// </summary>
	private int findmonkeyid(float x)
	{
		if(x<-300)
			return 0;
		else if(x<-100)
			return 1;
		else if(x<100)
			return 2;
		else if(x<300)
			return 3;
		else 
			return 4;
	}

	public void lalatest()
	{
	}

	private void calloutpretestbox()
	{
		UIMessageBox messageBox;
		// The product check picks both the box prefab and the text prefab. The button label and
		// body text come from CommonData.UIContent entries 800001 and 800002.
		if (ProductName.IsMeltaTo())
			messageBox = UIAlert.AddUIMessageBox("WWW/UIMessageBox");
		else
			messageBox = UIAlert.AddUIMessageBox("WWW/UILargeMessageBox");

		UIMessageBoxButton backButton = messageBox.AddButton<UIMessageBoxButton>();
		backButton.ResourcePath = "WWW/UIMessageBoxButton";
		backButton.Text = CommonData.UIContent(800001);
		backButton.OnClick += OnBackClick;

		UIMessageBoxTextContent textContent = messageBox.AddContent<UIMessageBoxTextContent>();
		if (ProductName.IsMeltaTo())
			textContent.ResourcePath = "WWW/UIMessageBoxTextContent";
		else
			textContent.ResourcePath = "WWW/UIMessageBoxTextLeftContent";
		textContent.Text = CommonData.UIContent(800002);

		messageBox.Show();
	}

	private void OnBackClick()
	{
		// Only when FastGameTemp is 1 is the pretest marked as skipped in QuizSaveData before
		// going to the report scene.
		if (WebViewLobbyGameNotify.FastGameTemp == 1) {
			QuizSaveData.flowControl = QuizFlowControl.SkipExperiencePretest;
			Teleportation.Goto("ExperiencePretestReport");
		} else {
			Teleportation.Goto("Lobby");
		}
	}
}
