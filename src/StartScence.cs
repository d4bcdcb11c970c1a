/*
 * Drives the start menu as a state machine in buttonNum: states 1 to 3 highlight the start, intro
 * and about buttons, and states 4 and 5 mean the intro or about panel is open. Each frame, Update
 * moves between states on arrow and Enter keys and scales and re-skins the buttons to match. It
 * does nothing while either the exit flag or the GameUp flag is true. OnClickPhone sets the same
 * states from pressed objects by name, and choosing start loads the game scene.
 */
using UnityEngine;
using System.Collections;using System.Text;
public class StartScence : MonoBehaviour
{
    //切换按钮时播放的音效
    public AudioClip myAudioClip;
	//用于用户点击发出声音的时候，此声音所在的相机位置
    public Transform myCamera;
    /// <summary>
    /// Opened in states 4 and 5 and dereferenced without null checks, so both must be assigned.
    /// </summary>
    public UIPanel mySayPanel,myAboutPanel; 
    //判断当前用户手指选择的按钮，默认为第一个
    private int buttonNum = 1;
    //按钮span
    public GameObject[] myButton = new GameObject[3];
    /// <summary>
    /// Indexed 0 to 2 in step with myButton, so both arrays need three entries in the same order.
    /// </summary>
    public UISprite[] mySprite = new UISprite[3];
    // Use this for initialization
    void Start()
    {
        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_APP_KEY", "xiaomi");
    }

