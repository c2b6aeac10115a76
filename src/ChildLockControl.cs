/*
 * Parent gate dialog. Keypad buttons build up to four digits, which are first compared with the
 * stored parent password. After three confirms in password mode it switches to a random arithmetic
 * question. A correct entry destroys the dialog object and, if both are set, sends FunctionName to
 * GameObjectSendName. OnClose fires when this component is destroyed.
 */
using UnityEngine;
using System;

public class ChildLockControl : MonoBehaviour {
	
	public UILabel Questext;
	public UILabel QuesIntent;		
	public UILabel SafeCode;
	public UILabel AnsInput;
	public UILabel Questextup;
	
	public GameObject[] allbtn;
	public GameObject ChildLockOB;
	/// <summary>
	/// Counts confirms in password mode, including correct ones.
	/// </summary>
	private int CountPressAns = 0;
	private string password = null;
	private string MathShowtxt = null;
	private string MathAns = null;
	
	public event Action OnClose;
	
	public GameObject GameObjectSendName;
    public string FunctionName = null;
	
	
	// Use this for initialization
	void Awake () {
		// Each button must be named Button_0 to Button_9, ButtonClean or ButtonConfirm for
		// OnButtonClick to act on it.
		for (int i = 0; i < allbtn.Length; i++)
		{
				UIEventListener.Get(allbtn[i]).onClick = new UIEventListener.VoidDelegate(OnButtonClick);
				UIEventListener.Get(allbtn[i]).onPress = new UIEventListener.BoolDelegate(OnBtnPress);
		}		
	}
	
	void Start () {
		// Falls back to "1111" when no password has been saved.
		password = PlayerPrefs.GetString("ParentPass", "1111");
		// The question is built now, though it is shown only after the third failed password.
		SetQuesIntent();
		Questext.gameObject.SetActive(false);
		QuesIntent.gameObject.SetActive(false);
		Questextup.gameObject.SetActive(true);
		SafeCode.gameObject.SetActive(true);
	}
	
	private void OnDestroy()
	{
		if (OnClose != null)
		{
			OnClose();
		}
	}
	
	public void CloseBoard()
	{
		Destroy(ChildLockOB);
	}
	public void OnButtonClick(GameObject button)
	{
		// Digits are added only while the entry is shorter than four characters; clear and confirm
		// below work at any length.
		if (AnsInput.text.Length < 4)
		{
			switch (button.name)
			{
			   case "Button_0":
				{
				   AnsInput.text = AnsInput.text + "0";
				   break;
				}
			   case "Button_1":
				{
					AnsInput.text = AnsInput.text + "1";
					break;
				}
				case "Button_2":
				{
					AnsInput.text = AnsInput.text + "2";
					break;
				}
				case "Button_3":
				{
					AnsInput.text = AnsInput.text + "3";
					break;
				}
			   case "Button_4":
				{
					AnsInput.text = AnsInput.text + "4";
					break;
				}
			   case "Button_5":
				{
					AnsInput.text = AnsInput.text + "5";
					break;
				}
			   case "Button_6":
				{
					AnsInput.text = AnsInput.text + "6";
					break;
				}
			   case "Button_7":
				{
					AnsInput.text = AnsInput.text + "7";
					break;
				}
			   case "Button_8":
				{
					AnsInput.text = AnsInput.text + "8";
					break;
				}
			   case "Button_9":
				{
					AnsInput.text = AnsInput.text + "9";
					break;
				}
			}
		}
		
		if (button.name == "ButtonClean")
		{
			// Drops the last character; an empty entry is left as it is.
			if (AnsInput.text.Length != 0 )
			{
		         string tmpstr = AnsInput.text.Substring(0, AnsInput.text.Length - 1);
		         AnsInput.text = tmpstr; 
			}
		}
		
		if (button.name == "ButtonConfirm")
		{
			CheckAns();
		}
	}
	
