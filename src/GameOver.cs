/*
 * Runs the end-of-game menu once RodamMath reports the game has ended, taking either keys or
 * clicks. Update keeps a two-way choice in buttonNum: Right arrow selects restart, Left arrow
 * selects return-to-menu, and Enter carries out the current choice, while the selected pair of
 * button sprites is enlarged and the other pair restored. OnClickAgainPlay resets shared state in
 * OnTriggerScript, TimeCountTime and RodamMath and reopens the countdown panel. RecoveryGame
 * clears the end flag at once, then after three seconds asks RodamMath for new numbers and a new
 * calculation panel.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Game over
/// </summary>
public class GameOver : MonoBehaviour {
	public static GameOver instance;
	public UIPanel  myLossPanel;//failure panel
	public UIPanel  mySuccessPanel;//success panel

	public UIPanel  CountTimePanel;//Countdown panel
	void Start () {
		instance = this;
	}
	
	void Update () {
		// Nothing below runs until RodamMath sets its end flag, and buttonNum keeps its last value
		// from one game to the next.
		if (RodamMath.instance.boolGameEnd) {
			
			if (buttonNum == 1) {
				
				if (Input.anyKey) {
					// Enter counts as Return, keypad Enter, or a newline as the first typed
					// character, and it is only checked while some key is down.
					if (Input.GetKeyDown (KeyCode.Return) ||
						Input.GetKeyDown (KeyCode.KeypadEnter) ||
						Input.inputString.Length > 0 && Input.inputString.ToCharArray ()[0] == "\n" [0]
						) {
						OnClickLoadlevel ();
					}
					
				}
				// Choice 1 enlarges buttons 0 and 2 and restores 1 and 3, so the array holds two
				// pairs; the tweens restart on every frame this branch runs.
				OnClickEnd(myButton [0]);
				OnClickEndRecovery (myButton [1]);
				OnClickEnd(myButton [2]);
				OnClickEndRecovery (myButton [3]);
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
						
						OnClickAgainPlay ();
					}
					
				}
				OnClickEnd(myButton [1]);
				OnClickEndRecovery (myButton [0]);
				
				OnClickEnd(myButton [3]);
				OnClickEndRecovery (myButton [2]);
				
				if (Input.GetKey(KeyCode.LeftArrow))     
				{
					buttonNum = 1;
				}   
				
			}
			
		}
	}
	/// <summary>
	/// The button sprite.
	/// </summary>
	public GameObject[] myButton=new GameObject[4];

	/// <summary>
	/// 1 returns to the menu and 2 restarts; any other value leaves Update doing nothing.
	/// </summary>
	public int buttonNum=1;

	/// <summary>
	/// 
	/// Click the button event
	/// </summary>
	/// <param name="obj">Object.</param>
public void OnClickEnd(GameObject obj)
	{
		Vector3 s=new Vector3 (1.1f,1.1f,1.1f);
		// The loop body runs exactly once (i = 1 only), starting a 0.1-second tween to 110% scale.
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
		if (obj.name=="Sprite_GO"||obj.name=="Sprite_Go") {

			OnClickAgainPlay ();
		}
		if (obj.name=="Sprite_Back"||obj.name=="Sprite_Back") {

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
	/// Game restart
	/// </summary>
	public void OnClickAgainPlay()
	{
		
		myLossPanel.gameObject.SetActive (false);
		mySuccessPanel.gameObject.SetActive (false);
		// Restart sets life to 100 and the countdown to 3, sets score, checkpointIndex and
		// fiveIndex to 0, and sets boolGameAgain true for RodamMath to read.
		OnTriggerScript.instance.lifeNum = 100;
		StartCoroutine (RecoveryGame());
		CountTimePanel.gameObject.SetActive (true);
		TimeCountTime.instance.myNum = 3;
		TimeCountTime.instance.boolCountDownEnd = false;
		RodamMath.instance.myAllScore = 0;
		RodamMath.instance.boolGameAgain = true;
		RodamMath.instance.checkpointIndex=0;

		RodamMath.instance.fiveIndex=0;
	}
	/// <summary>
	/// 
	/// return menu
	/// </summary>
	public void OnClickLoadlevel()
	{
		// Loads the scene named StartScene, which must be in the build's scene list.
		Application.LoadLevel ("StartScene");
	}
	/// <summary>
	/// 回复游戏
	/// recovery game
	/// </summary>
	/// <returns>The game.</returns>
	IEnumerator RecoveryGame()
	{
		// The end flag is cleared before the wait, so Update stops handling menu keys at once; new
		// math work only begins after three seconds.
		RodamMath.instance.boolGameEnd=false;

		yield return new WaitForSeconds(3.0f);
		//得到计算数字
		RodamMath.instance.RadomMathPlus ();
		//添加计算panel
		RodamMath.instance.RadomMath ();
	}
}