    // Update is called once per frame
    void Update()
    {
		// Both instance fields are dereferenced every frame, so those objects must be set up
		// before this component's first Update.
		if(BoolExitGame.instance.boolExit == false)
		{
	        if (GameUp.instance.boolGameUp == false)
	        {
	            if (buttonNum == 1)
	            {
	                if (Input.anyKey)
	                {
	                    // Enter counts as Return, keypad Enter, or a newline as the first
	                    // character typed this frame.
	                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || (Input.inputString.Length > 0 && Input.inputString.ToCharArray()[0] == '\n'))
	                    {
	                        OnClickLoadlevel();
	                    }
	                }
	                // The new state's highlight shows from the next frame, because this frame
	                // still finishes the current branch's scaling and sprites.
	                if (Input.GetKeyDown(KeyCode.DownArrow))
	                {
	                    buttonNum = 2;
	                    if (myAudioClip != null)
	                    {
	                        AudioSource.PlayClipAtPoint(myAudioClip, myCamera.position);
	                    }
	                }
	                // Runs every frame while the state holds, calling TweenScale.Begin on all
	                // three buttons: 1.1 for the selected one and 1 for the rest.
	                OnClick(myButton[0]);
	                OnClickRecovery(myButton[1]);
	                OnClickRecovery(myButton[2]);
	                // Each index swaps between two names (start1/starts, say1/say, about1/about)
	                // and uses the first only while it is selected.
	                mySprite[0].spriteName = "start1";
	                mySprite[1].spriteName = "say";
	                mySprite[2].spriteName = "about";
	            }
	            else if (buttonNum == 2)
	            {
	                if (Input.anyKey)
	                {
	                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || (Input.inputString.Length > 0 && Input.inputString.ToCharArray()[0] == '\n'))
	                    {
	                        mySayPanel.gameObject.SetActive(true);
	                        buttonNum = 4;
	                    }
	                }
	                // Down is tested before Up, so pressing both in one frame goes from 2 to 3 and
	                // then to 1.
	                if (Input.GetKeyDown(KeyCode.DownArrow))
	                {
	                    buttonNum = 3;
	                    if (myAudioClip != null)
	                    {
	                        AudioSource.PlayClipAtPoint(myAudioClip, myCamera.position);
	                    }
	                }
	                if (Input.GetKeyDown(KeyCode.UpArrow))
	                {
	                    buttonNum = 1;
	                    if (myAudioClip != null)
	                    {
	                        AudioSource.PlayClipAtPoint(myAudioClip, myCamera.position);
	                    }
	                }
	                OnClick(myButton[1]);
	                OnClickRecovery(myButton[0]);
	                OnClickRecovery(myButton[2]);
	                mySprite[0].spriteName = "starts";
	                mySprite[1].spriteName = "say1";
	                mySprite[2].spriteName = "about";
	            }
	            else if (buttonNum == 3)
	            {
	                if (Input.anyKey)
	                {
	                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || (Input.inputString.Length > 0 && Input.inputString.ToCharArray()[0] == '\n'))
	                    {
	                        myAboutPanel.gameObject.SetActive(true);
	                        buttonNum = 5;
	                    }
	                }
	                if (Input.GetKeyDown(KeyCode.UpArrow))
	                {
	                    buttonNum = 2;
	                    if (myAudioClip != null)
	                    {
	                        AudioSource.PlayClipAtPoint(myAudioClip, myCamera.position);
	                    }
	                }
	                OnClick(myButton[2]);
	                OnClickRecovery(myButton[1]);
	                OnClickRecovery(myButton[0]);
	                mySprite[0].spriteName = "starts";
	                mySprite[1].spriteName = "say";
	                mySprite[2].spriteName = "about1";
	            }
	            else if (buttonNum == 4)
	            {
	                // States 4 and 5 ignore arrows and only wait for Enter to close their panel
	                // and return to the item that opened it.
	                if (Input.anyKey)
	                {
	                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || (Input.inputString.Length > 0 && Input.inputString.ToCharArray()[0] == '\n'))
	                    {
	                        buttonNum = 2;
	                        mySayPanel.gameObject.SetActive(false);
	                    }
	                }
	            }
	            else if (buttonNum == 5)
	            {
	                if (Input.anyKey)
	                {
	                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || (Input.inputString.Length > 0 && Input.inputString.ToCharArray()[0] == '\n'))
	                    {
	                        buttonNum = 3;
	                        myAboutPanel.gameObject.SetActive(false);
	                    }
	                }
	            }
	        }
		}
    }

    public void OnClick(UISprite spr)
    {
    }

    //判断用户点击按钮
    public void OnClickPhone(GameObject obj)
    {
        //开始游戏
        if (obj.name == "Sprite_Start")
        {
            OnClickLoadlevel();
            buttonNum = 1;
        }
        //游戏介绍
        if (obj.name == "Sprite_Introduce")
        {
            mySayPanel.gameObject.SetActive(true);
            buttonNum = 4;
        }
        //关于
        if (obj.name == "Sprite_About")
        {
            myAboutPanel.gameObject.SetActive(true);
            buttonNum = 5;
        }
        //游戏介绍关闭按钮
        if (obj.name == "Sprite_OK")
        {
            // The match is case-sensitive: Sprite_OK closes the intro panel and Sprite_ok the
            // about panel, and each returns to its menu item as Enter does.
            mySayPanel.gameObject.SetActive(false);
            buttonNum = 2;
        }
        //关于关闭按钮
        if (obj.name == "Sprite_ok")
        {
            myAboutPanel.gameObject.SetActive(false);
            buttonNum = 3;

        }
    }

    public void OnClick(GameObject obj)
    {
        Vector3 end = new Vector3(1.1f, 1.1f, 1.1f);
        // The loop body runs once, for i = 1, and starts a 0.1-second scale tween toward 1.1 on
        // every axis.
        for (int i = 1; i < 2; i++)
        {
            TweenScale tweenscale = TweenScale.Begin(obj, 0.1f, end);
            // Both keyframes have slope 1 where they meet the segment, so the Hermite curve is the
            // straight line value = time.
            tweenscale.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
        }
        
    }
    public void OnClickRecovery(GameObject obj)
    {
        Vector3 end = new Vector3(1f, 1f, 1f);
        for (int i = 1; i < 2; i++)
        {
            TweenScale tweenscale = TweenScale.Begin(obj, 0.1f, end);
            tweenscale.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
        }
    }

    //切换到游戏场景
    void OnClickLoadlevel()
    {
        // Loads the scene by name, so a scene named GameScene must be in the build settings.
        Application.LoadLevel("GameScene");
    }
}
