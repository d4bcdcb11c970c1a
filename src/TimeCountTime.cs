/*
 * Counts down from three with a coroutine started in Start. Each second it lowers myNum and shows
 * the new value on a sprite. At zero it hides the countdown panel, sets boolCountDownEnd, and
 * resets the sprite and the count to 3.
 */
using UnityEngine;
using System.Collections;

public class TimeCountTime : MonoBehaviour {

    //单例
    public static TimeCountTime instance;

    public bool boolTimeStart = false;
    public bool boolCountDownEnd = false;
    public UISprite myTimeSprite;
    public UIPanel myCountTimePanel;
    //开始循环时间（三秒）
    public int myNum = 3;

	// Use this for initialization
	void Start () {
        instance = this;

        
        StartCoroutine(TimeReduce());
	}
	
	// Update is called once per frame
	void Update () {

	}

    IEnumerator TimeReduce()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            // The loop never exits, so clearing boolCountDownEnd later would begin another
            // countdown from 3, showing 2, then 1, then hiding the panel.
            if (boolCountDownEnd == false)
            {
                myNum--;

                if (myNum == 3)
                {
                    myTimeSprite.spriteName = "3";
                }
                if (myNum == 2)
                {
                    myTimeSprite.spriteName = "2";
                }
                if (myNum == 1)
                {
                    myTimeSprite.spriteName = "1";
                }
            }

            if (myNum <= 0)
            {
                boolCountDownEnd = true;
                myNum = 3;
                myTimeSprite.spriteName = "3";
                myCountTimePanel.gameObject.SetActive(false);
            }
        }
    }
}
