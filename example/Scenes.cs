/*
 * Builds each scene's objects when the engine loads a scene by name: Build picks the scene, and
 * the helpers make plain objects, buttons the pointer can hit, texts, a tagged main camera and
 * road segments, then hand them to the game's scripts through their fields. Every object joins the
 * loaded scene as it is made, and objects passed to Engine.Prefab leave it again to serve only as
 * templates for clones. Panels and whole player rigs start hidden. The engine starts only active
 * behaviours, so a script on a hidden object runs its Start only once something shows that object.
 */
using UnityEngine;

/// <summary>
/// Builds the scenes that the scripts load, in place of the editor's scenes: just the objects that the
/// scripts find, hit or are handed, with blank sprites named after what they show.
/// </summary>
public static class Scenes
{
	// Each button gets its own x, so that the pointer can reach it.
	static int buttons;

	/// <summary>
	/// The player car's x and its camera's x. Traffic in the tests comes in at -45.1, -42.7, -39.9
	/// or -37.4, so the car drives in the second of those lanes.
	/// </summary>
	static readonly float lane = -42.7f;

	public static void Build(string name)
	{
		// Reset on each build, so the first button of every scene sits at x 3, the next at 6 and
		// so on. The count is static, so without the reset it would keep growing from one load to
		// the next.
		buttons = 0;
		// A name not listed here builds nothing and leaves an empty scene.
		switch (name)
		{
		case "MenuScene":
			Menu();
			break;
		case "CarSelectScene":
			CarSelect();
			break;
		case "GameModeScene":
			GameMode();
			break;
		case "LoadingScene":
			Make("loading", null, "loading screen").AddComponent<LoadingScript>();
			break;
		case "PlayScene":
			Play();
			break;
		}
	}

	static GameObject Make(string name, Transform parent, string sprite = null)
	{
		GameObject made = new GameObject(name);
		// The parent setter keeps the world position, so an object made under a parent stays at
		// the world origin, with a localPosition of minus the parent's position, until a caller
		// sets localPosition.
		made.transform.parent = parent;
		if (sprite != null)
		{
			// Each sprite is a new blank one that carries only its name, which is what Screen and
			// the tests read.
			made.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
		}
		return made;
	}

	static GameObject Hidden(GameObject made)
	{
		made.SetActive(false);
		return made;
	}

	static GameObject Button(string name, Transform parent, string sprite)
	{
		GameObject button = Make(name, parent, sprite);
		// With a box 2 wide, the third button covers x 8 to 10 and the fourth starts at 11, so a
		// ray aimed at one button's centre meets no other button. The z of 10 keeps buttons at or
		// beyond the camera's z, since Raycast looks only there.
		button.transform.localPosition = new Vector3(3 * ++buttons, 0, 10);
		button.AddComponent<Collider>().size = new Vector3(2, 2, 1);
		return button;
	}

	static TextMesh Text(string name, Transform parent)
	{
		return Make(name, parent).AddComponent<TextMesh>();
	}

	static T MainCamera<T>() where T : MonoBehaviour, new()
	{
		GameObject camera = Make("Main Camera", null);
		// The tag lets Camera.main find this camera. It is made first in each scene that uses it,
		// so it is also the first active camera, which Program.Press aims from.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// This clip is what the "plays click" lines that the tests count print.
		camera.AddComponent<AudioSource>().clip = "click";
		return camera.AddComponent<T>();
	}

	// The three music tracks; SoundactiveScript shows the chosen one.
	static void Music()
	{
		SoundactiveScript player = Make("soundactive", null).AddComponent<SoundactiveScript>();
		GameObject[] tracks = new GameObject[3];
		for (int n = 0; n < 3; n++)
		{
			// Each track is made hidden. In the tests, exactly the chosen track ends up active,
			// and none is active when music is off.
			tracks[n] = Hidden(Make("music " + (n + 1), player.transform));
			tracks[n].AddComponent<AudioSource>().clip = "music " + (n + 1);
		}
		player.m1 = tracks[0];
		player.m2 = tracks[1];
		player.m3 = tracks[2];
	}

	static void Menu()
	{
		MenuScript menu = MainCamera<MenuScript>();
		// The four menu buttons share one parent, so hiding "buttons" hides them all, as happens
		// while the settings panel is open.
		menu.buttons = Make("buttons", null);
		foreach (string name in new[] { "Start", "More", "Rate", "Setting" })
		{
			Button(name, menu.buttons.transform, name + " button");
		}
		// The panel starts hidden. Its buttons are counted after the menu's, at x 15 to 30, so
		// none shares an x with a menu button.
		menu.soundsScreen = Hidden(Make("soundsScreen", null, "settings panel"));
		Transform panel = menu.soundsScreen.transform;
		foreach (string name in new[] { "music", "sound", "m1", "m2", "m3", "close" })
		{
			Button(name, panel, name + " button");
		}
		// SoundScript sits on the hidden panel, so its Start first runs when Setting shows the
		// panel.
		SoundScript settings = menu.soundsScreen.AddComponent<SoundScript>();
		settings.msc = Make("msc", panel, "music on mark");
		settings.msci = Make("msci", panel, "sound on icon");
		settings.sond = Make("sond", panel, "sound on mark");
		settings.mu1 = Make("mu1", panel, "track 1 mark");
		settings.mu2 = Make("mu2", panel, "track 2 mark");
		settings.mu3 = Make("mu3", panel, "track 3 mark");
		Music();
	}

