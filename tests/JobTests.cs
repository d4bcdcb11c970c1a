/*
 * Drives the game's scenes frame by frame through a static engine host and checks each job from
 * the outside: loading, ads, upgrade offer, menus, the sum-picking rounds, lives, pause, game over
 * and analytics. Open resets shared engine state, points the game at a fresh local port and
 * optionally starts a game server there, so each test starts from a clean scene. Run, RunUntil,
 * Key and Click each advance the engine in 1/60 s steps, so test timings are frame counts. Lane
 * and Result read the on-screen formulas to find the lane whose sum matches the centre target, and
 * Lanes turns that index into the arrow key that picks it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, through the Player's own scenes, driven by frames, keys and taps. The
/// engine is one static host, so the tests run one at a time.
/// </summary>
public class JobTests : IDisposable
{
	/// <summary>
	/// Indexed by the lane numbers Lane returns: 0 is Up, 1 Down, 2 Left, 3 Right.
	/// </summary>
	static readonly KeyCode[] Lanes = { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow };
	/// <summary>
	/// Replaced on every Open, so at most one server is open at a time; Dispose closes the last
	/// one.
	/// </summary>
	HttpListener server;

	public void Dispose()
	{
		// xUnit builds a new instance for each test and disposes it afterwards, so the port is
		// released between tests.
		server?.Close();
	}

	/// <summary>Opens the scene with the server stand-in on a free port, started with the given
	/// settings, or with nothing listening there when they are null.</summary>
	void Open(string scene, string serverSettings = null)
	{
		// Binding to port 0 lets the OS choose a free port, which is read and then released so the
		// server, or nothing when settings are null, can take it.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
		probe.Stop();
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
		server?.Close();
		// Settings are split on spaces and given the port as one more word, so no setting value
		// may contain a space; an empty string still starts a server with only the port.
		server = serverSettings == null ? null : GameServer.Start(serverSettings.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("port=" + port).ToArray());
		Engine.Reset();
		Engine.AwaitRequests = true;
		// Cleared so assertions on analytics calls see only what this test's scenes produced.
		Umeng.Analytics.Calls.Clear();
		GameUp.boolDisplay = true;
		Scenes.Open(scene);
	}

	static void Run(double seconds)
	{
		// Rounded to whole frames: 0.3 s gives 18 frames and 10/60.0 gives exactly 10.
		for (int i = 0; i < Math.Round(seconds * 60); i++)
		{
			Engine.Frame(1 / 60f);
		}
	}

	static void RunUntil(Func<bool> done)
	{
		// Capped at 60 × 600 = 36000 frames, 600 simulated seconds, so a condition that never
		// comes true ends the loop instead of hanging the test.
		for (int i = 0; i < 60 * 600 && !done(); i++)
		{
			Engine.Frame(1 / 60f);
		}
	}

	static void Key(params KeyCode[] keys)
	{
		// Each key gets its own frame, so a sequence like Down then Return is seen by the game as
		// two separate presses.
		foreach (var key in keys)
		{
			Engine.Press(key);
			Engine.Frame(1 / 60f);
		}
	}

	static void Click(string name)
	{
		Engine.Tap(name);
		Engine.Frame(1 / 60f);
	}

	static bool Shown(string name)
	{
		// Relies on the found object converting to true only when it exists.
		return Engine.Find(name);
	}

	static T Get<T>(string name) where T : Component
	{
		return Engine.Find(name).GetComponent<T>();
	}

	static byte[] BlankImage()
	{
		return File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "blank.png"));
	}

	static List<GameObject> Mosquitoes()
	{
		// Every object whose tag begins with "Item" counts, whatever the type number after it.
		return Engine.Objects.Where(o => o.tag.StartsWith("Item")).ToList();
	}

	static int[] Operands(UILabel formula)
	{
		// Expects the form "a op b" with single spaces: "7 - 3" gives words 0 and 2, so operands 7
		// and 3.
		var words = formula.text.Split(' ');
		return new[] { int.Parse(words[0]), int.Parse(words[2]) };
	}

	/// <summary>The first lane whose result is (or, for a wrong one, is not) the target; -1 if none.</summary>
	static int Lane(bool right)
	{
		var math = RodamMath.instance;
		int target = int.Parse(math.myCenterSum.text);
		// With target 4 and lane results 5, 4, 4, 2, Lane(true) is 1 and Lane(false) is 0; the
		// comparison with right flips which lanes qualify.
		return Enumerable.Range(0, 4).Where(i => (Result(math.myLabelClone[i]) == target) == right).DefaultIfEmpty(-1).First();
	}

	static int Result(UILabel formula)
	{
		var operands = Operands(formula);
		// Any formula without '+' is taken as subtraction: "7 - 3" gives 4.
		return formula.text.Contains('+') ? operands[0] + operands[1] : operands[0] - operands[1];
	}

	/// <summary>Picks the right lane in each round up to the twentieth.</summary>
	static void WinEveryRound()
	{
		// Waits until the first formula label exists, which means the first round's items are on
		// screen.
		RunUntil(() => RodamMath.instance.myLabelClone[0]);
		// Keeps going after the twentieth checkpoint until the remaining items are gone, so the
		// success panel can follow.
		while (RodamMath.instance.checkpointIndex < 20 || Mosquitoes().Count > 0)
		{
			Key(Lanes[Lane(true)]);
		}
	}

	[Theory]
	[InlineData("", "GuangGao")]
	[InlineData("ad=none", "StartScene")]
	[InlineData(null, "StartScene")]
	public void LoadingShowsThePiecesInTurnThenLoadsTheSceneTheAdServerChooses(string serverSettings, string next)
	{
		Open("Loading", serverSettings);
		var pieces = Get<Loading>("Loading").obj;
		// Each piece is checked before and after its 0.6 s slot, so pieces must appear one after
		// another and be non-kinematic once shown.
		Run(0.3);
		foreach (var piece in pieces)
		{
			Assert.False(piece.renderer.enabled);
			Run(0.6);
			Assert.True(piece.renderer.enabled);
			Assert.False(piece.rigidbody2D.isKinematic);
		}
		// After the pieces, the scene must still be Loading at +2.4 s and switch within the next
		// 0.2 s. An empty setting lets the server offer the ad screen; "ad=none" or no server
		// leads straight to the menu.
		Run(2.4);
		Assert.Equal("Loading", Engine.Scene);
		Run(0.2);
		Assert.Equal(next, Engine.Scene);
	}

	[Fact]
	public void AdScreenShowsTheAdImageFullScreenThenOpensTheMenu()
	{
		Open("GuangGao", "");
		Run(0.1);
		var ad = Get<GUITexture>("GuangGao");
		// The server is expected to serve blank.png from the test output folder; the bytes must
		// match exactly.
		Assert.Equal(BlankImage(), ((Texture2D)ad.texture).data);
		Assert.Equal(1280, ad.pixelInset.width);
		// The ad must last past 2.9 s in total and give way to the menu by 3.2 s.
		Run(2.8);
		Assert.Equal("GuangGao", Engine.Scene);
		Run(0.3);
		Assert.Equal("StartScene", Engine.Scene);

		// With no server listening, the ad screen must move on to the menu within 0.1 s.
		Open("GuangGao");
		Run(0.1);
		Assert.Equal("StartScene", Engine.Scene);
	}

	[Fact]
	public void AdScreenWithRetriesShowsTheAdAndOpensTheMenuAfterTheSeventhRequest()
	{
		Open("GangGaoLoading", "");
		Run(0.1);
		Assert.Equal(BlankImage(), ((Texture2D)Get<GUITexture>("GangGaoLoading").texture).data);
		Run(0.2);
		Assert.Equal("StartScene", Engine.Scene);

		Open("GangGaoLoading");
		// With no server, the scene must still be there after 10 frames and reach the menu by 22
		// frames.
		Run(10 / 60.0);
		Assert.Equal("GangGaoLoading", Engine.Scene);
		Run(0.2);
		Assert.Equal("StartScene", Engine.Scene);
	}

	[Theory]
	[InlineData("", true)]
	[InlineData("ad=none", false)]
	[InlineData(null, false)]
	public void AdTestScreenDecidesAtTheSeventhTry(string serverSettings, bool ad)
	{
		Open("GuangGaoTEST", serverSettings);
		// The "Donghua" animation must still be on screen at 6.8 s, and the decision must come by
		// 7.3 s.
		Run(6.8);
		Assert.True(Shown("Donghua"));
		Assert.Equal("GuangGaoTEST", Engine.Scene);
		Run(0.5);
		if (!ad)
		{
			Assert.Equal("StartScene", Engine.Scene);
			return;
		}
		Assert.False(Shown("Donghua"));
		// The ad texture is expected to show with half-strength grey and alpha.
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), Get<GUITexture>("GuangGaoTexture").color);
		Run(2.6);
		Assert.Equal("GuangGaoTEST", Engine.Scene);
		Run(0.5);
		Assert.Equal("StartScene", Engine.Scene);
	}

	[Fact]
	public void UpgradeCheckOffersTheNewerVersionUntilAnswered()
	{
		// Split into version, message and upgrade_url words; the message works only because it has
		// no spaces.
		const string newer = "version=2 message=Faster upgrade_url=http://127.0.0.1/new.apk";
		Open("StartScene", newer);
		Run(0.1);
		Assert.True(Shown("UpPanel"));
		Assert.Equal("Faster", Get<UILabel>("UpLabel").text);
		// Down then Return accepts the offer: the URL is opened and the menu highlight sits on
		// start.
		Key(KeyCode.DownArrow, KeyCode.Return);
		Assert.Equal("start1", Get<UISprite>("Sprite_Start").spriteName);
		Assert.Contains("open http://127.0.0.1/new.apk", Engine.Output);
		Assert.False(Shown("UpPanel"));
		// After 1.1 s the menu must take arrow keys again, which the Introduce highlight proves.
		Run(1.1);
		Key(KeyCode.DownArrow);
		Run(0.1);
		Assert.Equal("say1", Get<UISprite>("Sprite_Introduce").spriteName);

		// Each other way of answering must also close the panel and hand control back to the menu.
		foreach (var answer in new Action[] { () => Key(KeyCode.RightArrow, KeyCode.Return), () => Click("Sprite_Cancel"), () => Click("Sprite_OK") })
		{
			Open("StartScene", newer);
			Run(0.1);
			answer();
			Assert.False(Shown("UpPanel"));
			Run(1.1);
			Key(KeyCode.DownArrow);
			Run(0.1);
			Assert.Equal("say1", Get<UISprite>("Sprite_Introduce").spriteName);
		}
		Assert.Equal(1, Engine.Output.Count(line => line.StartsWith("open")));

		// A version not newer than the game's shows no panel.
		Open("StartScene", "version=1");
		Run(0.1);
		Assert.False(Shown("UpPanel"));
	}

	[Fact]
	public void StartMenuMovesTheHighlightAndOpensThePanelsAndTheGame()
	{
		Open("StartScene");
		var menu = Get<StartScence>("StartScence");
		Key(KeyCode.DownArrow);
		Run(0.2);
		// One Down moves the highlight to the second button, which is scaled to 1.1 while the
		// others stay at 1 (compared to 3 decimal places) and a switch sound is played.
		Assert.Equal(new[] { "starts", "say1", "about" }, menu.mySprite.Select(s => s.spriteName));
		Assert.Equal(1.1f, menu.myButton[1].transform.localScale.x, 3);
		Assert.Equal(1f, menu.myButton[0].transform.localScale.x, 3);
		Assert.Contains("play switch", Engine.Output);
		Key(KeyCode.DownArrow, KeyCode.Return);
		Assert.Equal("about1", menu.mySprite[2].spriteName);
		Assert.True(Shown("AboutPanel"));
		// Return closes a panel, so the arrows can then move the highlight and Return opens the
		// next one.
		Key(KeyCode.Return, KeyCode.UpArrow, KeyCode.Return);
		Assert.False(Shown("AboutPanel"));
		Assert.True(Shown("SayPanel"));
		Key(KeyCode.Return, KeyCode.UpArrow);
		Assert.False(Shown("SayPanel"));
		Key(KeyCode.Return);
		Assert.Equal("GameScene", Engine.Scene);

		Open("StartScene");
		// Each tuple is a button to tap, the panel it affects and whether that panel should then
		// be visible.
		foreach (var (button, panel, shown) in new[] { ("Sprite_Introduce", "SayPanel", true), ("Sprite_OK", "SayPanel", false), ("Sprite_About", "AboutPanel", true), ("Sprite_ok", "AboutPanel", false) })
		{
			Click(button);
			Assert.Equal(shown, Shown(panel));
		}
		Key(KeyCode.UpArrow);
		Run(0.1);
		Assert.Equal("say1", Get<UISprite>("Sprite_Introduce").spriteName);
		Click("Sprite_Introduce");
		Key(KeyCode.DownArrow, KeyCode.Return);
		Assert.False(Shown("SayPanel"));
		Assert.False(Shown("AboutPanel"));
		Click("Sprite_Start");
		Assert.Equal("GameScene", Engine.Scene);
	}

	[Fact]
	public void ExitDialogGoesBackToTheMenuOrQuits()
	{
		Open("StartScene");
		Key(KeyCode.Escape);
		Assert.True(Shown("ExitPanel"));
		// Down and Right then Return picks the option that closes the dialog and leaves the menu
		// usable, whereas Left then Return quits.
		Key(KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.Return);
		Assert.False(Shown("ExitPanel"));
		Assert.Equal("start1", Get<UISprite>("Sprite_Start").spriteName);
		Run(1.1);
		Key(KeyCode.DownArrow);
		Run(0.1);
		Assert.Equal("say1", Get<UISprite>("Sprite_Introduce").spriteName);
		Key(KeyCode.Escape, KeyCode.LeftArrow, KeyCode.Return);
		Assert.True(Engine.Quitted);

		Open("StartScene");
		Key(KeyCode.Escape);
		// By the code's own names, tapping "Sprite_yes" goes back to the menu and "Sprite_no"
		// quits.
		Click("Sprite_yes");
		Assert.False(Shown("ExitPanel"));
		Assert.False(Engine.Quitted);
		Key(KeyCode.Escape);
		Click("Sprite_no");
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void RoundsBringFourSumsAndScoreTheRightPickAndLockAfterAWrongOne()
	{
		Open("GameScene");
		var math = RodamMath.instance;
		// The four items must appear between 2.9 s and 3.1 s, after the countdown.
		Run(2.9);
		Assert.Empty(Mosquitoes());
		Run(0.2);
		Assert.Equal(4, Mosquitoes().Count);
		for (int i = 0; i < 4; i++)
		{
			var formula = math.myLabelClone[i];
			// Each formula must sit 3 units above its item (within 0.1), and the item must be
			// within 1 unit of its lane's position.
			Assert.Contains(Mosquitoes(), m => Vector3.Distance(m.transform.position + new Vector3(0, 3, 0), formula.transform.position) < 0.1f
				&& Vector3.Distance(m.transform.position, math.myPositions[i].position) < 1);
			// The left operand is never smaller, so a subtraction never goes below zero.
			Assert.True(Operands(formula)[0] >= Operands(formula)[1]);
		}
		Assert.NotEqual(-1, Lane(true));

		Key(Lanes[Lane(true)]);
		Assert.Equal("10", math.myLabelScore.text);
		Assert.Equal("2", math.myCheckpointLabel.text);
		// Rounds can have every lane correct, so the test plays on until some lane has a wrong
		// sum.
		while (Lane(false) == -1)
		{
			Key(Lanes[Lane(true)]);
		}
		string score = math.myLabelScore.text, round = math.myCheckpointLabel.text;
		Key(Lanes[Lane(false)]);
		Assert.True(Shown("NoTouch"));
		// A right pick during the lock must not score.
		Key(Lanes[Lane(true)]);
		// The lock must still hold at 2.8 s and be gone by 3.1 s.
		Run(2.8);
		Assert.Equal(score, math.myLabelScore.text);
		Assert.True(Shown("NoTouch"));
		Run(0.3);
		Assert.False(Shown("NoTouch"));
		Key(Lanes[Lane(true)]);
		Assert.Equal((int.Parse(score) + 10).ToString(), math.myLabelScore.text);
		Assert.Equal((int.Parse(round) + 1).ToString(), math.myCheckpointLabel.text);
	}

	[Fact]
	public void OperandsGrowEveryFiveRoundsAndTheTwentiethEndsInSuccess()
	{
		Open("GameScene");
		var math = RodamMath.instance;
		var largest = new int[5];
		Run(3.1);
		for (int round = 1; round <= 20; round++)
		{
			Assert.Equal(round.ToString(), math.myCheckpointLabel.text);
			// Rounds map to blocks of five by (round + 4) / 5: round 7 gives 2. Index 0 is unused.
			largest[(round + 4) / 5] = Math.Max(largest[(round + 4) / 5], math.myLabelClone.SelectMany(Operands).Max());
			Key(Lanes[Lane(true)]);
		}
		for (int block = 1; block <= 4; block++)
		{
			// Block 1 allows a largest operand of 0 to 4 and block 2 allows 6 to 9, so each later
			// block must go above the one before it.
			Assert.InRange(largest[block], 5 * block - 5 + (block > 1 ? 1 : 0), 5 * block - 1);
		}
		// Twenty right picks at 10 points each give 200.
		Assert.Equal("200", math.myLabelScore.text);
		Run(0.9);
		Assert.Equal("20", math.myCheckpointLabel.text);
		Assert.Empty(Mosquitoes());
		Assert.False(Shown("SuccessPanel"));
		Run(0.2);
		Assert.True(Shown("SuccessPanel"));
	}

	[Fact]
	public void CountdownShowsTwoThenOneThenHides()
	{
		Open("GameScene");
		var sprite = Get<UISprite>("CountSprite");
		// At 0.9 s the count still shows 3; it must change to 2 by 1.1 s, to 1 by 2.1 s, and hide
		// by 3.1 s.
		Run(0.9);
		Assert.Equal("3", sprite.spriteName);
		Run(0.2);
		Assert.Equal("2", sprite.spriteName);
		Run(1);
		Assert.Equal("1", sprite.spriteName);
		Assert.True(Shown("CountTimePanel"));
		Run(1);
		Assert.False(Shown("CountTimePanel"));
	}

	[Fact]
	public void MosquitoReachingThePlayerCostsLifeByTypeAndEndsTheRound()
	{
		Open("GameScene");
		var life = OnTriggerScript.instance;
		Run(3.1);
		var types = Mosquitoes().Select(m => m.tag).ToList();
		string first = types.Min();
		// The smallest tag's items are expected to reach the player first and together: with tags
		// Item2, Item1, Item3, Item1 the cost is 10 × 2 = 20, leaving 80 life.
		int cost = new Dictionary<string, int> { ["Item1"] = 10, ["Item2"] = 15, ["Item3"] = 20 }[first] * types.Count(t => t == first);
		RunUntil(() => life.lifeNum < 100);
		Assert.Equal(100 - cost, life.lifeNum);
		Run(0.1);
		Assert.Equal("2", RodamMath.instance.myCheckpointLabel.text);
		Assert.Equal(4, Mosquitoes().Count);
		// The life bar must have dropped below full but not below the remaining life fraction.
		Assert.InRange(life.myLifeSlider.value, life.lifeNum / 100f, 0.999f);

		RunUntil(() => life.lifeNum <= 0);
		Run(0.1);
		Assert.True(Shown("LossPanel"));
		string round = RodamMath.instance.myCheckpointLabel.text;
		// After a loss, five more seconds must bring no new round and no items.
		Run(5);
		Assert.Equal(round, RodamMath.instance.myCheckpointLabel.text);
		Assert.Empty(Mosquitoes());
	}

	[Fact]
	public void PauseStopsTimeUntilResumedOrLeftForTheMenu()
	{
		Open("GameScene");
		Run(1.5);
		Key(KeyCode.Escape);
		Assert.True(Shown("PausePanel"));
		Run(3);
		// Without the pause the countdown would have reached 1 or hidden by now, so 2 proves time
		// stopped.
		Assert.Equal("2", Get<UISprite>("CountSprite").spriteName);
		Assert.Empty(Mosquitoes());
		Key(KeyCode.RightArrow, KeyCode.Return);
		Assert.False(Shown("PausePanel"));
		Run(2);
		Assert.Equal(4, Mosquitoes().Count);
		Key(KeyCode.Escape);
		var at = Mosquitoes().Select(m => m.transform.position).ToList();
		Run(1);
		// Item positions must stay exactly the same while paused.
		Assert.Equal(at, Mosquitoes().Select(m => m.transform.position));
		Click("Sprite_moretime");
		Assert.False(Shown("PausePanel"));
		Run(0.1);
		Assert.NotEqual(at, Mosquitoes().Select(m => m.transform.position));
		Key(KeyCode.Escape, KeyCode.Return);
		Assert.Equal("StartScene", Engine.Scene);
		// Leaving for the menu from a pause must restore the time scale to 1.
		Assert.Equal(1, Time.timeScale);

		Open("GameScene");
		Key(KeyCode.Escape);
		Click("Sprite_back");
		Assert.Equal("StartScene", Engine.Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOverPanelReplaysOrGoesBackToTheMenu()
	{
		Open("GameScene");
		var math = RodamMath.instance;
		WinEveryRound();
		Run(1.1);
		var buttons = GameOver.instance.myButton;
		Key(KeyCode.RightArrow);
		Run(0.2);
		// Right moves the highlight from button 2 to button 3, the replay button.
		Assert.Equal(1.1f, buttons[3].transform.localScale.x, 3);
		Assert.Equal(1f, buttons[2].transform.localScale.x, 3);
		Key(KeyCode.Return);
		Assert.False(Shown("SuccessPanel"));
		Assert.True(Shown("CountTimePanel"));
		Assert.Equal(100, OnTriggerScript.instance.lifeNum);
		Run(2.9);
		Assert.Empty(Mosquitoes());
		Run(0.2);
		Assert.Equal("0", math.myLabelScore.text);
		Assert.Equal("1", math.myCheckpointLabel.text);
		// The replay restarts at round 1 with score 0, so the operands fall back to the first
		// block's range of 0 to 4.
		Assert.All(math.myLabelClone.SelectMany(Operands), n => Assert.InRange(n, 0, 4));

		WinEveryRound();
		Run(1.1);
		Click("Sprite_GO");
		Assert.False(Shown("SuccessPanel"));
		WinEveryRound();
		Run(1.1);
		Key(KeyCode.LeftArrow, KeyCode.Return);
		Assert.Equal("StartScene", Engine.Scene);
	}

	[Fact]
	public void AnalyticsSessionSpansTheScenesAndFollowsSuspendResumeAndQuit()
	{
		Open("Loading", "ad=none");
		// With "ad=none", 7.2 s is long enough for the loading screen to finish and open the menu.
		Run(7.2);
		Assert.Equal("StartScene", Engine.Scene);
		Assert.True(Shown("UmengManager"));
		// Pause events are sent as false, true, false, so the recorded calls must show a resume, a
		// pause and a resume, then the quit.
		Engine.Broadcast("OnApplicationPause", false);
		Engine.Broadcast("OnApplicationPause", true);
		Engine.Broadcast("OnApplicationPause", false);
		Application.Quit();
		// The first call is checked only by its prefix, and the rest must match in order.
		Assert.StartsWith("onResume", Umeng.Analytics.Calls[0]);
		Assert.Equal(new[] { "StartWithAppKeyAndChannelId YOUR_APP_KEY xiaomi", "onResume YOUR_APP_KEY xiaomi", "onPause", "onResume YOUR_APP_KEY xiaomi", "onKillProcess" }, Umeng.Analytics.Calls.Skip(1));
	}

	[Fact]
	public void AnalyticsExampleReportsALevelsStartAndFinish()
	{
		Open("Example");
		// Each tap takes one frame, so both level events are recorded before the checks.
		Click("StartLevel");
		Click("FinishLevel");
		Assert.True(Umeng.Analytics.LogEnabled);
		Assert.Equal(new[] { "StartWithAppKeyAndChannelId app key App Store", "SetLogEnabled True", "StartLevel your level name", "FinishLevel your level name" }, Umeng.Analytics.Calls);
	}
}
