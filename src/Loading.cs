using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public GameObject[] obj = new GameObject[7];
	private int Times = -1;
	public string sceneName = "GuangGao";
	public static Loading instance;
	
	
	IEnumerator Start () {
		StartCoroutine(TimeSet());
		instance = this;
		yield return new WaitForSeconds(7.0f);
		Application.LoadLevel(sceneName);
	}
	
	void Update () {
	
	}
	/// <summary>
	/// Every 0.6 s one more piece is shown and released. Times rises before use from -1 and stops
	/// at 6, so obj[0] to obj[6] are each used in turn.
	/// </summary>
	IEnumerator TimeSet()
	{
		for(;;)
		{
			yield return new WaitForSeconds(0.6F);
			Times++;
			
			if(Times > 6)
			{
				Times = 6;
			}
			
			obj[Times].renderer.enabled = true;
			obj[Times].rigidbody2D.isKinematic = false;
		}
	}
	
	
}
