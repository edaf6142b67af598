/*
 * Plays the game through the host as a player would. Each test starts from cleared saved settings,
 * a time scale of 1 and the menu, then clicks by object name, runs frames and checks what is
 * shown, what is saved to PlayerPrefs.txt and what is printed. Console output is captured so that
 * printed sounds, opened pages and ad loads can be counted. Helpers built on Find see only active
 * objects and throw on hidden ones, while Get and Traffic also see hidden objects.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example does, with its scenes, clicks and frames, from a new start.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test counts only its own prints.
	/// </summary>
	readonly StringWriter printed = new StringWriter();

	public GameTests()
	{
		// This also rewrites the file, so no coins, owned cars or settings carry over from another
		// test.
		PlayerPrefs.DeleteAll();
		// The time scale is static and scales every Rigidbody's move, so a test that paused would
		// otherwise leave the next test's car unable to move.
		Time.timeScale = 1f;
		System.Console.SetOut(printed);
		// Begin also sets the scene builder and settles, so a test can call it again partway
		// through to restart from the menu while keeping what it saved.
		Program.Begin();
	}

	static void Clicks(params string[] names)
	{
		foreach (string name in names)
		{
			// Press returns false when the name is hidden or absent, and this assertion turns that
			// into a failure instead of a click that silently does nothing.
			Assert.True(Program.Press(name), name + " is not there to click");
			Program.Release();
		}
	}

	// Shown or hidden.
	static GameObject Get(string name)
	{
		// First throws when no object has that name, shown or not.
		return Engine.objects.First(o => o.name == name);
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	static string Sprite(string name)
	{
		// Find returns null for a hidden object, so this throws on one.
		return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
	}

	static Color Shade(string name)
	{
		return GameObject.Find(name).GetComponent<SpriteRenderer>().color;
	}

	static string Text(string name)
	{
		// This goes through Get, so texts under hidden panels can still be read.
		return Get(name).GetComponent<TextMesh>().text;
	}

	static string[] ShownSprites(string prefix)
	{
		return Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<SpriteRenderer>() != null)
			.Select(o => o.GetComponent<SpriteRenderer>().sprite.name).Where(s => s.StartsWith(prefix)).ToArray();
	}

	int Count(string line)
	{
		// This counts lines that start with the given text, so a prefix matches a link whatever
		// follows it.
		return printed.ToString().Split('\n').Count(l => l.StartsWith(line));
	}

	static Transform Car
	{
		// Only the shown rig's car is active, so this is the car being driven. Outside the play
		// scene it throws.
		get { return GameObject.FindWithTag("CAR").transform; }
	}

	static List<GameObject> Traffic
	{
		// The vehicle templates have left the scene, so this lists only clones, hidden or not.
		get { return Engine.objects.Where(o => o.tag == "TraficCArs").ToList(); }
	}

	static GameObject Spawn(float x, float z)
	{
		// This takes the bus template from the first generator in scene order, hidden rigs
		// included. The copy goes at the car's y, at the given x and at z ahead of the car, or
		// behind it when z is negative.
		GameObject prefab = Engine.objects.Select(o => o.GetComponent<TraficGenratorScript>()).First(g => g != null).busPrefab;
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, Car.position.y, Car.position.z + z), Quaternion.identity);
	}

	// Takes the traffic away, so that nothing meets the car by chance.
	static void StopTraffic()
	{
		// The generator goes first, and its destroy applies at the end of the next frame. Sweeping
		// the traffic after that means no vehicle spawns once the sweep is done.
		Object.Destroy(Car.GetComponent<TraficGenratorScript>());
		Program.Frames(1);
		Traffic.ForEach(Object.Destroy);
		Program.Frames(1);
	}

	[Fact]
	public void MenuOpensTheCarSelectTheStorePagesAndTheSettings()
	{
		// Press holds the button for a single frame, so the gray shade and the click sound show
		// before release. The page opens only on release.
		Assert.True(Program.Press("More"));
		Assert.Equal(Color.gray, Shade("More"));
		Assert.Equal(1, Count("plays click"));
		Program.Release();
		Assert.Equal(Color.white, Shade("More"));
		Assert.Equal(1, Count("opens https://play.google.com/store/apps/developer?"));
		Clicks("Rate");
		Assert.Equal(1, Count("opens https://play.google.com/store/apps/details?"));
		Clicks("Setting");
		Assert.True(Shown("soundsScreen"));
		Assert.False(Shown("buttons"));
		// Opening settings loads one ad, and going on to car select loads the second.
		Assert.Equal(1, Count("ad: load"));
		Clicks("close");
		Assert.False(Shown("soundsScreen"));
		Assert.True(Shown("buttons"));
		Clicks("Start");
		Assert.Equal("CarSelectScene", Application.loadedLevelName);
		Assert.Equal(2, Count("ad: load"));
	}

	[Fact]
	public void SettingsAreSavedAndShownWhenThePanelOpens()
	{
		Clicks("Setting", "music", "sound", "m3", "close");
		// m3 saves bm=2, so the track buttons m1 to m3 save 0 to 2.
		Assert.Equal(new[] { "music=1", "sound=1", "bm=2" }, File.ReadAllLines("PlayerPrefs.txt"));
		// After the reload, the saved file alone decides which marks show.
		Program.Begin();
		Clicks("Setting");
		Assert.Equal(new[] { "track 3 mark" }, ShownSprites("track"));
		Assert.False(Shown("msc") || Shown("sond") || Shown("msci"));
		Clicks("music", "sound", "m1");
		Assert.True(Shown("msc") && Shown("sond") && Shown("msci"));
		Assert.Equal(new[] { "track 1 mark" }, ShownSprites("track"));
		Assert.Equal(0, PlayerPrefs.GetInt("music") + PlayerPrefs.GetInt("sound") + PlayerPrefs.GetInt("bm"));
	}

	[Fact]
	public void SoundOffMutesAndMusicOnPlaysOnlyTheChosenTrack()
	{
		PlayerPrefs.SetInt("bm", 1);
		// A frame lets the scripts see prefs that were set outside them. With bm set to 1, only
		// the second track is active.
		Program.Frames(1);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(new[] { "music 2" }, Engine.objects.Where(o => o.activeInHierarchy && o.name.StartsWith("music ")).Select(o => o.name));
		PlayerPrefs.SetInt("sound", 1);
		PlayerPrefs.SetInt("music", 1);
		Program.Frames(1);
		Assert.Equal(0f, AudioListener.volume);
		Assert.DoesNotContain(Engine.objects, o => o.activeInHierarchy && o.name.StartsWith("music "));
	}

	[Fact]
	public void CarSelectBrowsesTheSixCars()
	{
		Clicks("Start");
		float turn = Get("cars").transform.localEulerAngles.y;
		Program.Frames(3);
		// The stand turns 1 degree a frame about y, so 3 frames add 3.
		Assert.Equal(turn + 3, Get("cars").transform.localEulerAngles.y);
		Assert.False(Shown("left"));
		Clicks("right");
		Assert.True(Shown("car 2") && Shown("left") && Shown("locked"));
		Assert.False(Shown("car 1") || Shown("play"));
		Assert.Equal("speed bar 2", Sprite("bar"));
		Clicks("right", "right", "right", "right");
		Assert.True(Shown("car 6"));
		Assert.False(Shown("car 5") || Shown("right"));
		Assert.Equal("speed bar 6", Sprite("bar"));
		Clicks("left", "left", "left", "left", "left");
		Assert.True(Shown("car 1") && Shown("play") && Shown("right"));
		Assert.False(Shown("car 2") || Shown("left") || Shown("locked"));
		Assert.Equal("speed bar 1", Sprite("bar"));
		// The picked thumbnail stays white and the others turn gray. Among the colour buttons, the
		// current paint is the gray one, so picking 4 moves the gray from 1 to 4.
		Clicks("c2");
		Assert.Equal(Color.white, Shade("c2"));
		Assert.Equal(Color.gray, Shade("c"));
		Assert.Equal(Color.gray, Shade("1"));
		Clicks("4");
		Assert.Equal(Color.gray, Shade("4"));
		Assert.Equal(Color.white, Shade("1"));
	}

	[Fact]
	public void ColourButtonsPaintTheCarOnShow()
	{
		Clicks("Start", "3");
		Assert.Equal(new[] { "car 1 in paint 3" }, ShownSprites("car "));
		Clicks("right", "5");
		// Car 2 starts in paint 1 and then takes paint 5.
		Assert.Equal(new[] { "car 2 in paint 5" }, ShownSprites("car "));
	}

	[Fact]
	public void BuyingACarTakesItsPriceAndUnlocksIt()
	{
		PlayerPrefs.SetInt("dollors", 80000);
		Clicks("Start", "right", "buy");
		Assert.True(Shown("sure"));
		Clicks("no");
		Assert.False(Shown("sure"));
		Clicks("buy", "yes");
		Assert.Equal("GameModeScene", Application.loadedLevelName);
		// 80000 less car 2's 75000 leaves 5000, and buying goes straight on to the game mode
		// scene.
		Assert.Equal(5000, PlayerPrefs.GetInt("dollors"));
		Clicks("back", "right");
		Assert.True(Shown("play"));
		Assert.False(Shown("locked"));
		Assert.Equal("5000", Text("dollors"));
	}

	[Theory]
	[InlineData(2, 75000)]
	[InlineData(3, 100000)]
	[InlineData(4, 130000)]
	[InlineData(5, 170000)]
	[InlineData(6, 200000)]
	public void EachLockedCarShowsItsPriceAndShortfall(int car, int price)
	{
		PlayerPrefs.SetInt("dollors", 1000);
		Clicks("Start");
		for (int n = 1; n < car; n++)
		{
			Clicks("right");
		}
		Assert.True(Shown("locked"));
		Assert.False(Shown("play"));
		Assert.Equal("price of car " + car, Sprite("cost"));
		Clicks("buy");
		// The shortfall is the price less the coins held; for car 4 it is 130000 - 1000 = 129000.
		Assert.Equal((price - 1000).ToString(), GameObject.Find("needDollor").GetComponent<GUIText>().text);
		Clicks("close");
		Assert.False(Shown("more"));
		// Coming back from the other side shows the same car.
		string[] away = car < 6 ? new[] { "right", "left" } : new[] { "left", "right" };
		// Car 6 has no right arrow, so for car 6 the round trip goes left and then right.
		Clicks(away);
		Assert.Equal("price of car " + car, Sprite("cost"));
		// Ownership is read when a car is shown again, so after this save, leaving and coming back
		// shows the play button.
		PlayerPrefs.SetInt("car" + car, 1);
		Clicks(away);
		Assert.True(Shown("play"));
		Assert.False(Shown("locked"));
	}

	[Fact]
	public void BuyingNeedsTheWholePriceAndAnOpenPanelHoldsTheOtherButtons()
	{
		// This is one coin short of car 2's 75000.
		PlayerPrefs.SetInt("dollors", 74999);
		Clicks("Start", "right", "buy");
		Assert.True(Shown("more"));
		Assert.False(Shown("sure"));
		// While the more panel is open, right, paint 3 and back change nothing.
		Clicks("right", "3", "back");
		Assert.Equal("CarSelectScene", Application.loadedLevelName);
		Assert.Equal(new[] { "car 2 in paint 1" }, ShownSprites("car "));
		// Exactly the price is enough, and the purchase takes all of it.
		PlayerPrefs.SetInt("dollors", 75000);
		Program.Begin();
		Clicks("Start", "right", "buy");
		Assert.True(Shown("sure"));
		Clicks("left", "back");
		Assert.True(Shown("car 2"));
		Clicks("yes");
		Assert.Equal(0, PlayerPrefs.GetInt("dollors"));
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
	}

	[Fact]
	public void CarSelectGoesBackToTheMenuOrOnToTheGameMode()
	{
		Clicks("Start", "back");
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Clicks("Start", "play");
		Assert.Equal("GameModeScene", Application.loadedLevelName);
	}

	[Fact]
	public void GameModeLoadsThePlaySceneThroughTheLoadingScene()
	{
		Clicks("Start", "play", "back");
		Assert.Equal("CarSelectScene", Application.loadedLevelName);
		Clicks("play", "1");
		Assert.Equal("PlayScene", Application.loadedLevelName);
		Assert.False(GameModeScript.is2way);
		Program.Begin();
		Clicks("Start", "play");
		Assert.True(Program.Press("2"));
		// Releasing by hand and running single frames shows the loading scene for one frame.
		// Release would settle straight through both loads.
		Input.mouseButtonHeld = false;
		Program.Frames(1);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Program.Frames(1);
		Assert.Equal("PlayScene", Application.loadedLevelName);
		Assert.True(GameModeScript.is2way);
	}

	[Fact]
	public void PlaySceneShowsTheChosenCarAndRoad()
	{
		PlayerPrefs.SetInt("car3", 1);
		Clicks("Start", "right", "right", "play", "2");
		Assert.True(Shown("way2"));
		Assert.False(Shown("way1"));
		// Rigs have no parent, so activeSelf is enough here. Owning car 3 lets play go on from it.
		Assert.Equal(new[] { "rig 3" }, Engine.objects.Where(o => o.name.StartsWith("rig ") && o.activeSelf).Select(o => o.name));
		Assert.Equal("car 3", Sprite("body"));
	}

	[Fact]
	public void TrafficComesInALane500Ahead()
	{
		Clicks("Start", "play", "1");
		int frames = 0;
		while (Traffic.Count == 0)
		{
			Program.Frames(1);
			frames++;
		}
		// Traffic first appears between 19 and 44 frames in.
		Assert.InRange(frames, 19, 44);
		Vector3 vehicle = Traffic[0].transform.position;
		Assert.Equal(Car.position.z + 500, vehicle.z, 3);
		// These are the four lanes; the player drives in -42.7.
		Assert.Contains(vehicle.x, new[] { -45.1f, -42.7f, -39.9f, -37.4f });
		Assert.Equal("traffic", Traffic[0].transform.parent.name);
	}

	[Theory]
	[InlineData("1")]
	[InlineData("2")]
	public void OnlyTwoWayTrafficInTheRightLanesFacesThePlayer(string mode)
	{
		Clicks("Start", "play", mode);
		Program.Frames(200);
		Assert.NotEmpty(Traffic);
		foreach (GameObject vehicle in Traffic)
		{
			// Lanes -39.9 and -37.4 are the right lanes.
			bool rightLane = vehicle.transform.position.x > -40f;
			Assert.Equal(mode == "2" && rightLane ? 180f : 0f, vehicle.transform.localEulerAngles.y);
		}
	}

	[Fact]
	public void TrafficGoesWhenBehindTooFarAheadOrHit()
	{
		Clicks("Start", "play", "1");
		StopTraffic();
		// The car moves on by 2 before they are looked at: gone 21 behind, 601 ahead and when two meet;
		// kept 13 behind and 300 ahead.
		Spawn(-37.4f, -19);
		Spawn(-37.4f, 603);
		Spawn(-37.4f, 200);
		// These two are 3 apart, less than the 6 a vehicle's box is long, so they overlap and both
		// go.
		Spawn(-37.4f, 203);
		GameObject[] kept = { Spawn(-37.4f, -11), Spawn(-37.4f, 300) };
		Program.Frames(1);
		// Equal also checks order, and the kept two are the last clones made.
		Assert.Equal(kept, Traffic);
	}

	[Fact]
	public void RoadSegmentsAreAddedAheadAndRemovedBehind()
	{
		Clicks("Start", "play", "1");
		StopTraffic();
		// A segment is 600 frames of driving; each new one takes the older one's slot.
		foreach (float first in new[] { 0f, 1200f, 2400f })
		{
			// At 2 a frame, 600 frames cover 1200, the gap between segments.
			Program.Frames(600);
			Assert.Equal(new[] { first, first + 1200 }, Engine.objects.Where(o => o.name.StartsWith("road")).Select(o => o.transform.position.z).OrderBy(z => z));
		}
	}

	[Fact]
	public void CameraFollows15BehindTheCar()
	{
		Clicks("Start", "play", "1");
		StopTraffic();
		Program.Frames(50);
		// The camera is made at z -1229.42, 15 behind the car's -1214.42, and it keeps that gap.
		Assert.Equal(Car.position.z - 15, GameObject.Find("camera").transform.position.z, 3);
	}

	[Fact]
	public void CrashEndsTheRunAndSavesItsCoinsOnce()
	{
		PlayerPrefs.SetInt("dollors", 1000);
		Clicks("Start", "play", "1");
		// A vehicle in the next lane 40 ahead ends up counted as overtaken, and one in the car's
		// own lane 60 ahead is hit.
		Spawn(-45.1f, 40);
		Spawn(Car.position.x, 60);
		Program.Frames(40);
		Assert.True(Shown("failedview"));
		Assert.False(Shown("buttons") || Shown("wheel"));
		float stopped = Car.position.z;
		Program.Frames(100);
		Assert.Equal(stopped, Car.position.z);
		// The distance is the whole units driven since the start z. For example, 150 shows "0.15"
		// and earns 150 / 10 + 20 = 35 coins, which saves 1035.
		int distance = (int)(Car.localPosition.z + 1214.42f);
		Assert.Equal((distance / 1000f).ToString(), Text("totaldistance"));
		Assert.Equal("1", Text("overtaketext"));
		Assert.Equal((distance / 10 + 20).ToString(), Text("totaldollorText"));
		// This is read after 100 more frames, so the coins were added once and not on every frame.
		Assert.Equal(1000 + distance / 10 + 20, PlayerPrefs.GetInt("dollors"));
		Assert.Equal(PlayerPrefs.GetInt("dollors").ToString(), Text("Dollorstext"));
	}

	[Fact]
	public void PauseStopsTheCarAndResumeMovesItAgain()
	{
		Clicks("Start", "play", "1", "pause");
		float z = Car.position.z;
		Program.Frames(10);
		Assert.Equal(z, Car.position.z);
		Assert.True(Shown("pauseview"));
		Assert.False(Shown("pause"));
		Clicks("resume");
		Program.Frames(10);
		// Ten frames at 2 a frame add 20.
		Assert.Equal(z + 20, Car.position.z, 3);
		Assert.False(Shown("pauseview"));
		Assert.True(Shown("pause"));
	}

	[Fact]
	public void EndButtonsRestartOrGoToTheMenuOrGarage()
	{
		Clicks("Start", "play", "1", "pause", "restart");
		Assert.Equal("PlayScene", Application.loadedLevelName);
		// Restarting from the pause panel puts the time scale back to 1.
		Assert.Equal(1f, Time.timeScale);
		Clicks("pause", "garage");
		Assert.Equal("CarSelectScene", Application.loadedLevelName);
		Clicks("play", "1", "pause", "menu");
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		// Start, restart (twice), garage and menu.
		Assert.Equal(5, Count("ad: load"));
		// Each of the eleven clicks in this test plays one click sound.
		Assert.Equal(11, Count("plays click"));
	}
}
