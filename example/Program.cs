// The start: plays the Unity engine's part for the game's scripts, and no more. It builds every
// scene that the code loads (blank textures, clips and prefabs stand in for the art), opens Splash,
// then runs one command a line from standard input until its end; the README lists the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Each frame advances this many seconds before timeScale, so "wait 1" runs Math.Round(1 /
	/// 0.02) = 50 frames and "wait 0.5" runs 25.
	/// </summary>
	const float FrameLength = 0.02f;
	/// <summary>
	/// Objects made by "place"; Frame drops the destroyed ones and hands the rest to every live
	/// bomb each frame.
	/// </summary>
	static readonly List<GameObject> placed = new List<GameObject>();
	// The buttons that the scenes can lock, by the method that each calls: it tells whether it is locked now.
	static readonly Dictionary<string, Func<bool>> locks = new Dictionary<string, Func<bool>>();

	/// <summary>
	/// Register must come first, because Engine.Load reads the builder from Engine.Scenes; the
	/// first Step lets Splash's scripts run Awake and Start before any command. A failing line is
	/// printed and the loop goes on until standard input ends.
	/// </summary>
	public static void Main()
	{
		Register();
		Engine.Load("Splash");
		Step();
		for (string line; (line = Console.ReadLine()) != null; )
			try { Command(line); }
			catch (Exception e) { Console.WriteLine("cannot run \"" + line + "\": " + e.Message); }
	}

	public static void Register()
	{
		// The size is set before any scene builds, since Modes sizes its canvas from Screen.width
		// and Screen.height.
		Engine.SetScreen(1280, 720);
		Engine.Scenes["Splash"] = () => { Masters(); Make<play>("Main Camera"); };
		Engine.Scenes["splash1"] = () => { Masters(); Make<Loader>("Loader").LevelSCR = Make<Image>("bar"); };
		Engine.Scenes["choosediano1"] = Dinosaurs;
		Engine.Scenes["choosemode1"] = Modes;
		Engine.Scenes["choosemap1"] = Maps;
		Engine.Scenes["level1"] = Levels;
		Engine.Scenes["Loading"] = () => { Masters(); Make<Loading>("Loading").ProgressImage = Make<Image>("bar"); };
		Engine.Scenes["Main"] = Street;
	}

	public static void Command(string line)
	{
		// Repeated spaces give no empty words, so "click  map1Click" still has two words; a
		// missing word throws, and Main prints it.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// Invariant culture, so "0.5" parses the same in any locale.
		float F(int i) { return float.Parse(w[i], CultureInfo.InvariantCulture); }
		int Count() { return w.Length > 2 ? int.Parse(w[2]) : 1; }
		switch (w[0])
		{
			case "load": Engine.Load(w[1]); Step(); break;
			// An int argument is passed only when a third word is given, and then Click looks for
			// a method that takes one int.
			case "click": Click(w[1], w.Length > 2 ? (object)Count() : null); break;
			case "wait": for (int i = (int)Math.Round(F(1) / FrameLength); i > 0; i--) Frame(); break;
			case "drag":
				// Without both position words the fingers sit at the screen centre, 640 by 360 at
				// 1280x720; the second finger shares that position and needs all seven words.
				float x = w.Length > 4 ? F(3) : Screen.width / 2, y = w.Length > 4 ? F(4) : Screen.height / 2;
				var fingers = new List<Touch> { Finger(F(1), F(2), x, y) };
				if (w.Length > 6) fingers.Add(Finger(F(5), F(6), x, y));
				// The touches hold for one Step only, one frame or two if a scene loads, then are
				// cleared.
				Engine.SetTouches(fingers.ToArray());
				Step();
				Engine.SetTouches();
				break;
			case "hit": Hit(w[1], Count()); break;
			case "place": for (int i = 0; i < Count(); i++) placed.Add(Thing(w[1])); break;
			case "bump":
				GameObject bumped = GameObject.Find(w[1]);
				Collider player = GameObject.FindWithTag("Player").GetComponent<Collider>();
				// Enter and exit are sent at once, so the player has left the trigger again before
				// the frame runs.
				bumped.SendMessage("OnTriggerEnter", player);
				bumped.SendMessage("OnTriggerExit", player);
				Step();
				break;
			case "pref":
				// With a value the key is set to it; without one its value is printed, and a key
				// never set prints 0.
				if (w.Length > 2) PlayerPrefs.SetInt(w[1], Count());
				else Console.WriteLine(w[1] + " = " + PlayerPrefs.GetInt(w[1]));
				break;
			case "show": Show(); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	// A frame; every live bomb's trigger holds the placed objects.
	static bool Frame(Action input = null)
	{
		// A destroyed object tests false, so it is dropped here and never reaches a bomb.
		placed.RemoveAll(p => !p);
		// Bombs are found before the frame runs, so a bomb cloned during this frame first gets
		// OnTriggerStay in the next.
		foreach (var bomb in Object.FindObjectsOfType<BombBlast>())
			foreach (var p in placed) bomb.gameObject.SendMessage("OnTriggerStay", p.GetComponent<Collider>());
		return Engine.Frame(FrameLength, input);
	}

	// The frame of a player's action, and one more when it loads a scene, so that the scene starts.
	static void Step(Action input = null)
	{
		// Engine.Load builds the new scene at the end of a frame, and its scripts wake and start
		// only in the frame after that; the input runs in the first frame alone.
		if (Frame(input)) Frame();
	}

	static void Click(string method, object arg)
	{
		// The first script, in FindObjectsOfType order, whose type has a public method of that
		// name taking no arguments, or one int when an argument is given.
		var target = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(method, arg == null ? Type.EmptyTypes : new[] { typeof(int) }) != null);
		if (target == null) { Console.WriteLine("nothing here has " + method); return; }
		// Cover and Levels set these entries again each time their scene builds, keyed by the
		// method name alone.
		if (locks.TryGetValue(method, out var locked) && locked()) { Console.WriteLine(method + " is locked"); return; }
		// The message is sent as the frame's input, after its time step is set and before Awake,
		// Start and Update.
		Step(() => target.gameObject.SendMessage(method, arg));
	}

	static Touch Finger(float dx, float dy, float x, float y)
	{
		// A zero movement marks the finger Stationary; any other movement marks it Moved.
		return new Touch { phase = dx == 0 && dy == 0 ? TouchPhase.Stationary : TouchPhase.Moved, deltaPosition = new Vector2(dx, dy), position = new Vector2(x, y) };
	}

	static void Hit(string tag, int count)
	{
		GameObject player = GameObject.FindWithTag("Player");
		// All count collisions land before a single Step, so they share one frame; "hit tree 3"
		// makes three objects tagged tree.
		for (int i = 0; i < count; i++)
		{
			GameObject thing = Thing(tag);
			thing.AddComponent<Objectsound>().audio = new AudioClip { name = "crash" };
			// Each object is moved onto the player, so both sides report the same contact point.
			thing.transform.position = player.transform.position;
			// Each side gets the other as the collision's object.
			player.SendMessage("OnCollisionEnter", Contact(thing, thing));
			thing.SendMessage("OnCollisionEnter", Contact(player, thing));
		}
		Step();
	}

	static Collision Contact(GameObject other, GameObject at)
	{
		return new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = at.transform.position } } };
	}

	static GameObject Thing(string tag)
	{
		var thing = new GameObject(tag) { tag = tag };
		thing.AddComponent<Collider>();
		return thing;
	}

	static void Show()
	{
		// Only objects with at least one fact below are printed; the position is added only for
		// animated objects, cameras and clones.
		Console.WriteLine("showing " + Application.loadedLevelName);
		foreach (var t in Object.FindObjectsOfType<Transform>())
		{
			GameObject go = t.gameObject;
			var parts = new List<string>();
			Text text = go.GetComponent<Text>();
			if (text && text.enabled) parts.Add("text \"" + text.text + "\"");
			Image image = go.GetComponent<Image>();
			if (image && image.enabled) parts.Add("fill " + N(image.fillAmount));
			RawImage picture = go.GetComponent<RawImage>();
			if (picture && picture.enabled) parts.Add("texture " + picture.texture?.name);
			Button button = go.GetComponent<Button>();
			if (button) parts.Add(button.interactable ? "open" : "locked");
			Canvas canvas = go.GetComponent<Canvas>();
			if (canvas && canvas.enabled) parts.Add("shown");
			if (t is RectTransform rect) parts.Add("size " + N(rect.sizeDelta.x) + "x" + N(rect.sizeDelta.y));
			Animator animator = go.GetComponent<Animator>();
			if (animator) parts.Add("run " + animator.GetInteger("run"));
			if (animator || go.GetComponent<Animation>() || go.GetComponent<Camera>() || go.name.EndsWith("(Clone)"))
				parts.Add("at " + V(t.position) + " angle " + V(t.eulerAngles));
			if (parts.Count > 0) Console.WriteLine(go.name + ": " + string.Join(", ", parts));
		}
	}
	/// <summary>
	/// Rounds to two places; adding 0.0 turns -0 into 0, so "0.##" never prints "-0": 1.499 gives
	/// "1.5" and 2 gives "2".
	/// </summary>
	static string N(float f) { return (Math.Round(f, 2) + 0.0).ToString("0.##", CultureInfo.InvariantCulture); }
	static string V(Vector3 v) { return "(" + N(v.x) + ", " + N(v.y) + ", " + N(v.z) + ")"; }

	// ---- Scenes: what each scene's scripts look up by name or are given in their fields ----

	static T Make<T>(string name, Transform parent = null) where T : Component, new()
	{
		var go = new GameObject(name);
		// With no parent the object is a root, and the next Load destroys it unless it is kept.
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}
	static Texture Art(string name) { return new Texture { name = name }; }
	static GameObject Overlay(string name) { return Make<Image>(name).gameObject; }
	// An overlay that lies over a pick and takes its tap while it is shown.
	static GameObject Cover(string pick, string name)
	{
		GameObject overlay = Overlay(name);
		// The lambda holds this overlay, so the pick is locked exactly while the overlay is active
		// in the hierarchy.
		locks[pick] = () => overlay.activeInHierarchy;
		return overlay;
	}
	/// <summary>
	/// Engine.Prefab takes the object out of the live list, so Find misses it and its scripts run
	/// only in clones.
	/// </summary>
	static GameObject Prefab(string name) { return Engine.Prefab(new GameObject(name)); }

	static RawImage Picture(string name, string texture)
	{
		var picture = Make<RawImage>(name);
		picture.texture = Art(texture);
		return picture;
	}

	static GameObject Effect(string name)
	{
		var effect = Make<DestroyParticle>(name);
		// Set before Engine.Prefab, because Engine.Clone copies every field into each clone.
		effect.wait = 2;
		return Engine.Prefab(effect.gameObject);
	}

	// Every scene holds the sound holder and the ad controller; the first copies live on.
	static void Masters()
	{
		var sound = Make<BGSound>("soundMaster");
		// Two AudioSources share one object: background plays the music clip and BTSound the click
		// clip.
		sound.background = sound.gameObject.AddComponent<AudioSource>();
		sound.background.clip = new AudioClip { name = "music" };
		sound.BTSound = sound.gameObject.AddComponent<AudioSource>();
		sound.BTSound.clip = new AudioClip { name = "click" };
		sound.gameObject.AddComponent<LIfebar>();
		Make<GoogleMobileAdsDemoScript>("addMaster");
	}

	static void Dinosaurs()
	{
		Masters();
		var screen = Make<diano>("Main Camera");
		// dadVid1 gets no lock, so the first dinosaur pick is never refused; the other three are
		// locked while their overlays show.
		screen.dadVid1 = Overlay("dadVid1");
		screen.dadVid2 = Cover("OnTrex2Click", "dadVid2");
		screen.dadVid3 = Cover("OnRaptor1Click", "dadVid3");
		screen.dadVid4 = Cover("OnRaptor2Click", "dadVid4");
		var preview = Make<rotateobject>("preview");
		// The Camera goes on the screen's own object, which preview then uses as maincamera.
		preview.maincamera = screen.gameObject.AddComponent<Camera>();
		preview.gameObject.AddComponent<Animator>();
	}

	static void Modes()
	{
		Masters();
		Make<mode>("Main Camera");
		// The background and the button hang under a canvas the size of the screen, which both
		// scale scripts read as parentsize.
		var canvas = new GameObject("canvas").AddComponent<RectTransform>();
		canvas.sizeDelta = new Vector2(Screen.width, Screen.height);
		var background = new GameObject("background").AddComponent<RectTransform>();
		background.parent = canvas;
		background.gameObject.AddComponent<BGScale1>().parentsize = canvas;
		var button = new GameObject("button").AddComponent<RectTransform>();
		button.parent = canvas;
		var scale = button.gameObject.AddComponent<BTScale1>();
		scale.parentsize = canvas;
		scale.realwidth = 200;
		scale.realheight = 100;
	}

	static void Maps()
	{
		Masters();
		var screen = Make<map>("Main Camera");
		screen.adVid1 = Cover("map1Click", "adVid1");
		screen.adVid2 = Cover("map2Click", "adVid2");
		screen.adVid3 = Cover("map3Click", "adVid3");
		screen.adVid4 = Cover("map4Click", "adVid4");
	}

	static void Levels()
	{
		Masters();
		var screen = Make<level>("levels");
		// Ten buttons and lock pictures; loop index i fills slot i - 1.
		screen.btnlvl = new Button[10];
		screen.imglvl = new RawImage[10];
		for (int i = 1; i <= 10; i++)
		{
			Button button = screen.btnlvl[i - 1] = Make<Button>("button" + i);
			// button is declared inside the loop, so each lambda holds its own button: levelN is
			// refused while button N is not interactable.
			locks["level" + i] = () => !button.interactable;
			screen.imglvl[i - 1] = Picture("lock" + i, "lock");
			// The star pictures go into level's public fields imgstar1 to imgstar10 by reflection,
			// each starting with the nostar texture.
			typeof(level).GetField("imgstar" + i).SetValue(screen, Picture("imgstar" + i, "nostar"));
		}
		screen.star1 = Art("star1");
		screen.star2 = Art("star2");
		screen.star3 = Art("star3");
		screen.nolife = Make<Text>("nolife");
		screen.life = Make<Text>("life");
	}

	static void Street()
	{
		Masters();
		var manager = Make<Manager>("Manager");
		string[] dinosaurs = { "Trex1", "Trex2", "Raptor1", "Raptor2" };
		manager.anims = dinosaurs.Select(name => Make<Animator>(name)).ToArray();
		// player[i] is the object of anims[i], so both arrays list the dinosaurs in the same
		// order.
		manager.player = manager.anims.Select(a => a.gameObject).ToArray();
		manager.forbombpoint = manager.player.Select(p => new GameObject("bombpoint").transform).ToArray();
		for (int i = 0; i < 4; i++)
		{
			manager.forbombpoint[i].parent = manager.player[i].transform;
			// The position is set after parenting, so it is applied to a point that already moves
			// with its dinosaur.
			manager.forbombpoint[i].position = new Vector3(0, 3, 2);
		}
		manager.map1 = new GameObject("map1");
		manager.map2 = new GameObject("map2");
		manager.map3 = new GameObject("map3");
		manager.panel = Overlay("panel");
		// The level texts and pictures are children of panel, so hiding panel hides them too.
		manager.lvlname = Make<Text>("lvlname", manager.panel.transform);
		manager.lvlmsg = Make<Text>("lvlmsg", manager.panel.transform);
		manager.imageHeading = Make<RawImage>("heading", manager.panel.transform);
		manager.imageItem = Make<RawImage>("item", manager.panel.transform);
		// heading1 to heading10 fill indices 0 to 9; item0 to item13 fill indices 0 to 13.
		manager.imageHeadings = Enumerable.Range(1, 10).Select(i => Art("heading" + i)).ToArray();
		manager.imageItems = Enumerable.Range(0, 14).Select(i => Art("item" + i)).ToArray();
		manager.bombtext = Make<Text>("bombs");
		manager.temptext = Make<Text>("count");
		manager.finalstar = Make<RawImage>("finalstar");
		manager.star1 = Art("star1");
		manager.star2 = Art("star2");
		manager.star3 = Art("star3");

		var hitter = Make<objectCollide>("player");
		// bump and hit find this object by the Player tag.
		hitter.gameObject.tag = "Player";
		hitter.gameObject.AddComponent<Collider>();
		hitter.sparks = Effect("sparks");
		hitter.leaves = Effect("leaves");
		hitter.water = Effect("water");
		hitter.concrete = Effect("concrete");
		hitter.blast = Effect("blast");
		hitter.scoreAdd = Make<Animation>("scoreAdd").gameObject;
		hitter.scoreAdded = hitter.scoreAdd.AddComponent<Text>();
		hitter.Local_score = Make<Text>("score");
		hitter.show_score = Make<Text>("endscore");

		// The bomb is built live and made a prefab below; Engine.Clone gives each clone its own
		// bombbody child, while the effect fields keep pointing at the shared prefabs.
		var bomb = Make<BombBlast>("bomb");
		bomb.child = new GameObject("bombbody");
		bomb.child.transform.parent = bomb.transform;
		bomb.bomb = Prefab("explosion");
		bomb.water = hitter.water;
		bomb.blast = hitter.blast;
		bomb.leaves = hitter.leaves;
		// Added before Engine.Prefab, so every clone carries the sound.
		bomb.gameObject.AddComponent<Bombsound>().audio = new AudioClip { name = "bombsound" };
		manager.bomb = Engine.Prefab(bomb.gameObject);
		var boom = Make<DestroyParticlemini>("boom");
		boom.wait = 3;
		manager.boom = Engine.Prefab(boom.gameObject);
		manager.p1 = Prefab("p1");
		manager.p2 = Prefab("p2");
		manager.p3 = Prefab("p3");
		manager.p4 = Prefab("p4");

		Make<CNJoystick>("CNJoystick");
		var follow = Make<smoothcameracshar>("Main Camera");
		follow.gameObject.AddComponent<Camera>();
		follow.transform.position = new Vector3(0, 5, -10);
		// The camera follows the four dinosaurs' transforms, starting from (0, 5, -10).
		follow.points = manager.player.Select(p => p.transform).ToArray();

		var timer = Make<Timer>("Timer");
		timer.temp = Make<Text>("clock");
		timer.gameovr = Make<Canvas>("gameover");
		timer.youwin = Make<Canvas>("youwin");
		timer.pause = Make<Canvas>("pause");
		timer.final_score = Make<Text>("finalscore");
		timer.soundImage = Make<RawImage>("soundicon");
		timer.soundOn = Art("soundon");
		timer.soundOff = Art("soundoff");
		timer.life = Make<Image>("lifebar");

		var man = Make<Animation>("man");
		// The Animation makes Show print the man's position.
		man.transform.position = new Vector3(10, 0, 10);
		man.gameObject.AddComponent<WanderMale>().audio = new AudioClip { name = "scream" };
		var goat = Make<follwgoat>("goat");
		goat.anim = goat.gameObject.AddComponent<Animator>();
		goat.target = new GameObject("goattarget").transform;
		goat.target.position = new Vector3(0, 0, 12);
		// hittarget is the same transform as target, at (0, 0, 12).
		goat.hittarget = goat.target;
		goat.speed = 2;
	}
}
