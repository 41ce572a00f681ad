// The start, doing the Unity player's part: it builds each scene's objects, starts on the menu,
// turns typed lines into taps, the Escape key and passing time, and prints what the screen shows.
using System;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Each simulated frame moves the engine on by a sixtieth of a second, so "wait 1" runs about
	/// 60 frames.
	/// </summary>
	const float frame = 1 / 60f;

	public static void Main () {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>
	/// Engine.Frame runs each builder after clearing the previous scene's objects, so everything
	/// made inside a builder belongs to that scene only. Engine.Start then loads the menu and runs
	/// a zero-length frame, so its scripts' Start methods have already run when Print first lists
	/// the screen.
	/// </summary>
	public static void Start () {
		Engine.scenes["menu"] = () => Screen("play", "Options", "Credits", "facebook", "google", "twitter").AddComponent<menu>();
		Engine.scenes["options"] = () => {
			options o = Screen("back").AddComponent<options>();
			// The music button gets a Renderer so the options script has a colour to set, and
			// Print shows that colour.
			o.soundS = Box("music", 0, 0, 0, 3, 1);
			o.soundS.AddComponent<Renderer>();
		};
		Engine.scenes["credits"] = () => Screen("back", "music", "facebook", "google", "twitter").AddComponent<credits>();
		Engine.scenes["gameScene"] = () => {
			GameObject camera = new GameObject("Main Camera");
			camera.AddComponent<AudioSource>();
			// The score is made with Place, not Box, so it has no collider and is never tapped or
			// hit.
			camera.AddComponent<startstats>().score = Place("score", 0, 4, 0).AddComponent<TextMesh>();
			camera.AddComponent<crte>().line = Prefab<pushlines>(new GameObject("line"));
			camera.AddComponent<randomcreate>().car = Prefab<pushcars>(Box("car", 0, 0, 0, 1, 2));
			Box("kart", 0, -1.503331f, 0, 1, 2).AddComponent<moving>();
			// The road sits at z 5, which makes |5|·2 = 10 against depths 1 + 1 in Touches, so it
			// never touches the kart at z 0.
			Box("road", 0, 0, 5, 12, 20);
		};
		Engine.scenes["gameover"] = () => {
			gameover g = Screen("playagain", "menu", "facebook", "google", "twitter").AddComponent<gameover>();
			g.Score = Place("Score", 0, 4, 0).AddComponent<TextMesh>();
			g.HighScore = Place("HighScore", 0, 3, 0).AddComponent<TextMesh>();
		};
		Engine.scenes["rate"] = () => Screen("menu", "rate").AddComponent<rate>();
		Engine.Start("menu");
		Print();
	}

	// One typed line: tap NAME, hold X, release, escape or wait SECONDS; then the screen.
	public static void Do (string line) {
		string[] word = line.Split(' ');
		if (word[0] == "tap") {
			// A name that matches no object falls back to (99, 99), which is beyond every box, so
			// the tap hits nothing.
			GameObject target = Engine.objects.Find(o => o.name == word[1]);
			Press(target != null ? target.transform.position : new Vector3(99, 99, 0));
			// A tap takes two frames: the press frame, where pressed is also true, then a frame
			// with the button up. A scene requested in the first frame is built at the start of
			// the second.
			Input.held = false;
			Engine.Frame(frame);
		} else if (word[0] == "hold") {
			// Unlike tap, hold leaves held true at y -4 until a later release or tap, so the waits
			// that follow keep the finger down.
			Press(new Vector3(float.Parse(word[1]), -4, 0));
		} else if (word[0] == "release") {
			Input.held = false;
			Engine.Frame(frame);
		} else if (word[0] == "escape") {
			Input.key = KeyCode.Escape;
			// Frame clears Input.key at its end, so only the first frame sees Escape, and the
			// second builds any scene that was requested.
			Engine.Frame(frame);
			Engine.Frame(frame);
		} else if (word[0] == "wait") {
			// The loop adds one frame to t each pass, so "wait 0.2" runs about 12 frames and "wait
			// 0" runs none.
			for (float t = 0; t < float.Parse(word[1]); t += frame) Engine.Frame(frame);
		}
		Print();
	}

	static void Press (Vector3 at) {
		Input.mousePosition = at;
		Input.held = Input.pressed = true;
		Engine.Frame(frame);
	}

	static void Print () {
		Console.WriteLine("== " + Engine.scene);
		foreach (GameObject o in Engine.objects) {
			TextMesh text = o.GetComponent<TextMesh>();
			Console.WriteLine(o.name + " " + o.transform.position + (text != null ? " \"" + text.text + "\"" : "") + (o.renderer != null ? " " + o.renderer.material.color : ""));
		}
	}

	// A menu-like screen: the camera with its music and the banner, and a column of buttons.
	static GameObject Screen (params string[] buttons) {
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<AudioSource>();
		camera.AddComponent<admobbanner>();
		// Buttons are 1 tall and 1.5 apart, so six of them sit at y 2, 0.5, -1, -2.5, -4 and -5.5,
		// with gaps between them.
		for (int i = 0; i < buttons.Length; i++) Box(buttons[i], 0, 2 - 1.5f * i, 0, 3, 1);
		return camera;
	}

	static GameObject Place (string name, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static GameObject Box (string name, float x, float y, float z, float width, float height) {
		GameObject o = Place(name, x, y, z);
		o.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
		return o;
	}

	static GameObject Prefab<T> (GameObject o) where T : Component, new() {
		o.AddComponent<T>();
		// The constructor had put the template into Engine.objects. Removing it keeps the template
		// unprinted and its scripts unstarted, so clones copy a started flag that is still false
		// and start on their own.
		Engine.objects.Remove(o);
		return o;
	}
}