	static void CarSelect()
	{
		CarSelectSceneScript select = MainCamera<CarSelectSceneScript>();
		Transform view = select.transform;
		select.cam = select.GetComponent<Camera>();
		select.cars = Make("cars", null).transform;
		// Turned 270 about x. The car stand then gains 1 degree of y per frame in the tests.
		select.cars.localEulerAngles = new Vector3(270, 0, 0);
		// These are the script's own arrays, so filling paints[c][p] fills select.car1 to car6
		// directly.
		GameObject[][] paints = { select.car1, select.car2, select.car3, select.car4, select.car5, select.car6 };
		for (int c = 0; c < 6; c++)
		{
			select.car[c] = Make("car " + (c + 1), select.cars);
			// Only car 1 starts shown, and within each car only paint 1.
			select.car[c].SetActive(c == 0);
			for (int p = 0; p < 6; p++)
			{
				paints[c][p] = Make("paint " + (p + 1), select.car[c].transform, "car " + (c + 1) + " in paint " + (p + 1));
				paints[c][p].SetActive(p == 0);
			}
			select.bars[c] = new Sprite("speed bar " + (c + 1));
		}
		// Price sprites exist only for cars 2 to 6, so costs[c] is the sprite for car c + 2; for
		// example, costs[0] is car 2's.
		for (int c = 0; c < 5; c++)
		{
			select.costs[c] = new Sprite("price of car " + (c + 2));
		}
		select.bar = Make("bar", null).AddComponent<SpriteRenderer>();
		select.bar.sprite = select.bars[0];
		// The locked, more and sure panels hang under the camera object and start hidden. Raycast
		// sees only active colliders, so buy, close, yes and no can be hit only while their panel
		// is shown.
		select.locked = Hidden(Make("locked", view, "locked panel"));
		Button("buy", select.locked.transform, "buy button");
		select.cost = Make("cost", select.locked.transform).AddComponent<SpriteRenderer>();
		select.more = Hidden(Make("more", view, "need more coins panel"));
		Button("close", select.more.transform, "close button");
		select.needDollor = Make("needDollor", select.more.transform).AddComponent<GUIText>();
		select.sure = Hidden(Make("sure", view, "buy this car panel"));
		Button("yes", select.sure.transform, "yes button");
		Button("no", select.sure.transform, "no button");
		// The left arrow starts hidden because the first car is on show.
		select.left = Hidden(Button("left", view, "left arrow"));
		select.right = Button("right", view, "right arrow");
		select.playbutton = Button("play", view, "play button");
		Button("back", view, "back button");
		Transform colors = Make("colors", null).transform;
		for (int n = 1; n <= 6; n++)
		{
			Button(n.ToString(), colors, "paint " + n + " button");
		}
		Transform thumbnails = Make("carbtm", null).transform;
		// The thumbnail names c and c1 to c5 belong to cars 1 to 6 in that order.
		string[] names = { "c", "c1", "c2", "c3", "c4", "c5" };
		for (int c = 0; c < 6; c++)
		{
			Button(names[c], thumbnails, "thumbnail of car " + (c + 1));
		}
		select.dollors = Text("dollors", null);
	}

	static void GameMode()
	{
		MainCamera<GameModeScript>();
		Button("1", null, "one way button");
		Button("2", null, "two way button");
		Button("back", null, "back button");
	}

	static void Play()
	{
		// Only one road sprite is shown per mode; the tests see way2 shown in two-way.
		SelectplaycarScript select = Make("player cars", null).AddComponent<SelectplaycarScript>();
		select.way1 = Hidden(Make("way1", null, "one-way road"));
		select.way2 = Hidden(Make("way2", null, "two-way road"));
		Transform traffic = Make("traffic", null).transform;
		// This road leaves the scene as the template for new segments. The two live segments sit
		// at z -1200 and 0, 1200 apart.
		GameObject road = Engine.Prefab(Road(0));
		GameObject two = Road(-1200), one = Road(0);
		GameObject[] vehicles = new GameObject[8];
		string[] names = { "car1", "car2", "car3", "car4", "policecar", "truck", "bus", "ambulance" };
		for (int n = 0; n < 8; n++)
		{
			// Each vehicle gets a Rigidbody with zero velocity. Physics.Step skips any pair in
			// which neither collider has a Rigidbody, so without it two vehicles that meet would
			// get no message.
			vehicles[n] = Make(names[n], null, names[n]);
			vehicles[n].tag = "TraficCArs";
			vehicles[n].AddComponent<Collider>().size = new Vector3(2, 2, 6);
			vehicles[n].AddComponent<Rigidbody>();
			vehicles[n].AddComponent<Traficcardestoryscript>();
			Engine.Prefab(vehicles[n]);
		}
		for (int n = 0; n < 6; n++)
		{
			// There are six hidden rigs, one per car, each with its own car, path and traffic
			// scripts. Hidden behaviours never start, so only the rig that the script shows lays
			// road and spawns traffic.
			select.car1[n] = Hidden(Make("rig " + (n + 1), null));
			GameObject car = Car(n + 1, select.car1[n].transform);
			PathIncreaserScript path = car.AddComponent<PathIncreaserScript>();
			path.pathprefab = road;
			path.one = one;
			path.two = two;
			TraficGenratorScript generator = car.AddComponent<TraficGenratorScript>();
			generator.car1Prefab = vehicles[0];
			generator.car2Prefab = vehicles[1];
			generator.car3Prefab = vehicles[2];
			generator.car4Prefab = vehicles[3];
			generator.policecarPrefab = vehicles[4];
			generator.truckPrefab = vehicles[5];
			generator.busPrefab = vehicles[6];
			generator.ambulancePrefab = vehicles[7];
			// Every generator parents its clones under this one traffic object.
			generator.parent = traffic;
		}
		Music();
	}

