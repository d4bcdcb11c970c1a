/*
 * Checks once for a newer game version and, when the server reports one, shows an upgrade panel
 * that keys or clicks can answer. Start launches CheckUp, which fetches JSON and, when result is
 * "1", stores upgrade_url, shows the panel with the server's message and sets boolGameUp. It also
 * clears the static boolDisplay so that a later Start skips the check. While boolGameUp is set and
 * no exit prompt is open, Update lets the arrows switch between open-URL (1) and dismiss (2),
 * enlarges the selected button, and acts on Enter.
 */
using UnityEngine;
using System.Collections;
using LitJson;
/// <summary>
/// Game up.
/// </summary>
public class GameUp : MonoBehaviour
{
	public static bool boolDisplay=true;//Used to check upgrade the use of
	public UIPanel  upPanel;//update panel
	public UILabel upLabel;//update message
	public bool boolGameUp;

	public static GameUp instance;
	public string upgrade_url="null";
	private int buttonNum = 1;
	public GameObject[] myButton=new GameObject[2];
	public UISprite[] mySprite=new UISprite[2];

	void Start () {
			StartCoroutine(CheckUp());

		instance = this;
	}
	void Update () {
		
				
		// Reads BoolExitGame.instance, so that script's Start must already have run; the exit
		// prompt blocks this panel's keys.
		if (boolGameUp&&!BoolExitGame.instance.boolExit) {
			
			if (buttonNum == 1) {
				
				if (Input.anyKey) {
					if (Input.GetKeyDown (KeyCode.Return) ||
						Input.GetKeyDown (KeyCode.KeypadEnter) ||
						Input.inputString.Length > 0 && Input.inputString.ToCharArray ()[0] == "\n" [0]
						) {
						Application.OpenURL(upgrade_url);
						Debug.Log("upgrade_url:"+upgrade_url);
						upPanel.gameObject.SetActive(false);
									StartCoroutine(StartScene());

					}
					
				}
				// GetKeyDown is used here, so each press moves the choice only once.
				if (Input.GetKeyDown(KeyCode.RightArrow))     
				{
					buttonNum = 2;
				}   
				OnClick(myButton[0]);
				OnClickRecovery(myButton[1]);

			} else if (buttonNum == 2) {
				if (Input.anyKey) {
					if (Input.GetKeyDown (KeyCode.Return) ||
						Input.GetKeyDown (KeyCode.KeypadEnter) ||
						Input.inputString.Length > 0 && Input.inputString.ToCharArray ()[0] == "\n" [0]
						) {
						upPanel.gameObject.SetActive(false);
						StartCoroutine(StartScene());
					}
					
				}
				if (Input.GetKeyDown(KeyCode.LeftArrow))     
				{
					buttonNum = 1;
				}   
				OnClick(myButton[1]);
				OnClickRecovery(myButton[0]);

			}

			
		}
	}

	/// <summary>
	/// boolGameUp stays true for one second after the panel closes, and only then does Update stop
	/// reading keys for it.
	/// </summary>
	IEnumerator StartScene()
	{
		yield return new WaitForSeconds(1.0f);
		boolGameUp=false;
	}
	IEnumerator CheckUp()
	{
		if (boolDisplay) {
			
						string url = "http://10.0.0.100/tvgame/get_game_version.php?version_no=1&game_name=com.bradenex.paiwenzi";
						WWW getData = new WWW (url);
						yield return getData;
			
						// On a network error the message is only logged and boolDisplay stays
						// true, so a later Start checks again.
						if (getData.error != null) {
								Debug.Log (getData.error);
						} else {
								JsonData jd = JsonMapper.ToObject (getData.text);
								string result = jd ["result"].ToString ();
								string message = jd ["message"].ToString ();
								// Values are compared as text, so result must read exactly "1" for
								// the panel to appear.
								if (result == "1") {
										upgrade_url = jd ["upgrade_url"].ToString ();
										upPanel.gameObject.SetActive (true);
										boolGameUp = true;
										boolDisplay = false;
										upLabel.text = message;
								} 
						}
				}
	}
	/// <summary>
	/// Clicks are matched by sprite name; any other name still schedules StartScene, clearing
	/// boolGameUp without hiding the panel.
	/// </summary>
	public void UpBack(GameObject obj)
	{
		if(obj.name=="Sprite_OK"){
			Application.OpenURL(upgrade_url);
			Debug.Log("upgrade_url:"+upgrade_url);
			upPanel.gameObject.SetActive(false);

		}else if(obj.name=="Sprite_Cancel"){
			upPanel.gameObject.SetActive(false);
		}
		StartCoroutine(StartScene());
	}
	
	public void OnClick(GameObject obj)
	{
		
		Vector3 s=new Vector3 (1.1f,1.1f,1.1f);
		// Runs once, starting a 0.1-second tween to 110% that marks the selected button.
		for (int i=1; i<2;i++) {
			TweenScale tween=TweenScale.Begin(obj,0.1f,s);
			//AnimationCurve动画曲线
			tween.animationCurve=new AnimationCurve(new Keyframe(0,0,0,1),new Keyframe(1,1,1,0));
		}
		
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Recover scaling size
	/// </summary>
	/// <param name="obj">Object.</param>
	public void OnClickRecovery(GameObject obj)
	{
		Vector3 s=new Vector3 (1f,1f,1f);
		for (int i=1; i<2;i++) {
			TweenScale tween=TweenScale.Begin(obj,0.1f,s);
			//AnimationCurve动画曲线
			tween.animationCurve=new AnimationCurve(new Keyframe(0,0,0,1),new Keyframe(1,1,1,0));
		}
	}
}
