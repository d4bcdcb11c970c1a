/*
 * Starts the Umeng analytics session with an app key and channel and turns on logging, then draws
 * two buttons that report starting or finishing one named level.
 */
using UnityEngine;

public class Example : MonoBehaviour
{
      void Start ()      
     {             
    Umeng.Analytics.StartWithAppKeyAndChannelId("app key", "App Store");
    Umeng.Analytics.SetLogEnabled(true);    
     }

    void OnGUI ()  
    {
        const string StartLevel = "StartLevel";
        const string FinishLevel = "FinishLevel";

        Rect rect_start=new Rect(150,100,500,100);
        // OnGUI runs in immediate mode, so the button is rebuilt each call and returns true only
        // on the call that handles its click.
        if (GUI.Button(rect_start,StartLevel))
        {
            Umeng.GA.StartLevel("your level name");
        }
        Rect rect_finish=new Rect(150,300,500,100);
        if (GUI.Button(rect_finish,FinishLevel))
        {
            Umeng.GA.FinishLevel("your level name");
        }
    }
}
