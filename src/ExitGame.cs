/*
 * While the Escape key is held, shows the exit panel and sets BoolExitGame's exit flag every
 * frame.
 */
using UnityEngine;

/// <summary>
/// Exit game 
/// </summary>
public class ExitGame : MonoBehaviour {
	public UIPanel  myExitPanel;//退出游戏panel
	void Start () {
	}
	
	void Update () {
		//显示退出游戏panel
	
		if(Input.GetKey(KeyCode.Escape))
		{
			myExitPanel.gameObject.SetActive(true);
			BoolExitGame.instance.boolExit=true;
		}

	}


}