	// A road segment with the triggers that PathIncreaserScript looks for near its start.
	static GameObject Road(float z)
	{
		GameObject road = Make("road", null);
		road.transform.position = new Vector3(0, 0, z);
		// The triggers sit at the segment's z minus 590 and minus 500. At a height of 10 around y
		// 100 they span y 95 to 105, which takes in the car at 101.8, and a width of 200 covers
		// every lane.
		Trigger("pathRemover", road.transform, -590);
		Trigger("pathIncreaser", road.transform, -500);
		return road;
	}

	static void Trigger(string name, Transform road, float z)
	{
		GameObject trigger = Make(name, road);
		trigger.transform.localPosition = new Vector3(0, 100, z);
		Collider box = trigger.AddComponent<Collider>();
		box.size = new Vector3(200, 10, 1);
		box.isTrigger = true;
	}

	// The player car with its camera and the play screen's panels. Nothing in src/ steers it, so its
	// Rigidbody drives it forward; the wide short trigger counts a vehicle in the next lane, the long solid
	// box crashes into one in its own lane.
	static GameObject Car(int number, Transform rig)
	{
		GameObject car = Make("car", rig);
		car.tag = "CAR";
		// The car starts 1214.42 behind the rig's origin, and the crash test adds that number back
		// to get the distance driven.
		car.transform.localPosition = new Vector3(lane, 101.8f, -1214.42f);
		// The car moves 2 a frame, times Time.timeScale, so a time scale of 0 holds it still.
		car.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 2);
		car.AddComponent<Collider>().size = new Vector3(2, 2, 44);
		// Overlap needs the x gap to be below half the summed widths. Against a 2 wide vehicle,
		// the solid box meets only a gap under 2, its own lane. This trigger reaches a gap under
		// 4.5, so it takes -45.1 and -39.9 (2.4 and 2.8 away) but not -37.4 (5.3 away).
		Collider side = car.AddComponent<Collider>();
		side.size = new Vector3(7, 2, 4);
		side.isTrigger = true;
		Make("body", car.transform, "car " + number);
		failed1 player = car.AddComponent<failed1>();
		player.wheel = Make("wheel", car.transform, "wheels");
		player.parent = rig;

		GameObject view = Make("camera", rig);
		// The camera sits 15 behind the car and 8.2 above it, the gap the camera test checks.
		view.transform.localPosition = new Vector3(lane, 110, -1229.42f);
		player.camra = view.transform;
		player.cam = view.AddComponent<Camera>();
		view.AddComponent<camaraScript>().car = car.transform;
		view.AddComponent<playscensounds>().cam = player.cam;
		view.AddComponent<AudioSource>().clip = "click";
		player.buttons = Make("buttons", view.transform);
		Button("pause", player.buttons.transform, "pause button");
		Button("break", player.buttons.transform, "brake pedal");
		player.distancetext = Text("distancetext", view.transform);
		player.pauseview = Hidden(Make("pauseview", view.transform, "pause panel"));
		Button("resume", player.pauseview.transform, "resume button");
		player.failedview = Hidden(Make("failedview", view.transform, "end panel"));
		// Each panel gets its own restart, menu and garage buttons, each at its own x. Find sees
		// only active objects, so a name reaches the button on whichever panel is shown.
		foreach (GameObject panel in new[] { player.pauseview, player.failedview })
		{
			Button("restart", panel.transform, "restart button");
			Button("menu", panel.transform, "menu button");
			Button("garage", panel.transform, "garage button");
		}
		Transform end = player.failedview.transform;
		player.totaldistance = Text("totaldistance", end);
		player.overtaketext = Text("overtaketext", end);
		player.totaldistanceDolarText = Text("totaldistanceDolarText", end);
		player.overtakedollarText = Text("overtakedollarText", end);
		player.totaldollorText = Text("totaldollorText", end);
		player.Dollorstext = Text("Dollorstext", end);
		// The coins object starts hidden, and its text child is hidden with it.
		player.adddollor = Hidden(Make("adddollor", end, "coins")).transform;
		player.adddollortext = Text("adddollortext", player.adddollor);
		return car;
	}
}
