using UnityEngine;
using System.Collections;
/// <summary>
/// Keyboard exit dialog. While boolExit is set, Left and Right move focus between the two buttons
/// and Enter activates the focused one.
/// </summary>
public class BoolExitGame : MonoBehaviour {
	public  static BoolExitGame instance;
	public UIPanel  myExitPanel;//退出游戏panel
	public bool boolExit;
	void Start () {
		// instance is assigned in Start, so scripts that read BoolExitGame.instance before this
		// runs get null.
		instance=this;
	}

	void Update () {
		if(boolExit)
		{
				if (buttonNum==1) {
		
				if (Input.anyKey) {
					if (Input.GetKeyDown (KeyCode.Return) ||
						Input.GetKeyDown (KeyCode.KeypadEnter) ||
						Input.inputString.Length > 0 && Input.inputString.ToCharArray ()[0] == "\n" [0]
						) {
						OnClickLoadlevel ();
					}

				}
					// Both tweens restart every frame, keeping the focused button at 1.1 scale and
					// the other at 1.
					OnClickEnd(myButton [0]);
					OnClickEndRecovery (myButton [1]);

				if (Input.GetKey(KeyCode.RightArrow))     
				{
					buttonNum = 2;
				}   
			} else if (buttonNum == 2) {
				if (Input.anyKey) {
					if (Input.GetKeyDown (KeyCode.Return) ||
						Input.GetKeyDown (KeyCode.KeypadEnter) ||
						Input.inputString.Length > 0 && Input.inputString.ToCharArray ()[0] == "\n" [0]
						) {
						// Focus 2 hides the panel and resumes. Focus 1 quits.
						OnClickAgainPlay ();
					}

				}
					OnClickEnd(myButton [1]);
					OnClickEndRecovery (myButton [0]);

				if (Input.GetKey(KeyCode.LeftArrow))     
				{
					buttonNum = 1;
				}   

			}
		
		}
	}



	public GameObject[] myButton=new GameObject[2];

	int buttonNum=1;

	/// <summary>
	/// 
	/// Click the button event
	/// </summary>
	/// <param name="obj">Object.</param>
public void OnClickEnd(GameObject obj)
	{
		Vector3 s=new Vector3 (1.1f,1.1f,1.1f);
		// The loop body runs exactly once.
		for (int i=1; i<2;i++) {
			TweenScale tween=TweenScale.Begin(obj,0.1f,s);
			//AnimationCurve动画曲线
			tween.animationCurve=new AnimationCurve(new Keyframe(0,0,0,1),new Keyframe(1,1,1,0));
		}
	}
	/// <summary>
	/// Handle a click on a button sprite by its name
	/// </summary>
	/// <param name="obj">Object.</param>
public void OnClickEndPhone(GameObject obj)
	{
		if (obj.name=="Sprite_yes") {

			OnClickAgainPlay ();
		}
		if (obj.name=="Sprite_no") {

			OnClickLoadlevel ();
		}
	}


	/// <summary>
	/// Recover scaling size
	/// </summary>
	/// <param name="obj">Object.</param>
	public void OnClickEndRecovery(GameObject obj)
	{
		Vector3 s=new Vector3 (1f,1f,1f);
		for (int i=1; i<2;i++) {
			TweenScale tween=TweenScale.Begin(obj,0.1f,s);
			//AnimationCurve动画曲线
			tween.animationCurve=new AnimationCurve(new Keyframe(0,0,0,1),new Keyframe(1,1,1,0));
		}
	}
	/// <summary>
	/// 
	/// Again play the game
	/// </summary>
	public void OnClickAgainPlay()
	{
		myExitPanel.gameObject.SetActive (false);
		// boolExit stays true for one more second, so Update keeps reading keys until GameStart
		// clears it.
		StartCoroutine (GameStart());
	}
	/// <summary>
	/// Quit the application
	/// </summary>
	public void OnClickLoadlevel()
	{
		Application.Quit ();
	}
	/// <summary>
	/// Clears the exit flag after a short delay
	/// </summary>
	/// <returns>The start.</returns>
	IEnumerator GameStart()
	{
		
		yield return new WaitForSeconds(1.0f);

		boolExit=false;
	}
}
