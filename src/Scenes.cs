/*
 * Build chooses a builder by scene name. Start, Menu and End each have their own, and every other
 * name goes to the level builder, with the tutorial flag set only for "Tutorial". Each small
 * helper makes one GameObject through Obj, parents it and adds one component, so every builder is
 * a chain of these calls whose results are written into the public fields of the game scripts. A
 * level first builds its prefabs and takes them out of the live set with Prefab, then hands them
 * to the generators, the probe and the border spawners as references. The tutorial path returns
 * before the shop and the result screen are made, so those exist only in the four missions.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The program's own start: builds each scene's objects, components, references and inspector values in
/// code, in place of the engine's scene files. Prefabs are built as originals that are not live.
/// </summary>
public static class Scenes {

	/// <summary>
	/// A name's position here is its scene index, so Start is 0, Tutorial 2 and End 7, matching the
	/// numbered scene comments below; loading a scene by number looks its name up in this array.
	/// </summary>
	public static readonly string[] order = { "Start", "Menu", "Tutorial", "Level_1", "Level_2", "Level_3", "Level_4", "End" };
	/// <summary>
	/// The selected or highlighted entry gets on, at alpha 0.8.
	/// </summary>
	static readonly Color on = new Color(0.6f, 1f, 1f, 0.8f);
	/// <summary>
	/// Entries that are not selected get off, at alpha 0.5.
	/// </summary>
	static readonly Color off = new Color(1f, 1f, 1f, 0.5f);
	/// <summary>
	/// Alpha 0. A label in this colour starts invisible, and because it is fully transparent it is
	/// left out of the texts reported when its scene loads.
	/// </summary>
	static readonly Color clear = new Color(1f, 1f, 1f, 0f);

	public static void Build(string scene){
		switch (scene){
			case "Start": BuildStart(); break;
			case "Menu": BuildMenu(); break;
			case "End": BuildEnd(); break;
			// Tutorial, Level_1 to Level_4 and any name not matched above end up here; only the
			// exact string "Tutorial" turns on the tutorial set-up.
			default: BuildLevel(scene == "Tutorial"); break;
		}
	}

	//helpers
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0){
		var go = new GameObject(name);
		// The parent is set before localPosition, so x, y and z are relative to the parent; an
		// object without a parent takes them as world coordinates.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	static GameObject Hidden(string name, GameObject parent = null){
		// Deactivating the object also keeps everything later parented under it out of
		// activeInHierarchy until a script turns it on, so these serve as hidden pop-up roots.
		var go = Obj(name, parent);	go.SetActive(false);
		return go;
	}
	/// <summary>
	/// A bare marker with only a transform, used as a target position or view for the cameras.
	/// </summary>
	static Transform Point(string name, float x, float y, float z){ return Obj(name, null, x, y, z).transform; }
	static Text Label(string name, GameObject parent, string text, Color color){
		var t = Obj(name, parent).AddComponent<Text>();
		t.text = text;	t.color = color;
		return t;
	}
	static Image Picture(string name, GameObject parent, Color color){
		var i = Obj(name, parent).AddComponent<Image>();
		i.color = color;
		return i;
	}
	static Slider Bar(string name, GameObject parent, float max, float value){
		var s = Obj(name, parent).AddComponent<Slider>();
		s.maxValue = max;	s.value = value;
		return s;
	}
	static AudioSource Sound(string name, GameObject parent){ return Obj(name, parent).AddComponent<AudioSource>(); }
	static AudioClip[] Clips(string name, int count){
		var clips = new AudioClip[count];
		// Names are the base name plus an index, e.g. Clips("Grain", 3) gives "Grain 0", "Grain 1"
		// and "Grain 2".
		for (int i = 0; i < count; i++) clips[i] = new AudioClip(name + " " + i);
		return clips;
	}
	//the three damage stages 0-2
	static Mesh[] Meshes(string name){ return new[] { new Mesh(name + " 0"), new Mesh(name + " 1"), new Mesh(name + " 2") }; }
	/// <summary>
	/// The renderer starts enabled only when visible is true, so tool models can start unseen while
	/// their objects stay active.
	/// </summary>
	static GameObject Model(string name, GameObject parent, bool visible){
		var go = Obj(name, parent);
		go.AddComponent<MeshFilter>().mesh = new Mesh(name);
		go.AddComponent<MeshRenderer>().enabled = visible;
		return go;
	}
	/// <summary>
	/// Size defaults to a unit cube. Engine scales it by the object's localScale when testing
	/// overlap, so a 1x1x1 box on an object scaled 2 spans 2 units.
	/// </summary>
	static BoxCollider Box(GameObject go, bool trigger, float x = 1, float y = 1, float z = 1){
		var b = go.AddComponent<BoxCollider>();
		b.isTrigger = trigger;	b.size = new Vector3(x, y, z);
		return b;
	}
	static GameObject Camera(float x, float y, float z){
		var cam = Obj("Main Camera", null, x, y, z);
		// Camera.main finds the camera by this tag, so each scene's camera must carry it.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}
	/// <summary>
	/// Takes the part's whole object tree out of the live objects and hands the same component
	/// back, so it can be stored in fields as an original.
	/// </summary>
	static T Prefab<T>(T part) where T : Component { Engine.Prefab(part.gameObject); return part; }

	//scene 0: Global and the start screen
	static void BuildStart(){
		var global = Obj("Global");
		// Global and GlobalSound are built only in scene 0; the other builders never create them.
		var g = global.AddComponent<Global>();
		g._yourBudget = 100;	g._projectiles = 0;	g._fuel = 0;	g._data = 12;
		g._secondsLeft = 60;	g._countdown = 120;	g._cuts = 0.8f;
		var gs = global.AddComponent<GlobalSound>();
		// Only the menu background music loops; the other sounds here play once per Play.
		gs.backgroundMenu = Sound("Background Menu", global);	gs.backgroundMenu.loop = true;
		gs.cameraPan = Sound("Camera Pan", global);
		gs.solarFlare = Sound("Solar Flare", global);
		gs.solarNoise = Sound("Solar Noise", global);
		gs.alarm = Sound("Alarm", global);	gs.alarm.volume = 0.3f;
		gs.sputnikFuel = Sound("Sputnik Fuel", global);
		gs.spotlights = Sound("Spotlights", global);
		gs.menuMove = Sound("Menu Move", global);
		gs.menuSelect = Sound("Menu Select", global);
		gs.menuNot = Sound("Menu Not", global);
		gs.shopBuy = Sound("Shop Buy", global);
		gs.grain = Sound("Grain", global);
		gs.grainClips = Clips("Grain", 3);

		// The start camera sits at (0, 0, -10). Its Menu Position of (0, 2, -10) and Menu View of
		// (0, 2, 10) equal the camera position and menu view that BuildMenu sets up, so the move
		// away from this screen ends where the menu scene begins.
		var cs = Camera(0, 0, -10).AddComponent<CameraStart>();
		cs.speed = 1;	cs.countdown = 120;
		cs.mainMenu = Point("Menu Position", 0, 2, -10);
		cs.view_mainMenu = Point("Menu View", 0, 2, 10);
		cs.view_start = Point("Start View", 0, 20, 10);
		Label("Title", null, "Press [space] to start", on);
		var key = Picture("Key Hint", null, on);
		var k = key.gameObject.AddComponent<Key>();
		k.alarm = 0.3f;	k.wait = 1f;	k.pressed = new Sprite("Key Pressed");	k.pressedNot = new Sprite("Key");
		// The hint starts with the sprite of the key not pressed.
		key.sprite = k.pressedNot;
	}

	//scene 1: main menu and mission briefing
	static void BuildMenu(){
		// The menu camera starts at the same point as its Menu Position; the mission position and
		// view are the same points shifted 20 units along x.
		var cm = Camera(0, 2, -10).AddComponent<CameraMenu>();
		cm.speed = 1;	cm.countdown = 90;
		cm.mainMenu = Point("Menu Position", 0, 2, -10);
		cm.mission = Point("Mission Position", 20, 2, -10);
		cm.view_mainMenu = Point("Menu View", 0, 2, 10);
		cm.view_mission = Point("Mission View", 20, 2, 10);
		// Both spotlights start inactive.
		cm.light1 = Hidden("Spotlight 1");
		cm.light2 = Hidden("Spotlight 2");

		var menu = Obj("Main Menu");
		var mm = menu.AddComponent<MainMenu>();
		// How To Play is the only entry built with the on colour, so it starts as the highlighted
		// choice and the five others start dimmed.
		mm.tut = Label("How To Play", menu, "HOW TO PLAY", on);
		mm.mis1 = Label("Mission 1", menu, "MISSION 1", off);
		mm.mis2 = Label("Mission 2", menu, "MISSION 2", off);
		mm.mis3 = Label("Mission 3", menu, "MISSION 3", off);
		mm.mis4 = Label("Mission 4", menu, "MISSION 4", off);
		mm.quit = Label("Quit", menu, "QUIT", off);
		mm.info = Label("Info", menu, "", on);

		var mission = Obj("Mission");
		cm.menuMission = mission.AddComponent<Canvas>();
		// The disabled canvas hides the whole briefing, and Engine skips texts under a disabled
		// canvas when it reports a new scene, so none of them appear at load.
		cm.menuMission.enabled = false;
		var ms = mission.AddComponent<missionScript>();
		ms.description = Obj("Description", mission);
		ms.title = Label("Title", ms.description, "", on);
		ms.story = Label("Story", ms.description, "", off);
		ms.budgetOld = Label("Budget Old", ms.description, "", off);
		ms.budgetNew = Label("Budget New", ms.description, "", on);
		ms.startMission = Label("Start Mission", ms.description, "START MISSION", on);
		ms.backToMenu = Label("Back", ms.description, "BACK", off);
		// The replay question starts inactive. Inside it, No is built with the on colour and Yes
		// with off.
		ms.reset = Hidden("Reset", mission);
		Label("Reset Question", ms.reset, "Replay this mission? The results of it and of later missions are lost.", off);
		ms.no = Label("No", ms.reset, "NO", on);
		ms.yes = Label("Yes", ms.reset, "YES", off);
	}

	//scene 7: the end screen
	static void BuildEnd(){
		// The end camera starts at the menu camera's spot; its End View of (0, 20, 10) equals the
		// Start View used in scene 0.
		var ce = Camera(0, 2, -10).AddComponent<CameraEnd>();
		ce.speed = 1;	ce.countdown = 120;
		ce.view_mainMenu = Point("Menu View", 0, 2, 10);
		ce.view_end = Point("End View", 0, 20, 10);
		var end = Obj("GameEnd");
		end.AddComponent<GameEnd>().text = Label("End Text", end, "All four probes have flown. Thank you for playing!\nPress [space]", on);
	}

	//scenes 2-6: the tutorial and the four levels
	static void BuildLevel(bool tutorial){
		//prefabs
		var explosionPart = Obj("Explosion Part").AddComponent<ExplosionParticle>();
		// The piece is a visible model parented under the particle, so it moves with it.
		explosionPart.child = Model("Piece", explosionPart.gameObject, true).transform;
		Prefab(explosionPart);

		var explosion = Obj("Explosion").AddComponent<ParticleSystem>();
		var ex = explosion.gameObject.AddComponent<Explosion>();
		ex.parts = explosionPart.transform;	ex.amount = new Vector2(3, 6);	ex.alarm = 100;
		// A 3x3x3 trigger box; it has no Rigidbody of its own.
		Box(explosion.gameObject, true, 3, 3, 3);
		explosion.gameObject.AddComponent<Movement>();
		Prefab(explosion);

		// Debris has no Rigidbody. In Engine's physics a pair where neither side has a body is
		// skipped, so debris only reports contacts with objects that have one, such as the probe
		// and missiles.
		var debris = Model("Debris", null, true).AddComponent<Debris>();
		debris.explosion = explosion;
		Box(debris.gameObject, false);
		debris.gameObject.AddComponent<Movement>();
		Prefab(debris);

		var data = Model("Data Core", null, true).AddComponent<DataScript>();
		// The tag is set through the component, so it lands on the model's object.
		data.tag = "Data";	data.money = 5;	data.rotationSpeed = 4;
		Box(data.gameObject, true);
		data.gameObject.AddComponent<Movement>();
		Prefab(data);

		var interesting = Model("Interesting Debris", null, true).AddComponent<Debris_Scan>();
		interesting.data = data.transform;	interesting.explosion = explosion;
		// With the unit box, the 1.5 scale gives a collider 1.5 units on each side.
		interesting.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		Box(interesting.gameObject, false);
		interesting.gameObject.AddComponent<Movement>();
		Prefab(interesting);

		var scan = Obj("Scan Asteroid").AddComponent<Asteroid_Scan>();
		scan.target = new Material("Target");	scan.cleared = new Material("Cleared");	scan.money = 2;
		// The scan range is a trigger 10 wide on an unscaled object, so it reaches 5 units either
		// side in x. The rock's unit box scaled by 2 reaches only 1, so something can pass through
		// the range without touching the rock.
		scan.scanRange = Box(scan.gameObject, true, 10, 2, 2);
		scan.asteroidScanned = scan.gameObject.AddComponent<AudioSource>();
		scan.gameObject.AddComponent<Movement>();
		var rock = Model("Rock", scan.gameObject, true);
		rock.tag = "Asteroid";	rock.transform.localScale = new Vector3(2, 2, 2);
		// The rock starts with the target material; cleared is only stored on the script here.
		rock.GetComponent<MeshRenderer>().material = scan.target;
		Box(rock, false);
		Prefab(scan);

		var fuel = Model("Fuel Tank", null, true).AddComponent<Fuel>();
		fuel.tag = "Fuel";	fuel.rotationSpeed = 3;
		Box(fuel.gameObject, true);
		fuel.gameObject.AddComponent<Movement>();
		Prefab(fuel);

		var asteroid = Model("Asteroid", null, true).AddComponent<Movement>();
		asteroid.tag = "Asteroid";	asteroid.transform.localScale = new Vector3(2, 2, 2);
		asteroid.gameObject.AddComponent<Rotate>();
		Box(asteroid.gameObject, false);
		Prefab(asteroid);

		// Large asteroids carry a Rigidbody and a trigger box scaled 6, so unlike the plain
		// asteroids they can report overlaps with other bodiless objects.
		var large = Model("Large Asteroid", null, true).AddComponent<Rigidbody>();
		large.tag = "LargeAsteroid";	large.transform.localScale = new Vector3(6, 6, 6);
		Box(large.gameObject, true);
		large.gameObject.AddComponent<Movement>();
		Prefab(large);

		var missile = Model("Missile", null, true).AddComponent<Missile>();
		missile.tag = "Missile";	missile.maxSpeed = 30;	missile.explosion = explosion;
		// The missile's Rigidbody lets Engine move it by velocity every fixed step and lets it hit
		// bodiless debris and asteroids.
		missile.gameObject.AddComponent<Rigidbody>();
		Box(missile.gameObject, false);
		Prefab(missile);

		var back = Obj("Background Debris").AddComponent<BackgroundDebrisScript>();
		back.objekt = Model("Background Model", back.gameObject, true).transform;
		// Background debris gets a Rigidbody with a trigger box, so its overlaps are reported as
		// triggers, not collisions.
		back.gameObject.AddComponent<Rigidbody>();
		Box(back.gameObject, true);
		Prefab(back);

		//camera
		var cam = Camera(0, 12, -25);
		var cs = cam.AddComponent<CameraScript>();
		cs.speed = 1;	cs.countdown = 100;
		// The shopping position equals where the camera is created, so a level opens on the shop
		// view.
		cs.shopping = Point("Shopping Position", 0, 12, -25);
		cs.play = Point("Play Position", 0, 8, -16);
		cam.AddComponent<AspectRatioScript>();

		//HUD
		var hud = Obj("HUD");
		var fuelHud = Obj("Fuel HUD", hud);
		// In the tutorial the fuel bar starts full at 2080 of 2080; in missions it starts empty at
		// 0 of 540. The same slider is handed to the probe as fueSlider and to the shop as
		// guiFueSlider.
		var fuelSlider = tutorial ? Bar("Fuel Slider", fuelHud, 2080, 2080) : Bar("Fuel Slider", fuelHud, 540, 0);
		var fuelDisplay = Picture("Fuel Display", fuelHud, off);
		var dataHud = Obj("Data HUD", hud);
		var dataText = Label("Data", dataHud, "", on);
		var probesHud = Obj("Probes HUD", hud);
		// This bar is shared: the probe gets it as proSlider and the shop as guiProSlider.
		var probes = Bar("Probes", probesHud, 5, 0);
		var fuelAlert = Label("Fuel Alert", hud, "OUT OF FUEL", clear);

		//GUI
		var gui = Obj("GUI");
		var gs = gui.AddComponent<GUIscript>();
		gs.clock = Label("Clock", gui, "", on);
		gs.getMoney = Label("Money Popup", gui, "", clear);
		// getData is the same Text that the probe receives as dataCollected.
		gs.factor = 10;	gs.getData = dataText;
		var noise = gui.AddComponent<NoiseScript>();
		noise.noise = Picture("Noise", gui, clear);	noise.rangeOfChange = new Vector2(-5, 5);
		var over = gui.AddComponent<GameOverScript>();
		// The game-over and pause screens start inactive; in both, the first choice is built with
		// the on colour.
		over.over = Hidden("Game Over", gui);
		Label("Game Over Title", over.over, "GAME OVER", on);
		over.res = Label("Game Over Restart", over.over, "RESTART", on);
		over.menu = Label("Game Over Menu", over.over, "MAIN MENU", off);
		var paused = gui.AddComponent<PausedScript>();
		paused.pause = Hidden("Pause", gui);
		paused.con = Label("Pause Continue", paused.pause, "CONTINUE", on);
		paused.res = Label("Pause Restart", paused.pause, "RESTART", off);
		paused.menu = Label("Pause Menu", paused.pause, "MAIN MENU", off);
		// Added in every level but set up only in the tutorial branch, so in missions its fields
		// keep their defaults.
		var tut = gui.AddComponent<TutorialScript>();

		//probe
		var sat = Obj("Satelite");
		var s = sat.AddComponent<Satelite>();
		// missile holds the prefab's transform, not a live missile.
		s.thrusters_hor = 20;	s.thrusters_ver = 0;	s.maxSpeed_hor = 8;	s.maxSpeed_ver = 0.3f;
		s.fuelAdd = 60;	s.audioPan = 0.5f;	s.missile = missile.transform;
		// Engine steps this body's velocity each fixed step. Its collider makes the probe the
		// moving party in overlap checks against bodiless debris, asteroids, borders and pickups.
		sat.AddComponent<Rigidbody>();
		Box(sat, false);
		var sd = sat.AddComponent<SoundDiversity>();
		sd.attackThruster = Clips("Thruster Attack", 3);	sd.projectileLaunch = Clips("Launch", 3);
		sd.beep = Clips("Beep", 3);	sd.scan = Clips("Scan", 3);	sd.background = Clips("Music", 3);
		// The music source loops and starts with the first of the three music clips.
		sd.backSource = Sound("Music", sat);	sd.backSource.loop = true;	sd.backSource.clip = sd.background[0];
		sat.AddComponent<ReturnToPosition>();
		s.objekt = Model("Probe Model", sat, true);
		var damage = s.objekt.AddComponent<Damage>();
		// Damage gets the probe model's own MeshFilter plus the three damage meshes "Probe 0" to
		// "Probe 2".
		damage.mf = s.objekt.GetComponent<MeshFilter>();	damage.mesh = Meshes("Probe");
		s.leftThruster = Obj("Left Thruster", sat).AddComponent<ParticleSystem>();
		s.rightThruster = Obj("Right Thruster", sat).AddComponent<ParticleSystem>();
		s.damaging = Obj("Damage Sparks", sat).AddComponent<ParticleSystem>();
		s.fueSlider = fuelSlider;	s.proSlider = probes;	s.dataCollected = dataText;	s.displayFuel = fuelDisplay;
		s.thrusterAttack = Sound("Thruster Attack", sat);
		s.thrusterSustain = Sound("Thruster Sustain", sat);	s.thrusterSustain.loop = true;
		s.thrusterRelease = Sound("Thruster Release", sat);
		s.launchProjectile = Sound("Launch", sat);
		s.beep = Sound("Beep", sat);
		s.crash = Sound("Crash", sat);

		//tools models on the probe
		var tanks = Obj("Ad_Tanks", sat).AddComponent<DamageTanks>();
		// Four cube and four cylinder tanks, named 1 to 4, all with renderers disabled, so none
		// show at the start.
		tanks.cubic = new GameObject[4];	tanks.cylinder = new GameObject[4];
		for (int i = 0; i < 4; i++){
			tanks.cubic[i] = Model("Tank Cube " + (i + 1), tanks.gameObject, false);
			tanks.cylinder[i] = Model("Tank Cylinder " + (i + 1), tanks.gameObject, false);
		}
		tanks.damageCubic = Meshes("Tank Cube");	tanks.damageSimple = Meshes("Tank Simple");	tanks.damageDouble = Meshes("Tank Double");
		var ammo = Obj("Ad_Projectiles", sat).AddComponent<DamageProjectiles>();
		ammo.ammo = new GameObject[5];
		// Five ammo models, named 1 to 5, also built with renderers off.
		for (int i = 0; i < 5; i++) ammo.ammo[i] = Model("Ammo " + (i + 1), ammo.gameObject, false);
		ammo.damage = Meshes("Ammo");
		var scanners = Obj("Ad_Scanners", sat).AddComponent<Scanner_Script>();
		scanners.mf = Model("Scanner Body", scanners.gameObject, true).GetComponent<MeshFilter>();
		scanners.mf2_left = Model("Scanner Left", scanners.gameObject, true).GetComponent<MeshFilter>();
		scanners.mf2_right = Model("Scanner Right", scanners.gameObject, true).GetComponent<MeshFilter>();
		// The scanner body loses its mesh and both side parts are deactivated, so no scanner is
		// visible until a script sets them.
		scanners.mf.mesh = null;	scanners.mf2_left.gameObject.SetActive(false);	scanners.mf2_right.gameObject.SetActive(false);
		scanners.scanner1 = Meshes("Scanner 1");	scanners.scanner2 = Meshes("Scanner 2");
		scanners.scanner3 = Meshes("Scanner 3");	scanners.scanner4 = Meshes("Scanner 4");

		//scanner overlay
		var overlay = Obj("Scanner Overlay").AddComponent<SpriteRenderer>();
		// The overlay's renderer starts off. Its five sprites are named "Scanners 0" to "Scanners
		// 4".
		overlay.enabled = false;
		var sc = overlay.gameObject.AddComponent<Scanner>();
		sc.countdown = 60;	sc.beeping = Sound("Scanner Beep", overlay.gameObject);
		sc.scanners = new Sprite[5];
		for (int i = 0; i < 5; i++) sc.scanners[i] = new Sprite("Scanners " + i);

		//field: borders, debris reset, generators
		for (int side = -1; side <= 1; side += 2){
			// The loop runs twice, for side -1 and then 1. That places the borders at x -18 and 18
			// and the back generators at x -20 and 20, at z 64 like the main generator.
			var border = Model(side < 0 ? "Border Left" : "Border Right", null, true);
			border.transform.localPosition = new Vector3(18 * side, 0, 0);
			border.tag = "Border";
			border.GetComponent<MeshRenderer>().material = new Material("Border Glow");
			// Each border is a solid box 1 wide, 10 high and 300 long in z.
			Box(border, false, 1, 10, 300);
			border.AddComponent<BorderScript>().distance = 6;
			var gb = Obj(side < 0 ? "Generator Back Left" : "Generator Back Right", null, 20 * side, 0, 64).AddComponent<GeneratorBack>();
			gb.side = side;	gb.debrisBack = back.transform;	gb.distance = new float[] { 20, 40, 80, 160 };
		}
		// A thin trigger wall 300 wide and 100 high at z -20, behind the play camera's z of -16.
		var reset = Obj("Reset Debris", null, 0, 0, -20);
		reset.tag = "ResetDebris";
		Box(reset, true, 300, 100, 1);
		// The alert label starts transparent and is passed only to the mission generator.
		var alert = Label("Alert", hud, "ALERT: CHAOS DRIFT", clear);
		var generator = Obj("Generator", null, 0, 0, 64);
		if (tutorial){
			var gt = generator.AddComponent<GeneratorTutorial>();
			// The tutorial generator gets only the scan asteroid, the interesting debris and the
			// plain debris prefabs.
			gt.asteroidScanTutorial = scan.transform;	gt.interestingDebris = interesting.transform;	gt.debris = debris.transform;
		}else{
			var ge = generator.AddComponent<Generator>();
			ge.partLength = 200;	ge.parts = 16;	ge.partsSpecial = 4;	ge.freeX = 4;	ge.lowX = 3;
			ge.dataRegion = new Vector2(20, 180);	ge.dataX = new Vector2(4, 10);	ge.debrisPerRegion = new Vector2(2, 5);
			ge.interestingDebrisPerSession = 3;	ge.specialsLevel = new Vector2(0, 5);
			ge.asteroidScan = scan.transform;	ge.asteroid = asteroid.transform;	ge.fuel = fuel.transform;
			ge.interestingDebris = interesting.transform;	ge.debris = debris.transform;	ge.largeAsteroid = large.transform;
			// The solar flare particles are a child of the generator, so they are placed relative
			// to it.
			ge.solarFlare = Obj("Solar Flare Particles", generator).AddComponent<ParticleSystem>();
			ge.alert = alert;
		}
		// Play runs while the scene is still being built, and Engine drops events during building,
		// so this start is not reported as a sound; it only sets isPlaying.
		sd.backSource.Play();

		if (tutorial){
			//tutorial pop-ups and the HUD parts that it shows one by one
			tut.alarm = new[] { 60, 120, 60, 120, 300, 120, 300 };
			tut.slowMo = 0.1f;
			tut.tutorial1 = Hidden("Tutorial 1", gui);
			Label("Tutorial 1 Text", tut.tutorial1, "Steer the probe with [left] and [right].", on);
			tut.tutorial2 = Hidden("Tutorial 2", gui);
			Label("Tutorial 2 Text", tut.tutorial2, "Steering burns fuel. Fly through fuel tanks to refill.", on);
			tut.tutorial3 = Hidden("Tutorial 3", gui);
			Label("Tutorial 3 Text", tut.tutorial3, "The mission ends when the clock runs out.", on);
			tut.tutorial4 = Hidden("Tutorial 4", gui);
			tut.scanningTitle = Label("Scanning Title", tut.tutorial4, "SCANNING", on);
			tut.scanningImages = Obj("Scanning Images", tut.tutorial4);
			Label("Tutorial 4 Text", tut.tutorial4, "Fly close past the marked asteroid to scan it, without touching it.", on);
			tut.tutorial5 = Hidden("Tutorial 5", gui);
			Label("Tutorial 5 Text", tut.tutorial5, "Shoot debris with [space], or fly around it.", on);
			tut.tutorial6 = Hidden("Tutorial 6", gui);
			tut.dataTitle = Label("Data Title", tut.tutorial6, "DATA", on);
			Label("Tutorial 6 Text", tut.tutorial6, "Shoot the interesting debris and collect its data core.", on);
			tut.tutorial7 = Hidden("Tutorial 7", gui);
			Label("Tutorial 7 Text", tut.tutorial7, "Well done! You are ready for your first mission.", on);
			tut.continu = Hidden("Continue Hint", gui);
			Label("Continue Text", tut.continu, "Press any key to continue", off);
			tut.fuel = fuelHud;	tut.data = dataHud;	tut.projectiles = probesHud;	tut.radius = Obj("Radius", hud);
			tut.hinweis = Sound("Hint", gui);
			// The fuel, data and probe HUD groups and the radius start inactive in the tutorial.
			fuelHud.SetActive(false);	dataHud.SetActive(false);	probesHud.SetActive(false);	tut.radius.SetActive(false);
			// Returning here means the tutorial never builds a shop or a result screen.
			return;
		}

		//shop
		var shop = Obj("Shop").AddComponent<Shop>();
		shop.proCost = 5;	shop.fueCost = 2;
		shop.bud = Label("Budget", shop.gameObject, "", on);
		shop.pro = Label("Tools Price", shop.gameObject, "", on);
		// The shop's tool slider has its own range of 9 and its fuel slider a range of 36; neither
		// is the HUD bar that the probe uses.
		shop.proSlider = Bar("Tools Slider", shop.gameObject, 9, 0);
		shop.fue = Label("Fuel Price", shop.gameObject, "", off);
		shop.fueSlider = Bar("Fuel Steps Slider", shop.gameObject, 36, 0);
		shop.con = Label("Shop Hint", shop.gameObject, "", on);
		// The shop writes to the HUD bars through these shared references.
		shop.guiFueSlider = fuelSlider;	shop.guiProSlider = probes;
		shop.proSliderColor = Picture("Tools Fill", shop.gameObject, on);	shop.proSliderBack = Picture("Tools Back", shop.gameObject, on);
		shop.fueSliderColor = Picture("Fuel Fill", shop.gameObject, off);	shop.fueSliderBack = Picture("Fuel Back", shop.gameObject, off);

		//result screen
		var result = Obj("Result");
		var r = result.AddComponent<Result>();
		// The result canvas starts disabled, so none of its labels are reported when the level
		// loads.
		r.can = result.AddComponent<Canvas>();	r.can.enabled = false;
		r.evaluation = Label("Evaluation", result, "", on);
		r.moneyData = Label("Money Data", result, "", on);
		r.moneyProbe = Label("Money Probe", result, "", on);
		r.moneyTotal = Label("Money Total", result, "", on);
		r.damage = Label("Damage", result, "", on);
		r.text = Label("Story End", result, "", on);
		r.con = Label("Continue", result, "CONTINUE", on);
		r.retry = Label("Retry", result, "RETRY", off);
		r.damaged = 5;	r.heavilyDamaged = 10;
	}
}
