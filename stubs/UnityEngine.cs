// Stand-in for the Unity engine: only the members that src/ calls, plus a plain frame loop (Engine) that runs the scripts the way Unity does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 down { get { return new Vector3(0, -1, 0); } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public Vector3 normalized { get { return magnitude == 0 ? this : this * (1 / magnitude); } }
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1; }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
		Vector3 step = target - current;
		return step.magnitude <= maxDistanceDelta ? target : current + step * (maxDistanceDelta / step.magnitude);
	}
	public override string ToString () { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
}

// Rotations are not drawn here, so Euler keeps none.
public struct Quaternion {
	public static Quaternion Euler (float x, float y, float z) { return new Quaternion(); }
}

// Only the two colours that the scripts use, shown by name.
public struct Color {
	string name;
	public static Color green { get { return new Color { name = "green" }; } }
	public static Color red { get { return new Color { name = "red" }; } }
	public override string ToString () { return name; }
}

public struct Ray { public Vector3 origin; }

public struct RaycastHit {
	public Transform transform;
	public Vector3 point;
}

public class Collision { }

public enum KeyCode { Escape }

public class Object {
	public virtual string name { get; set; }

	/// <summary>
	/// The rotation argument is ignored here, while Unity applies it to the clone.
	/// </summary>
	public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
		GameObject clone = new GameObject(original.name + "(Clone)");
		foreach (Component c in original.components.Skip(1)) clone.Add((Component)c.MemberwiseClone());
		clone.transform.position = position;
		return clone;
	}

	public static void Destroy (Object obj) {
		// Only a GameObject is accepted here, so passing a component fails on the cast, whereas
		// Unity's Destroy removes just that component.
		Engine.destroyed.Add((GameObject)obj);
	}
}

