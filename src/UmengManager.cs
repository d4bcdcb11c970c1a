using UnityEngine;

public class UmengManager : MonoBehaviour
{
    /// <summary>
    /// Starts true, so the first pause callback is taken as a pause.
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
    /// The callback's argument is ignored. Each call flips between pause and resume, so a missed
    /// call inverts them.
    /// </summary>
    void OnApplicationPause()
    {
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else
        {
            Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
        }
        isPause = !isPause;
    }

    void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    } 
}
