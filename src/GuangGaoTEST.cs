/*
 * Polls the ad service once a second and acts only on the seventh attempt, which counts failed
 * attempts too. On that attempt, an error or a result of "0" loads StartScene at once. A result of
 * "1" hides objDonghua, sets objGuangGao's GUITexture color to 0.5 on every channel, and loads
 * StartScene three seconds later.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class GuangGaoTEST : MonoBehaviour {
	
	public GameObject objDonghua;
	public GameObject objGuangGao;
	private int times = 0;
	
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
		for(;;){
			yield return new WaitForSeconds(1.0F);
			// times counts every pass of the loop, not successful replies, so the decision falls
			// on the seventh pass whatever the earlier replies were.
			times ++;
			
			string url = "http://games.example/tvgame/get_ad.php";
			
			//url代表服务器上php脚本文件地址
			WWW getData = new WWW(url);
			yield return getData;
			
			if(getData.error != null)
			{
				Debug.Log(getData.error);
				if(times == 7){
					StartCoroutine(LoadingLevel1());
				}
			}
			else
			{
				
				
				JsonData jd = JsonMapper.ToObject(getData.text);
				
				
				string result = jd["result"].ToString();
				string message = jd["message"].ToString();
				
				// ad_url is stored on every successful "1" reply, including the passes before the
				// seventh.
				if(result == "1"){
					ad_url = jd["ad_url"].ToString();
					
					if(times == 7){
						Debug.Log("times:" + times);
						objDonghua.SetActive(false);
						objGuangGao.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
						StartCoroutine(LoadingLevel());
					
					}
					
					
				}
				else if(result =="0")
				{
					if(times == 7){
						StartCoroutine(LoadingLevel1());
					}
					
				}
				
				
			}
		}

		
	}
	IEnumerator  LoadingLevel()
	{
		yield return new WaitForSeconds(3.0f);
		Application.LoadLevel("StartScene");
			
	}
	/// <summary>
	/// The zero wait only defers the load to a later frame. Callers get the same result as
	/// LoadingLevel, minus the three-second pause.
	/// </summary>
	IEnumerator  LoadingLevel1()
	{
		yield return new WaitForSeconds(0f);
		Application.LoadLevel("StartScene");
			
	}
}
