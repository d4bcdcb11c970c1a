using UnityEngine;

public class UmengManager : MonoBehaviour
{
    /// <summary>
    /// Set from each pause callback's argument.
    /// </summary>
    private bool isPause = true;
    // Use this for initialization
    void Awake()
    {
        // Kept across scene loads so one session spans every scene.
        DontDestroyOnLoad(transform.gameObject);
        Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
    }

    /// <summary>
    /// Reports a pause or a resume as the engine's argument says.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        isPause = pauseStatus;
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else
        {
            Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
        }
    }

    void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    } 
}
