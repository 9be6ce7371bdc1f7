// Stand-in for the Unity engine: the frame loop that the engine runs, and the screen, mouse and clock it reads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	// What a host program (the example, the tests) drives: scenes, frames, the mouse, and what was drawn and played.
	public static class Host {
		internal class Repeat {
			public MonoBehaviour script;
			public string method;
			public double next, rate;
		}

		static readonly Dictionary<string, Func<IEnumerable<GameObject>>> scenes = new Dictionary<string, Func<IEnumerable<GameObject>>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> drawn = new List<string>(), sounds = new List<string>();
		public static string scene;
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<Repeat> invokes = new List<Repeat>();
		internal static string pending;
		internal static long frame;
		internal static Vector3 mouse;
		internal static bool click;
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		public static void Register(string name, Func<IEnumerable<GameObject>> build) {
			scenes[name] = build;
		}

		internal static Func<IEnumerable<GameObject>> Builder(string name) {
			if (!scenes.ContainsKey(name))
				throw new ArgumentException("Application.LoadLevel: no scene was registered as '" + name + "'");
			return scenes[name];
		}

		// Every object of the scene goes, and the named scene is built and woken.
		public static void Load(string name) {
			Func<IEnumerable<GameObject>> build = Builder(name);
			objects.Clear(); invokes.Clear(); touching.Clear(); drawn.Clear();
			scene = name;
			Enter(build().ToList());
		}

		internal static void Enter(List<GameObject> entering) {
			objects.AddRange(entering);
			foreach (MonoBehaviour s in entering.SelectMany(Scripts).ToList())
				s.Send("Awake");
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject go) {
			return go.components.OfType<MonoBehaviour>();
		}

		public static void Move(float x, float y) {
			mouse = new Vector3(x, y, 0);
		}

		// Presses the left button for one frame.
		public static void Click(float x, float y) {
			Move(x, y);
			click = true;
			Frame();
		}

		public static void Run(float seconds) {
			for (long n = (long)Math.Round(seconds * 60); n > 0; n--)
				Frame();
		}

		// One frame of 1/60 s: Start, triggers, Update, invokes, OnGUI, then destroys and a pending load.
		public static void Frame() {
			frame++;
			List<MonoBehaviour> live = objects.SelectMany(Scripts).ToList();
			foreach (MonoBehaviour s in live.Where(s => !s.started).ToList()) {
				s.started = true;
				s.Send("Start");
			}
			Touch();
			foreach (MonoBehaviour s in live)
				s.Send("Update");
			foreach (Repeat r in invokes.ToList())
				if (Time.time >= r.next - 1e-4) {
					r.next += r.rate;
					r.script.Send(r.method);
				}
			drawn.Clear();
			foreach (MonoBehaviour s in objects.SelectMany(Scripts).ToList())
				s.Send("OnGUI");
			click = false;
			objects.RemoveAll(destroyed.Contains);
			invokes.RemoveAll(r => destroyed.Contains(r.script.gameObject));
			destroyed.Clear();
			if (pending != null) {
				string next = pending;
				pending = null;
				Load(next);
			}
		}

		// The whole physics: OnTriggerEnter2D on both objects when their boxes begin to overlap.
		static void Touch() {
			List<GameObject> boxes = objects.Where(g => g.GetComponent<BoxCollider2D>() != null).ToList();
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					GameObject a = boxes[i], b = boxes[j];
					Vector2 sa = a.GetComponent<BoxCollider2D>().size, sb = b.GetComponent<BoxCollider2D>().size;
					Vector3 pa = a.transform.position, pb = b.transform.position;
					bool overlap = Math.Abs(pa.x - pb.x) * 2 < sa.x + sb.x && Math.Abs(pa.y - pb.y) * 2 < sa.y + sb.y;
					if (!overlap)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					foreach (MonoBehaviour s in Scripts(a).ToList())
						s.Send("OnTriggerEnter2D", b.GetComponent<BoxCollider2D>());
					foreach (MonoBehaviour s in Scripts(b).ToList())
						s.Send("OnTriggerEnter2D", a.GetComponent<BoxCollider2D>());
				}
			touching = now;
		}
	}

	public static class Time {
		public static float time { get { return Host.frame / 60f; } }
		public static float deltaTime { get { return 1 / 60f; } }
	}

	public static class Input {
		// Pixels, origin bottom-left.
		public static Vector3 mousePosition { get { return Host.mouse; } }

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && Host.click;
		}
	}

	public static class Screen {
		public static int width = 1024, height = 768;
		public static bool showCursor;

		public static void SetResolution(int w, int h, bool fullscreen) {
			width = w;
			height = h;
		}
	}

	public static class Application {
		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) {
			Host.Builder(name);
			Host.pending = name;
		}
	}

	// Immediate-mode GUI: rects in pixels from the top-left; what a frame drew is kept in Host.drawn.
	public static class GUI {
		public static GUISkin skin;
		static readonly Stack<Rect> groups = new Stack<Rect>();

		static Rect Place(Rect r) {
			Rect g = groups.Count > 0 ? groups.Peek() : new Rect(0, 0, 0, 0);
			return new Rect(g.x + r.x, g.y + r.y, r.width, r.height);
		}

		public static void BeginGroup(Rect position) {
			groups.Push(Place(position));
		}

		public static void EndGroup() {
			groups.Pop();
		}

		// True in the frame of a click inside the button.
		public static bool Button(Rect position, string text) {
			Rect r = Place(position);
			Host.drawn.Add("button \"" + text + "\" " + r);
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.GetMouseButtonDown(0) && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}

		public static void DrawTexture(Rect position, Texture2D image) {
			Host.drawn.Add("texture " + image.name + " " + Place(position));
		}
	}
}