public class GameObject : Object {
	public List<Component> components = new List<Component>();
	public GameObject (string name) {
		this.name = name;
		Add(new Transform());
		Engine.objects.Add(this);
	}
	public Transform transform { get { return (Transform)components[0]; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
	public T AddComponent<T> () where T : Component, new() { return (T)Add(new T()); }
	internal Component Add (Component c) {
		c.gameObject = this;
		components.Add(c);
		return c;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public Transform transform { get { return gameObject.transform; } }
	public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
}

public class Transform : Component {
	public Vector3 position;
	public void Translate (Vector3 translation) { position = position + translation; }
}

// A box around the object's position: what taps and collisions hit.
public class BoxCollider : Component {
	public Vector3 size = new Vector3(1, 1, 1);
	internal bool Touches (Vector3 center, Vector3 extent) {
		Vector3 d = transform.position - center;
		return Math.Abs(d.x) * 2 < size.x + extent.x && Math.Abs(d.y) * 2 < size.y + extent.y && Math.Abs(d.z) * 2 < size.z + extent.z;
	}
}

public class TextMesh : Component { public string text; }

public class Material { public Color color; }

public class Renderer : Component { public Material material = new Material(); }

public class AudioSource : Component {
	public void Play () { Console.WriteLine("audio: " + name + " plays"); }
}

public class MonoBehaviour : Component {
	internal bool started;
	public void InvokeRepeating (string methodName, float time, float repeatRate) {
		Engine.invokes.Add(new Engine.Repeat { behaviour = this, method = methodName, at = Engine.time + time, rate = repeatRate });
	}
}

// The camera looks along z from in front of the scene; a screen point is the world's x and y.
public class Camera {
	public static Camera main = new Camera();
	public Ray ScreenPointToRay (Vector3 position) { return new Ray { origin = position }; }
}

public static class Physics {
	public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
		hitInfo = new RaycastHit();
		BoxCollider near = Engine.Colliders().Where(c => c.Touches(ray.origin, new Vector3(0, 0, float.PositiveInfinity))).OrderBy(c => c.transform.position.z).FirstOrDefault();
		if (near == null) return false;
		hitInfo.transform = near.transform;
		hitInfo.point = new Vector3(ray.origin.x, ray.origin.y, near.transform.position.z - near.size.z / 2);
		return true;
	}
}

// The host sets what the finger and keys do; pressed and key last one frame.
public static class Input {
	public static Vector3 mousePosition;
	public static bool held, pressed;
	public static KeyCode? key;
	/// <summary>
	/// The button number is ignored here, so every button reads the same, while Unity tells buttons
	/// 0, 1 and 2 apart.
	/// </summary>
	public static bool GetMouseButtonDown (int button) { return pressed; }
	public static bool GetMouseButton (int button) { return held; }
	public static bool GetKeyDown (KeyCode k) { return key == k; }
}

public static class Application {
	public static void LoadLevel (string name) { Engine.next = name; }
	public static void OpenURL (string url) { Console.WriteLine("open " + url); }
	public static void Quit () {
		Console.WriteLine("quit");
		Engine.quit = true;
	}
}

// Saved in a file, one key=value a line, so settings last between starts.
public static class PlayerPrefs {
	public static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PixelKart.prefs");
	static Dictionary<string, int> Load () {
		return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
	}
	public static int GetInt (string key) {
		int value;
		Load().TryGetValue(key, out value);
		return value;
	}
	public static void SetInt (string key, int value) {
		Dictionary<string, int> prefs = Load();
		prefs[key] = value;
		// Each call rewrites the file at once, whereas Unity keeps changes in memory until
		// PlayerPrefs.Save or a normal quit.
		File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
	}
}

public static class Random {
	static System.Random random = new System.Random();
	public static int Range (int min, int max) { return random.Next(min, max); }
	public static float Range (float min, float max) { return min + (max - min) * random.Next(1000001) / 1000000f; }
}

public static class Time {
	public static float timeScale = 1, deltaTime;
}

// The player's loop, for the host: the scenes it can build by name, the loaded scene's objects, one frame at a time.
public static class Engine {
	public class Repeat { public MonoBehaviour behaviour; public string method; public float at, rate; }
	public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	public static List<GameObject> objects = new List<GameObject>();
	public static string scene, next;
	public static bool quit;
	internal static List<GameObject> destroyed = new List<GameObject>();
	internal static List<Repeat> invokes = new List<Repeat>();
	internal static float time;
	static float fixedTime;
	static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

	public static void Start (string firstScene) {
		quit = false;
		Time.timeScale = 1;
		Application.LoadLevel(firstScene);
		Frame(0);
	}

	public static void Frame (float seconds) {
		if (next != null) {
			scene = scenes.Keys.First(k => string.Equals(k, next, StringComparison.OrdinalIgnoreCase));
			next = null;
			objects.Clear();
			invokes.Clear();
			scenes[scene]();
		}
		Time.deltaTime = seconds * Time.timeScale;
		time += Time.deltaTime;
		foreach (MonoBehaviour b in Behaviours(false)) {
			b.started = true;
			Send(b, "Start");
		}
		for (fixedTime += Time.deltaTime; fixedTime >= 0.02f; fixedTime -= 0.02f) {
			foreach (MonoBehaviour b in Behaviours(true)) Send(b, "FixedUpdate");
			Collide();
		}
		foreach (MonoBehaviour b in Behaviours(true)) Send(b, "Update");
		foreach (Repeat r in invokes.ToList()) for (; r.at <= time; r.at += r.rate) Send(r.behaviour, r.method);
		objects.RemoveAll(destroyed.Contains);
		invokes.RemoveAll(r => destroyed.Contains(r.behaviour.gameObject));
		destroyed.Clear();
		Input.pressed = false;
		Input.key = null;
	}

	internal static List<BoxCollider> Colliders () {
		return objects.Select(o => o.GetComponent<BoxCollider>()).Where(c => c != null).ToList();
	}

	static List<MonoBehaviour> Behaviours (bool started) {
		return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.started == started).ToList();
	}

	static void Send (MonoBehaviour b, string method, params object[] args) {
		// GetMethod with only a name finds public methods only, so a private Start or Update is
		// never called here, while Unity calls these messages whatever their access.
		System.Reflection.MethodInfo m = b.GetType().GetMethod(method);
		if (m != null) m.Invoke(b, args);
	}

	// Calls OnCollisionEnter on both objects of each pair of boxes that began to touch.
	static void Collide () {
		HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
		List<BoxCollider> all = Colliders();
		for (int i = 0; i < all.Count; i++) for (int j = i + 1; j < all.Count; j++) {
			if (!all[i].Touches(all[j].transform.position, all[j].size)) continue;
			now.Add((all[i], all[j]));
			if (touching.Contains((all[i], all[j]))) continue;
			// Any two touching boxes get the message here, while Unity only sends collision
			// messages when one of the objects has a Rigidbody.
			foreach (MonoBehaviour b in all[i].gameObject.components.Concat(all[j].gameObject.components).OfType<MonoBehaviour>()) Send(b, "OnCollisionEnter", new Collision());
		}
		touching = now;
	}
}
}
