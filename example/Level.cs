// The start: does the engine's part. It builds the level and its prefabs from src/'s components, turns
// standard input into frames of player input, runs the frames and prints.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the prefabs once in the static constructor, registers build as the "Level" scene, then
/// runs the game from text. Start asks for the scene and ends a frame at once, so build has run
/// before the first line of input. Main passes each line of standard input to Run, which sets held
/// axes and pressed buttons for one frame, runs a "wait" count of frames, or prints the scene with
/// show. The web must be made before the spider, whose behaviour points at the web's body.
/// </summary>
public static class Level {
	// Prefabs, made while no scene is loaded, stand outside the scene.
	public static readonly GameObject ded, web, spider, cristal;

	static Level () {
		ded = new GameObject ("ded");
		web = new GameObject ("Web");
		web.AddComponent<Rigidbody2D> ();
		// Contacts are only reported between a trigger and a non-trigger, so this trigger circle
		// of 0.1 reports the bodies it meets but never another web.
		circle (web, 0.1f, true);
		web.AddComponent<SpiderShot> ().lifetime = 100;
		spider = new GameObject ("Spider") { tag = "EnemySpider" };
		spider.AddComponent<Rigidbody2D> ().drag = 2;
		circle (spider, 0.3f, false);
		EnemySpider_Behaviour behaviour = spider.AddComponent<EnemySpider_Behaviour> ();
		behaviour.maxCooldown = 10;
		behaviour.web = web.GetComponent<Rigidbody2D> ();
		spider.AddComponent<EnemySpider_life> ().ded = ded.transform;
		child (spider, "Mouth", 0.45f);
		cristal = new GameObject ("Cristal") { tag = "EnemyCristal" };
		cristal.AddComponent<Rigidbody2D> ().drag = 2;
		circle (cristal, 0.3f, false);
		cristal.AddComponent<Animator> ();
		cristal.AddComponent<EnemyCristal_Behaviour> ().maxCooldown = 10;
		cristal.AddComponent<EnemyCristal_Life> ().ded = ded.transform;
		// The range sits on the crystal's centre with radius 1. The physics step skips a pair when
		// one collider's transform is the other's parent, so the range never reports its own
		// crystal's body.
		GameObject range = child (cristal, "Range", 0);
		circle (range, 1, true);
		range.AddComponent<CristalAttackDetection> ();
		SceneManager.Register ("Level", build);
	}

	/// <summary>
	/// Runs with the scene active, so each object joins the scene and each added component gets
	/// Awake at once; Start comes in the next frame.
	/// </summary>
	static void build () {
		GameObject hero = new GameObject ("Hero");
		hero.AddComponent<Rigidbody2D> ().drag = 1;
		circle (hero, 0.3f, false);
		hero.AddComponent<Animator> ();
		hero.AddComponent<HeroMovement> ();
		hero.AddComponent<HeroLife> ().maxLife = 3;
		// The offset of 0.5 along local up turns with the hero: at angle 0 the attack circle is
		// right above, and at angle 270 it is 0.5 to the hero's right.
		GameObject attack = child (hero, "Attack", 0.5f);
		circle (attack, 0.3f, true);
		attack.AddComponent<AttackDetection> ();
		GameObject fairy = new GameObject ("Fairy");
		fairy.transform.position = new Vector3 (-1, 0, 0);
		fairy.AddComponent<Rigidbody2D> ().drag = 1;
		circle (fairy, 0.2f, false);
		fairy.AddComponent<AudioSource> ();
		fairy.AddComponent<FairyMovement> ();
		FairySpells spells = fairy.AddComponent<FairySpells> ();
		spells.High = new AudioClip { name = "High" };
		spells.Low = new AudioClip { name = "Low" };
		GameObject input = new GameObject ("Input");
		input.AddComponent<MovementCapture> ();
		input.AddComponent<SystemEvents> ();
		input.AddComponent<PersistentStuff> ();
		SmoothCamera2D follow = new GameObject ("Camera").AddComponent<SmoothCamera2D> ();
		follow.player = hero.transform;
		follow.offset = new Vector3 (0, 0, -10);
		GameObject light = new GameObject ("Light");
		light.AddComponent<Light> ();
		light.AddComponent<LightColoring> ();
		GameObject gui = new GameObject ("LifeGUI");
		gui.AddComponent<Animator> ();
		gui.AddComponent<LifeGUI> ();
		spawner ("SpiderSpawner", spider, new Vector3 (2, 0, 0));
		spawner ("CristalSpawner", cristal, new Vector3 (0, -2.5f, 0));
	}

	static void circle (GameObject o, float radius, bool trigger) {
		CircleCollider2D c = o.AddComponent<CircleCollider2D> ();
		c.radius = radius;
		c.isTrigger = trigger;
	}

	// A child in front of its parent: the sprites face up.
	static GameObject child (GameObject parent, string name, float ahead) {
		GameObject o = new GameObject (name);
		o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3 (0, ahead, 0);
		return o;
	}

	static void spawner (string name, GameObject prefab, Vector3 position) {
		GameObject o = new GameObject (name);
		o.transform.position = position;
		o.AddComponent<Instantiator> ().prefab = prefab.transform;
	}

	/// <summary>
	/// LoadScene only marks the scene as pending. EndFrame then destroys every scene object and
	/// runs build, so calling this again rebuilds the level from scratch.
	/// </summary>
	public static void Start () {
		SceneManager.LoadScene ("Level");
		Engine.EndFrame ();
	}

	/// <summary>
	/// One line of input: "show", "wait N", or one frame in which Axis=value tokens are held and
	/// bare tokens are pressed.
	/// </summary>
	public static void Run (string line) {
		string[] tokens = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (line.Trim () == "show") {
			show ();
			return;
		}
		// An empty line runs one frame: held axes stay and nothing is pressed.
		int frames = 1;
		// Only exactly two tokens make a wait. "wait 20" runs 20 frames, "wait 0" or a negative
		// count runs none, and a count that isn't an integer throws.
		if (tokens.Length == 2 && tokens [0] == "wait") {
			frames = int.Parse (tokens [1]);
		} else {
			foreach (string token in tokens) {
				// "Hero_Horizontal=1" holds that axis at 1 until it is set again. A token with no
				// '=', or with more than one, is pressed as a button.
				string[] axis = token.Split ('=');
				if (axis.Length == 2) {
					Input.SetAxis (axis [0], float.Parse (axis [1], CultureInfo.InvariantCulture));
				} else {
					// EndFrame clears presses, so a press lasts one frame.
					Input.Press (token);
				}
			}
		}
		for (int i = 0; i < frames; i++) {
			Engine.Frame ();
		}
	}

	/// <summary>
	/// Objects are printed in the order they were made, with the position to two decimals and the
	/// angle in whole degrees.
	/// </summary>
	static void show () {
		foreach (GameObject o in Engine.objects) {
			string s = o.name + " " + o.transform.position + " " + o.transform.angle.ToString ("F0");
			Animator a = o.GetComponent<Animator> ();
			if (a != null) {
				foreach (var i in a.integers) {
					s += " " + i.Key + "=" + i.Value;
				}
			}
			Light l = o.GetComponent<Light> ();
			if (l != null) {
				s += " " + l.color;
			}
			Console.WriteLine (s);
		}
	}

	static void Main () {
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}
}
