/*
 * Opens a two-button pause menu on Escape, driven by arrow keys and Enter or by taps. Pausing sets
 * Time.timeScale to 0 and scales fixedDeltaTime with it; both exits restore 1 and 0.02. buttonNum
 * marks the highlighted button: 1 is return-to-start (myButton[0]) and 2 is resume (myButton[1]).
 * RodamMath reads boolPause to ignore arrow keys while the menu is open.
 */
using UnityEngine;
using System.Collections;

public class PauseTime : MonoBehaviour {
	public UIPanel myPausePanel;
	public static PauseTime instance;
	/// <summary>
	/// 0 until the first pause, when it becomes 1.
	/// </summary>
	private int buttonNum = 0;
	public bool boolPause = false;
	public GameObject[] myButton = new GameObject[2];
	void Start () {
		instance = this;
	}

	void Update () {
		// Escape is ignored once RodamMath has ended the game. Holding the key re-applies the
		// pause every frame.
		if(!RodamMath.instance.boolGameEnd){
			if(Input.GetKey(KeyCode.Escape)){
				myPausePanel.gameObject.SetActive(true);
				buttonNum = 1;
				Time.timeScale = 0f;
				// With timeScale 0 this makes fixedDeltaTime 0 too, so physics steps stop along
				// with scaled time.
				Time.fixedDeltaTime = 0.02F * Time.timeScale;
				boolPause = true;
			}
		}
		if(boolPause){
			if(buttonNum == 1)
			{

				if (Input.anyKey) {
					// Accepts Return, keypad Enter, or a typed newline as the first character of
					// inputString.
					if (Input.GetKey (KeyCode.Return) || Input.GetKey (KeyCode.KeypadEnter) || Input.inputString.Length > 0 && Input.inputString.ToCharArray () [0] == '\n') {
						OnClickLoadlevel();
					}
				}
				// Highlights the chosen button at 1.1 scale and returns the other to 1. This runs
				// every frame while the menu is open.
				OnClickEnd(myButton[0]);
				OnClickEndRecovery(myButton[1]);
				if(Input.GetKey(KeyCode.RightArrow)){
					buttonNum = 2;
					
				}
			}
			else if(buttonNum == 2)
			{
				if (Input.anyKey) {
					if (Input.GetKey (KeyCode.Return) || Input.GetKey (KeyCode.KeypadEnter) || Input.inputString.Length > 0 && Input.inputString.ToCharArray () [0] == '\n') {
						OnClickAgainPlay();
					}
				}
				OnClickEnd(myButton[1]);
				OnClickEndRecovery(myButton[0]);
				if(Input.GetKey(KeyCode.LeftArrow)){
					buttonNum = 1;
					
				}
			}
		}
		
	}
	public void OnClickEnd(GameObject obj)
	{
		Vector3 tep = new Vector3(1.1f, 1.1f, 1.1f);
		// The loop body runs once, for i = 1. The curve eases from 0 to 1 over the 0.1 s tween.
		for(int i = 1; i < 2; i ++){
			TweenScale.Begin(obj, 0.1f, tep).animationCurve = new AnimationCurve(new Keyframe(0,0,0,1),new Keyframe(1,1,1,0)); 
		}
	}
	/// <summary>
	/// Tap handler that maps the two menu sprites to the same actions as Enter.
	/// </summary>
	public void OnClickEndPhone(GameObject obj)
	{
		if(obj.name == "Sprite_back")
		{
			OnClickLoadlevel();
		}
		if(obj.name == "Sprite_moretime")
		{
			OnClickAgainPlay();
		}
	}
	
	public void OnClickEndRecovery(GameObject obj)
	{
		Vector3 tep = new Vector3(1f, 1f, 1f);
		for(int i = 1; i < 2; i ++){
			TweenScale.Begin(obj, 0.1f, tep).animationCurve = new AnimationCurve(new Keyframe(0,0,0,1),new Keyframe(1,1,1,0)); 
		}
	}
	/// <summary>
	/// Started after resume, when timeScale is already 1, so it waits one second and sets the same
	/// values again.
	/// </summary>
	IEnumerator PauseEnd()
	{
		yield return new WaitForSeconds(1f);
		Debug.Log("yunxing");
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02F * Time.timeScale;
	}
	public void OnClickAgainPlay()
	{
		myPausePanel.gameObject.SetActive(false);
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02F * Time.timeScale;
		boolPause = false;
		StartCoroutine(PauseEnd());
	}
	public void OnClickLoadlevel()
	{
	
		Application.LoadLevel("StartScene");
		// timeScale is global and persists across scene loads, so it must be restored or
		// StartScene would stay frozen.
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02F * Time.timeScale;
		boolPause = false;
	}
	
}
