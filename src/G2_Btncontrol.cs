/*
 * Handles clicks in the G2 game by casting a ray from the world point under the cursor on mouse
 * release and acting on what it hits. An answer board is disabled and passed to
 * G2_MainGame.Anstest. The sound board and red button play the question or its tip. The back
 * button either leaves the game or, for a fast login, shows a message box whose button leads to
 * the pretest report or the Lobby.
 */
using UnityEngine;

public class G2_Btncontrol : MonoBehaviour {
	
	public G2_soundcontrol soundcon;
	
	private Ray ray;
	
	private RaycastHit hit = new RaycastHit();
	
	private Vector3 mousepos;
	
	private Vector3 cameramousepos;

	private Camera g_camera;
	// Use this for initialization
	void Start () {
		g_camera = Camera.main;

	}
	
	// Update is called once per frame
	void Update () {
		
		mousepos = Input.mousePosition;
		// The ray starts at the world point under the cursor and runs along +z for up to 2000
		// units.
		cameramousepos = g_camera.ScreenToWorldPoint(new Vector3(mousepos.x,mousepos.y,-100f));
		if(Input.GetButtonUp("Fire1")){
			ray = new Ray(cameramousepos,Vector3.forward);
			
			
			if (Physics.Raycast(ray.origin, ray.direction, out hit,2000))
			{
				if(hit.collider.tag == "ans"){
					soundcon.playUIsound("SFX_Click");
					gameObject.GetComponent<G2_MainGame>().openmask();
					
					Debug.Log(hit.collider.name);
					G2_ansboard  temp = hit.collider.gameObject.GetComponent<G2_ansboard>();
										
					// Disabling the collider stops the same answer from being hit again.
					hit.collider.enabled = false; 
 
					gameObject.GetComponent<G2_MainGame>().Anstest(temp.rightorwrong,hit.collider.gameObject,hit.collider.transform.position.x);
				}
				if(hit.collider.name == "soundboard"){
					soundcon.playques();
				}
				
				if(hit.collider.name == "soundred"){

					soundcon.playquestip(); // 題目說明音檔那邊
				}
				
				if(hit.collider.name == "btnback"){
					
					if (QuizSaveData.IsFastLogin == 1)
					{
						calloutpretestbox();
					}
					else
                    G2_MainGame.Maingameobject.GetComponent<G2_MainGame>().leavegame();  // 返回
					
				}
				
			}	
		}
	}
	
	public static void calloutpretestbox()
    {
		UIMessageBox messageBox;

		if (ProductName.IsMeltaTo())
		{
			messageBox = UIAlert.AddUIMessageBox ("WWW/UIMessageBox");
		}
		else
		{
			messageBox = UIAlert.AddUIMessageBox("WWW/UILargeMessageBox");
		}
        UIMessageBoxButton messageBoxButton = messageBox.AddButton<UIMessageBoxButton>();

        messageBoxButton.ResourcePath = "WWW/UIMessageBoxButton";
        messageBoxButton.Text = CommonData.UIContent(800001);
        messageBoxButton.OnClick += OnBackClick;

        UIMessageBoxTextContent textContent = messageBox.AddContent<UIMessageBoxTextContent>();

		if (ProductName.IsMeltaTo())
		{
			textContent.ResourcePath = "WWW/UIMessageBoxTextContent";
		}
		else
		{
			textContent.ResourcePath = "WWW/UIMessageBoxTextLeftContent";
		}
        textContent.Text = CommonData.UIContent(800002);
    
        messageBox.Show();
	}
	static void OnBackClick()
    {
        // FastGameTemp 1 sets the flow to skip the experience pretest and opens its report scene;
        // any other value returns to the Lobby.
        if (WebViewLobbyGameNotify.FastGameTemp == 1)
        {
			QuizSaveData.flowControl = QuizFlowControl.SkipExperiencePretest;
            Teleportation.Goto("ExperiencePretestReport");
        }
        else
        {
			
            Teleportation.Goto("Lobby");
        }
    }
}
