// The example's part of the engine: it puts the scenes together in code, as Unity's scene files
// would, and holds the resources. Textures, clips and prefabs are blank placeholders with the names
// the scripts load.
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	static GameObject[] roads;
	static GameObject[] obstacles;
	static GameObject wrongWay;

	public static void Register()
	{
		// Player.scenes and the resources are static and outlive level loads. The early return
		// keeps repeated calls, such as the one in each test's constructor, from rebuilding
		// prefabs that loaded levels already refer to.
		if (Player.scenes.Count > 0)
			return;
		// Every name here becomes a blank Texture resource, so Resources.Load finds it. Each name
		// must match, character for character, the name a script or Obj asks for.
		foreach (string name in "bar_0,bar_1,bar_2,bar_3,bar_4,bar_5,bar_6,1_india,2_china_buy,2_china,3_uk _buy,3_uk,4_france_buy,4_france,5_usa_buy,5_usa,6_uae_buy,6_uae,2,3,4,5,6,7,8".Split(','))
			Player.resources[name] = new Texture { name = name };
		// Resource builds the object, takes it out of the scene and stores it, so the car exists
		// only as copies.
		GameObject car = Resource("0_Race");
		car.AddComponent<Rigidbody>();
		Box(car, 2, false);
		car.AddComponent<WheelCollider>();
		// The controller's vehicle points at the prefab. Instantiate repoints fields that refer to
		// the source object, so each clone's controller gets its own clone.
		car.AddComponent<SkidmarkController>().vehicle = car;
		// Pickups are trigger boxes, so touching the car sends OnTriggerEnter rather than
		// OnCollisionEnter.
		Box(Resource("coin"), 1, true).gameObject.AddComponent<collisiondetect>();
		Box(Resource("Petrol_Up"), 1, true).gameObject.AddComponent<petrolupscript>();
		Box(Resource("Life_Up"), 1, true).gameObject.AddComponent<powerup_script>();
		// Panel also tags the object "Pause" and shows a texture named after it in lower case.
		Panel("Pause_Screen").AddComponent<resumetotalgame>();
		Panel("Tutorial").AddComponent<closetutorial>();
		Resource("insufficantcoins").AddComponent<GUITexture>().texture = new Texture { name = "insufficantcoins" };
		Resource("Sparks");
		// There are 14 road prefabs named "Road 1" to "Road 14", and 2 obstacle prefabs.
		roads = Enumerable.Range(1, 14).Select(i => Player.Prefab(new GameObject("Road " + i))).ToArray();
		obstacles = Enumerable.Range(1, 2).Select(i => Player.Prefab(new GameObject("Obstacle " + i))).ToArray();
		foreach (GameObject obstacle in obstacles)
		{
			obstacle.AddComponent<ob_transjs>();
			obstacle.AddComponent<testing>();
			// Each obstacle gets a solid box of 2 and a larger trigger box of 2.5. The car's box
			// of 2 meets the trigger box when the centres are within 2.25, and the solid box
			// within 2.
			Box(obstacle, 2, false);
			Box(obstacle, 2.5f, true);
		}
		// Wrong Way is built as a scene object, then taken out, so it shows only when a script
		// instantiates it.
		wrongWay = Player.Prefab(Obj("Wrong Way", null, "wrong_way"));
		Player.scenes["Main Menu"] = MainMenu;
		// Both level names build the same race scene.
		Player.scenes["Mumbai"] = Player.scenes["China"] = Race;
	}

	public static void MainMenu()
	{
		GameObject coins = Obj("Coins");
		coins.AddComponent<updatecoins>().coins_Text = coins.AddComponent<GUIText>();
		GameObject shopCoins = Obj("Shop Coins");
		shopCoins.AddComponent<GUIText>();
		shopCoins.AddComponent<updatescr>();
		string[] tracks = { "India", "China", "UK", "France", "USA", "UAE" };
		string[] textures = { "1_india", "2_china_buy", "3_uk _buy", "4_france_buy", "5_usa_buy", "6_uae_buy" };
		for (int i = 0; i < tracks.Length; i++)
		{
			GameObject track = Obj(tracks[i], null, textures[i]);
			track.AddComponent<OpenTrack>().ClickSound = track.AddComponent<AudioSource>();
		}
		for (int i = 2; i <= 8; i++)
			Obj("Car " + i, null, "" + i).AddComponent<buycar>();
		GameObject board = Obj("Leaderboard", null, "leaderboard");
		// An inactive object is not live: Find misses it and its scripts get no frames until it is
		// set active.
		board.active = false;
		GameObject button = Obj("Leaderboard Button", null, "leaderboard_button");
		leaderboardscr showBoard = button.AddComponent<leaderboardscr>();
		showBoard.leaderboard = board;
		showBoard.ac = button.AddComponent<AudioSource>();
		GameObject facebook = Obj("Facebook", null, "facebook");
		facebook.tag = "fb";
		// "Not Now" is a child of "Facebook". It is live only while Facebook is, and destroying
		// Facebook destroys it too.
		Obj("Not Now", facebook.transform, "not_now").AddComponent<notnowscr>();
		Obj("Backdrop").AddComponent<patches_sample>().patchesPrefabs = roads;
	}

	public static void Race()
	{
		// The tag is what Camera.main looks for.
		GameObject camera = Obj("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		PatchesRandomizer road = camera.AddComponent<PatchesRandomizer>();
		camera.AddComponent<SmoothFollow>();
		road.ac = camera.AddComponent<AudioSource>();
		road.patchesPrefabs = roads;
		road.obstacles = obstacles.ToList();
		road.rev = wrongWay;
		road.scoreText = Obj("Score").AddComponent<GUIText>();
		road.coinText = Obj("Coin Count").AddComponent<GUIText>();
		// Both bars start on the full texture, bar_6.
		road.fuel = Obj("Fuel", null, "bar_6");
		road.powerUp = Obj("Power", null, "bar_6");
		// An Obj made with a texture carries a GUITexture, so guiTexture returns it.
		road.lowFuel = Obj("Low Fuel", null, "low_fuel").guiTexture;
		road.lowPower = Obj("Low Power", null, "low_power").guiTexture;
		// Setting active on a component sets its whole object's active flag.
		road.lowFuel.active = road.lowPower.active = false;
		road.mobileCntrl = Obj("Controls", null, "controls");
		GameObject over = road.gameoverYes = Obj("Game Over", null, "game_over");
		// The game-over panel starts inactive, so its child texts and buttons are not live either.
		over.active = false;
		updatescorecoins totals = over.AddComponent<updatescorecoins>();
		totals.score_Text = Obj("Best Score", over.transform).AddComponent<GUIText>();
		totals.coins_Text = Obj("Total Coins", over.transform).AddComponent<GUIText>();
		Obj("Retry", over.transform, "retry").AddComponent<retryscript>();
		Obj("Menu", over.transform, "menu").AddComponent<main_menu>();
		road.parentPath = Obj("Path");
		road.parentCoins = Obj("Coins");
		road.parentObstacles = Obj("Obstacles");
		GameObject music = Obj("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<Game_BG>().bgs = new[] { new AudioClip { name = "music_1" }, new AudioClip { name = "music_2" } };
		Transform dashboard = Obj("Dashboard").transform;
		GameObject pause = Obj("Pause", dashboard, "pause");
		pause.AddComponent<pausegame>().ac = pause.AddComponent<AudioSource>();
		Obj("Help", dashboard, "help").AddComponent<helpjs>();
		GameObject reset = Obj("Reset", dashboard, "reset");
		reset.AddComponent<resetcar>();
		reset.AddComponent<resetscr>();
		GameObject skidmarks = Obj("Skidmarks");
		skidmarks.AddComponent<MeshFilter>();
		skidmarks.AddComponent<Skidmarks>();
	}

	// The live object of that name gets OnMouseDown, then one frame runs, and the first frame of a
	// level it loads, as the player can act only once that level is on screen.
	public static void Click(string name)
	{
		GameObject.Find(name).SendMessage("OnMouseDown");
		if (Player.Frame())
			Player.Frame();
	}

	// The car's velocity is (sideways, 0, speed) units a second for that many frames, then it stops.
	public static void Drive(int frames, float speed, float sideways = 0)
	{
		GameObject car = GameObject.Find("Car");
		car.rigidbody.velocity = new Vector3(sideways, 0, speed);
		for (int i = 0; i < frames; i++)
			Player.Frame();
		// Zeroing the velocity keeps later frames, such as those of a wait, from moving the car.
		car.rigidbody.velocity = Vector3.zero;
	}

	public static void Wait(float seconds)
	{
		// Runs frames while i < seconds * 60, so 1 second is 60 frames and a fraction of a frame
		// rounds up to a whole one.
		for (int i = 0; i < seconds * 60; i++)
			Player.Frame();
	}

	// The screen: the level, each live GUIText and GUITexture, the car and the skid marks.
	public static string Show()
	{
		// The level comes first, then one line per live GUIText (its text) or GUITexture (its
		// texture name, empty when it has no texture).
		var lines = Player.Live<Component>().Where(c => c is GUIText || c is GUITexture)
			.Select(c => c.gameObject.name + ": " + (c is GUIText text ? text.text : ((GUITexture)c).texture?.name)).Prepend("level: " + Application.loadedLevelName);
		GameObject car = GameObject.Find("Car");
		if (car)
			lines = lines.Append("car: " + car.transform.position);
		// Every three triangle indices make one triangle, summed over all live mesh filters.
		int triangles = Player.Live<MeshFilter>().Sum(m => m.mesh.triangles.Length / 3);
		if (triangles > 0)
			lines = lines.Append("skid mark triangles: " + triangles);
		return string.Join("\n", lines);
	}

	/// <summary>
	/// Registering a name twice replaces the earlier resource.
	/// </summary>
	static GameObject Resource(string name) => (GameObject)(Player.resources[name] = Player.Prefab(new GameObject(name)));

	static GameObject Panel(string name)
	{
		GameObject panel = Resource(name);
		panel.tag = "Pause";
		panel.AddComponent<GUITexture>().texture = new Texture { name = name.ToLower(CultureInfo.InvariantCulture) };
		return panel;
	}

	/// <summary>
	/// An object may carry several boxes; Contacts checks each of them separately.
	/// </summary>
	static Collider Box(GameObject obj, float size, bool trigger)
	{
		Collider box = obj.AddComponent<Collider>();
		box.size = new Vector3(size, size, size);
		box.isTrigger = trigger;
		return box;
	}

	// A scene object, under a parent, showing a texture: a loaded one, else a blank one of that name.
	static GameObject Obj(string name, Transform parent = null, string texture = null)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		if (texture != null)
			obj.AddComponent<GUITexture>().texture = Resources.Load(texture) as Texture ?? new Texture { name = texture };
		return obj;
	}
}