	public void OnBtnPress(GameObject button, bool isDown)
	{
		 if (isDown)
		 {
		  	// Every button needs a UIChildLockbtnSet, or this throws a NullReferenceException.
		  	button.GetComponent<UIChildLockbtnSet>().sprite.spriteName = "No_button_hit";
		 }
		 else
		 {
			button.GetComponent<UIChildLockbtnSet>().sprite.spriteName = "No_button_ori";
		 }
	}
	
	
	public void CheckAns()
	{
		// A visible Questextup means password mode; the question mode hides it.
		if (Questextup.gameObject.activeInHierarchy)
		{
			++CountPressAns;
			if (AnsInput.text == password)
			{
				// Destroy takes effect at the end of the frame, so the message below is still
				// sent.
				Destroy(ChildLockOB);
				if (GameObjectSendName == null || FunctionName == null)
				{
					return;
				}
				GameObjectSendName.SendMessage(FunctionName);
			}
			else
			{
				// The first two wrong passwords show a retry message and clear the entry. The
				// third switches to the question.
				if (CountPressAns < 3)
				{
					Questextup.text = "输入错误！\n请重新输入";
					
					SafeCode.gameObject.SetActive(false);
					AnsInput.text = string.Empty;
				}
				else
				{
					AnsInput.text = string.Empty;
					// Entered digits are shown in plain text from here on.
					AnsInput.password = false;
					Questextup.gameObject.SetActive(false);
					Questext.gameObject.SetActive(true);
					SafeCode.gameObject.SetActive(false);
					QuesIntent.gameObject.SetActive(true);
					QuesIntent.text = MathShowtxt;
				}
			}
		}
		else
		{
		  // Answers run from 2 (1+1×1) to 90 (9+9×9), so they always fit the four-digit limit.
		  if (AnsInput.text == MathAns)
		  {
			if (GameObjectSendName != null && FunctionName != null)
			{
				GameObjectSendName.SendMessage(FunctionName);
			}
		   	Destroy(ChildLockOB);
		  }
		  else
		  {
		   	// A wrong answer keeps the same question, and any number of tries is allowed.
		   	Questext.text = "答案错误！";
		   	AnsInput.text = string.Empty;
		  }
		}
	}
	
	/// <summary>
	/// Picks three numbers from 1 to 9, since Range's upper bound is excluded for ints. Division is
	/// used only when Ans2 is at least Ans3 and divides evenly, otherwise multiplication.
	/// Subtraction is used only when Ans1 exceeds that result, keeping the answer positive. For
	/// example, 2, 6, 3 gives 6÷3=2, and 2 is not above 2, so the question is 2＋6÷3 with answer 4.
	/// And 7, 2, 3 gives 2×3=6 with 7 above 6, so the question is 7－2×3 with answer 1.
	/// </summary>
	private void SetQuesIntent()
	{
		int Ans1 = UnityEngine.Random.Range(1,10);
		int Ans2 = UnityEngine.Random.Range(1,10);
		int Ans3 = UnityEngine.Random.Range(1,10);
		bool isAdd1 = true;
		bool isMul1 = true;
		
		if (Ans2 >= Ans3)
		{
			isMul1 = false;
			if( Ans2 % Ans3 == 0)
				isMul1 = false;
			else
				isMul1 = true;
		}
		else
		{
			isMul1 = true;
		}
		
		if (isMul1)
		{
		  if (Ans1 > Ans2 * Ans3)
		  {
		    isAdd1 = false;
		  }
		  else
		  {
		    isAdd1 = true;
		  }
		}
		else
		{
		  if (Ans1 > ((int)Ans2 / (int)Ans3))
		    isAdd1 = false;
		  else
		    isAdd1 = true;
		}
		
		// The four branches cover every flag combination, so a question is always set. The integer
		// division is exact here.
		if (!isAdd1 && !isMul1)
		{
			MathShowtxt = Ans1.ToString() + "－"+ Ans2.ToString()+"÷"+Ans3.ToString()+"＝？";
			MathAns = (Ans1 - ((int)Ans2/(int)Ans3)).ToString();
		}
		else if (isAdd1 && !isMul1)
		{
			MathShowtxt = Ans1.ToString() + "＋"+ Ans2.ToString()+"÷"+Ans3.ToString()+"＝？";
			MathAns = (Ans1 + ((int)Ans2/(int)Ans3)).ToString();
		}
		else if (!isAdd1 && isMul1)
		{
			MathShowtxt = Ans1.ToString() + "－"+ Ans2.ToString()+"×"+Ans3.ToString()+"＝？";
			MathAns = (Ans1 - (Ans2 * Ans3)).ToString();
		}
		else if (isAdd1 && isMul1)
		{
			MathShowtxt = Ans1.ToString() + "＋"+ Ans2.ToString()+"×"+Ans3.ToString()+"＝？";
			MathAns = (Ans1 + Ans2 * Ans3).ToString();
		}
	}


}
