/*
 * Shows a full-screen image fetched from an ad service, then moves on to StartScene. CheckUp polls
 * the service in an endless loop. Each reply with result "1" starts CheckGuangGao, which downloads
 * ad_url into the GUITexture and stretches it to the screen. On the seventh reply, LoadingLevel1
 * loads StartScene after 0.1 seconds.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class GangGaoLoading : MonoBehaviour {
	int times;
	public string ad_url="null";
	// Use this for initialization
	void Start () {
		StartCoroutine(CheckUp());
		guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator CheckUp()
	{
		while (true) {
			times++;

			string url = "http://ads.example/tvgame/get_ad.php";
			WWW getData = new WWW (url);
			yield return getData;
			
			//第七次请求后就进入游戏
			if (times==7) {
				StartCoroutine(LoadingLevel1());
			}
			if (getData.error != null) {
				Debug.Log (getData.error);
			} else {
				
				JsonData jd = JsonMapper.ToObject (getData.text);
				string result = jd ["result"].ToString ();
				
				if (result == "1") {
					ad_url = jd ["ad_url"].ToString ();
					Debug.Log ("ad_url:" + ad_url);
					StartCoroutine (CheckGuangGao ());
				} 
			}
		}
	}
	IEnumerator CheckGuangGao()
	{
		
		WWW www = new WWW(ad_url);
		yield return www;
		guiTexture.texture = www.texture;
		guiTexture.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		



	}


	IEnumerator LoadingLevel1(){
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel("StartScene");
	}
}
