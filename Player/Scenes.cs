/*
 * Registers a builder for each named scene with the Engine, then loads the one asked for. Each
 * builder creates that scene's objects with the helpers below and sets the script classes' public
 * fields to them, as scene files would. The builders run inside Engine.LoadLevel, which marks the
 * build, so state set while wiring prints nothing, and Awake and Start run only after the builder
 * returns. A button pairs a UISprite with a UIEventListener whose onClick is a script's handler,
 * so a tap on the object's name reaches that handler.
 */
using System;
using UnityEngine;

/// <summary>
/// What Unity's scene files would hold: each scene's objects and the fields its scripts read,
/// wired to the real script classes. Missing art is a blank placeholder.
/// </summary>
public static class Scenes
{
	public static void Open(string name)
	{
		// The table is filled again on every Open, and a name that was never registered throws
		// KeyNotFoundException from the lookup in Engine.LoadLevel.
		Engine.Scenes["Loading"] = Loading;
		Engine.Scenes["GuangGao"] = () => With<GuangGaoTexture>(Texture("GuangGao"));
		Engine.Scenes["GangGaoLoading"] = () => With<GangGaoLoading>(Texture("GangGaoLoading"));
		Engine.Scenes["GuangGaoTEST"] = GuangGaoTest;
		Engine.Scenes["StartScene"] = StartScene;
		Engine.Scenes["GameScene"] = GameScene;
		Engine.Scenes["Example"] = () => Add<Example>("Example");
		Engine.LoadLevel(name);
	}

	static GameObject Go(string name, Component parent = null, bool active = true)
	{
		var go = new GameObject(name);
		// The parent is tested through Object's bool conversion, so a destroyed parent is treated
		// like no parent.
		go.transform.parent = parent ? parent.transform : null;
		go.SetActive(active);
		return go;
	}

	static T With<T>(GameObject go) where T : Component, new()
	{
		return go.AddComponent<T>();
	}

	static T Add<T>(string name, Component parent = null) where T : Component, new()
	{
		return With<T>(Go(name, parent));
	}

	static GameObject Texture(string name)
	{
		var go = Go(name);
		With<GUITexture>(go);
		return go;
	}

	static UIPanel Panel(string name, Component parent, bool shown)
	{
		return With<UIPanel>(Go(name, parent, shown));
	}

	/// <summary>
	/// The empty default matches UISprite's starting name, so a button without a sprite records no
	/// change.
	/// </summary>
	static GameObject Button(string name, Component parent, Action<GameObject> onClick, string sprite = "")
	{
		var go = Go(name, parent);
		With<UISprite>(go).spriteName = sprite;
		With<UIEventListener>(go).onClick = onClick;
		return go;
	}

	static Camera AddCamera(string name, string tag)
	{
		var camera = Add<Camera>(name);
		camera.gameObject.tag = tag;
		return camera;
	}

	static void Loading()
	{
		Add<UmengManager>("UmengManager");
		var loading = Add<Loading>("Loading");
		// The array's length comes from the Loading script; each slot gets a piece with its
		// renderer off and a kinematic body.
		for (int i = 0; i < loading.obj.Length; i++)
		{
			loading.obj[i] = Go("Piece" + i);
			With<Renderer>(loading.obj[i]).enabled = false;
			With<Rigidbody2D>(loading.obj[i]).isKinematic = true;
		}
		Add<GuangGao>("GuangGao");
	}

	static void GuangGaoTest()
	{
		var test = Add<GuangGaoTEST>("GuangGaoTEST");
		test.objDonghua = Go("Donghua");
		test.objGuangGao = Texture("GuangGaoTexture");
	}

	static void StartScene()
	{
		var menu = Add<StartScence>("StartScence");
		menu.myCamera = AddCamera("Camera", "MainCamera").transform;
		// This name is what AudioSource.PlayClipAtPoint prints when the clip plays.
		menu.myAudioClip = new AudioClip { name = "switch" };
		string[] names = { "Sprite_Start", "Sprite_Introduce", "Sprite_About" }, sprites = { "starts", "say", "about" };
		// names and sprites are parallel arrays, so slot i pairs a button with its sprite.
		for (int i = 0; i < 3; i++)
		{
			menu.myButton[i] = Button(names[i], menu, menu.OnClickPhone, sprites[i]);
			menu.mySprite[i] = menu.myButton[i].GetComponent<UISprite>();
		}
		menu.mySayPanel = Panel("SayPanel", menu, false);
		// A tap goes to the first active object with that name, so this Sprite_OK and the one on
		// UpPanel are told apart only by which panel is shown.
		Button("Sprite_OK", menu.mySayPanel, menu.OnClickPhone);
		menu.myAboutPanel = Panel("AboutPanel", menu, false);
		Button("Sprite_ok", menu.myAboutPanel, menu.OnClickPhone);

		var up = Add<GameUp>("GameUp");
		up.upPanel = Panel("UpPanel", up, false);
		up.upLabel = Add<UILabel>("UpLabel", up.upPanel);
		up.myButton[0] = Button("Sprite_OK", up.upPanel, up.UpBack);
		up.myButton[1] = Button("Sprite_Cancel", up.upPanel, up.UpBack);

		var exit = Add<BoolExitGame>("BoolExitGame");
		exit.myExitPanel = Panel("ExitPanel", exit, false);
		// ExitGame and BoolExitGame share one panel object, so either script's changes show on the
		// same panel.
		Add<ExitGame>("ExitGame").myExitPanel = exit.myExitPanel;
		exit.myButton[0] = Button("Sprite_no", exit.myExitPanel, exit.OnClickEndPhone);
		exit.myButton[1] = Button("Sprite_yes", exit.myExitPanel, exit.OnClickEndPhone);
	}

