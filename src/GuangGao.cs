/*
 * Asks the ad service whether an ad is available and sets which scene Loading opens after its
 * wait: GuangGao when result is "1", StartScene when "0". On a request error, Loading keeps its
 * own sceneName.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class GuangGao : MonoBehaviour {


	public string ad_url = "null";
	
	void Start()
	{
		StartCoroutine(CheckUp());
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
		}
		else
		{
			Debug.Log(getData.text);
			
			JsonData jd = JsonMapper.ToObject(getData.text);
			
			
			string result = jd["result"].ToString();
			string message = jd["message"].ToString();
			
			// Loading.instance must already be set. Loading opens sceneName seven seconds after
			// its Start, so a reply that arrives later changes nothing.
			if(result == "1"){
				ad_url = jd["ad_url"].ToString();
				
				Debug.Log("ad_url:"+ad_url);

				
				Loading.instance.sceneName = "GuangGao";
				
			}
			else if(result == "0")
			{
				
				Loading.instance.sceneName = "StartScene";
			
				
			}
			
			
		}
	}

}
