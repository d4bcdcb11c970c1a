/*
 * Fetches the ad record and downloads the image named by its ad_url. The image is shown
 * full-screen on this object's GUITexture for three seconds, then StartScene loads. If the record
 * request fails, StartScene loads at once.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class GuangGaoTexture : MonoBehaviour {


	public string ad_url = "null";
	
	void Start()
	{
		StartCoroutine(CheckUp());
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}
	void Update()
	{
		
		
	}
	IEnumerator CheckUp()
	{
		string url = "http://10.0.0.100/tvgame/get_ad.php";
		
		//url代表服务器上php脚本文件地址
		WWW getData = new WWW(url);
		Debug.Log(url);
		yield return getData;
		
		if(getData.error != null)
		{
			Debug.Log(getData.error);
			Application.LoadLevel("StartScene");
		}
		else
		{
			JsonData jd = JsonMapper.ToObject(getData.text);
			
			// result is not checked here: ad_url is read straight from the reply, and
			// CheckGuangGao starts only after it is stored.
			ad_url = jd["ad_url"].ToString();
			
			Debug.Log("ad_url:"+ad_url);
			
			StartCoroutine(CheckGuangGao());
		}
	}
	IEnumerator CheckGuangGao()
	{
		WWW www = new WWW(ad_url);
		yield return www;
		
		guiTexture.texture = www.texture;
		// The full-screen rect is applied again after the downloaded texture is assigned.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		
		yield return new WaitForSeconds(3.0f);
		Application.LoadLevel("StartScene");
	}

}