	static void GameScene()
	{
		AddCamera("Main Camera", "MainCamera");
		var math = Add<RodamMath>("RodamMath");
		// Only the Main Camera carries the MainCamera tag, so Camera.main never returns this UI
		// camera.
		math.mycamera = AddCamera("UI Camera", "Untagged");
		math.startChild = Go("Player");
		// The default radius of 1 makes the player touch anything whose centre comes within the
		// two radii summed.
		With<Collider>(math.startChild);
		var life = With<OnTriggerScript>(math.startChild);
		life.myLifeSlider = Add<UISlider>("LifeSlider");
		// lanes and arrows share an order: slot 0 is up at (0, 10), then down, left and right.
		Vector3[] lanes = { new Vector3(0, 10, 0), new Vector3(0, -10, 0), new Vector3(-10, 0, 0), new Vector3(10, 0, 0) };
		string[] arrows = { "Sprite_up", "Sprite_down", "Sprite_left", "Sprite_right" };
		for (int i = 0; i < 4; i++)
		{
			math.myPositions[i] = Go("Position" + i).transform;
			math.myPositions[i].position = lanes[i];
			// Prefab takes the label out of the scene, so it acts only as a template, and changes
			// to it are never printed.
			math.myLabelFormula[i] = With<UILabel>(Engine.Prefab(Go("Formula" + i)));
			// All four arrows have no parent and share one handler, which receives the tapped
			// object.
			Button(arrows[i], null, math.OnClick);
		}
		for (int i = 0; i < 3; i++)
		{
			math.myMosquitoes[i] = Engine.Prefab(Go("Mosquito" + (i + 1)));
			// The tags run Item1 to Item3, matching the object names Mosquito1 to Mosquito3.
			math.myMosquitoes[i].tag = "Item" + (i + 1);
			With<Collider>(math.myMosquitoes[i]);
		}
		math.test1 = Go("test1").transform;
		math.myCenterSum = Add<UILabel>("Target");
		math.myLabelScore = Add<UILabel>("Score");
		math.myLabel_Countdown = Add<UILabel>("Countdown");
		math.myCheckpointLabel = Add<UILabel>("Round");
		math.myNoTouchPicture = With<UISprite>(Go("NoTouch", null, false));

		var pause = Add<PauseTime>("PauseTime");
		pause.myPausePanel = Panel("PausePanel", pause, false);
		pause.myButton[0] = Button("Sprite_back", pause.myPausePanel, pause.OnClickEndPhone);
		pause.myButton[1] = Button("Sprite_moretime", pause.myPausePanel, pause.OnClickEndPhone);

		var over = Add<GameOver>("GameOver");
		// The chained assignment gives OnTriggerScript and GameOver the same loss panel.
		life.myOverPanel = over.myLossPanel = Panel("LossPanel", over, false);
		math.myEndPanel = over.mySuccessPanel = Panel("SuccessPanel", over, false);
		UIPanel[] panels = { over.myLossPanel, over.mySuccessPanel };
		for (int i = 0; i < 2; i++)
		{
			// The loss panel's buttons fill slots 0 and 1 and the success panel's fill slots 2 and
			// 3; only the shown panel's pair can be tapped.
			over.myButton[2 * i] = Button("Sprite_Back", panels[i], over.OnClickEndPhone);
			over.myButton[2 * i + 1] = Button("Sprite_GO", panels[i], over.OnClickEndPhone);
		}

		var count = Add<TimeCountTime>("TimeCountTime");
		// This is the one panel built visible, and GameOver keeps a reference to it as well.
		over.CountTimePanel = count.myCountTimePanel = Panel("CountTimePanel", count, true);
		count.myTimeSprite = Add<UISprite>("CountSprite", count.myCountTimePanel);
		// Because this is set during the build, the starting "3" is not printed.
		count.myTimeSprite.spriteName = "3";
	}
}
