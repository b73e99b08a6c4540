// Stand-in for the game engine's player loop, for the host and the tests: it keeps the scene's
// objects and the clock, runs fixed frames (Start, triggers, Update, Invokes, coroutines, animators,
// destroys, scene loads), passes taps and keys to the scripts and lists the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
		}

		public const float deltaTime = 1f / 30f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<string> log = new List<string>();
		public static Action<string> output = Console.WriteLine;
		public static bool quit;
		// The view of the camera, half its width and height, around the origin.
		public static Vector2 view = new Vector2(9f, 5.2f);

		internal static double time;
		internal static int frame;
		internal static bool building;
		internal static bool mouseHeld;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static string pendingLoad;
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray()) Remove(go);
			roots.Clear();
			kept.Clear();
			timers.Clear();
			routines.Clear();
			destroys.Clear();
			loads.Clear();
			touching.Clear();
			keysDown.Clear();
			log.Clear();
			pendingLoad = null;
			mouseHeld = false;
			quit = false;
			time = 0;
			frame = 0;
			Application.loadedLevelName = "";
		}

		// Makes an object that lives outside the scene, as a prefab does.
		public static GameObject Prefab(GameObject go)
		{
			roots.Remove(go);
			go.prefab = true;
			return go;
		}

		public static void Print(string line)
		{
			log.Add(line);
			output(line);
		}

		public static void Run(float seconds)
		{
			for (double end = time + seconds - deltaTime / 2; time < end && !quit;) Step();
		}

		public static void Step()
		{
			time += deltaTime;
			frame++;
			List<Behaviour> live = Starts();
			Triggers();
			foreach (Behaviour b in live) {
				if (b.started && b is MonoBehaviour m && Runs(b)) Call(m, "Update", null);
			}
			foreach (Timer t in timers.Where(t => t.due <= time).OrderBy(t => t.due).ToList()) {
				if (!timers.Contains(t)) continue;
				if (t.owner.destroyed) { timers.Remove(t); continue; }
				if (t.repeat > 0) t.due += t.repeat; else timers.Remove(t);
				if (!Call(t.owner, t.method, null)) Print("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
			}
			foreach (Coroutine c in routines.ToList()) {
				if (!routines.Contains(c)) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { routines.Remove(c); continue; }
				if (frame > c.frame && (c.waiting is AsyncOperation op ? op.isDone : time >= c.until - 1e-6)) Advance(c);
			}
			foreach (Behaviour b in Behaviours()) {
				if (b is Animator a && Runs(a)) a.Tick(deltaTime);
			}
			foreach (GameObject go in SceneObjects()) {
				SpriteRenderer r = go.GetComponent<SpriteRenderer>();
				if (r == null) continue;
				Vector3 p = go.transform.position;
				// Visibility is only the object's position inside view around the origin; the
				// engine tests the renderer's bounds against its cameras, so a sprite partly on
				// screen, or a moved camera, gives other results here.
				bool inView = go.activeInHierarchy && Math.Abs(p.x) <= view.x && Math.Abs(p.y) <= view.y;
				if (r.seen && !inView) Send(go, "OnBecameInvisible", null);
				r.seen = inView;
			}
			foreach (var d in destroys.Where(d => d.Value <= time + 1e-6).ToList()) {
				destroys.Remove(d);
				if (d.Key is GameObject go) Remove(go);
				else if (!d.Key.destroyed) {
					var c = (Component)d.Key;
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
			foreach (AsyncOperation op in loads.ToList()) {
				// Progress grows by 0.03 a frame whatever the scene, so a load takes about 30
				// frames, and it stays 0.9 when done, where the engine's reaches 1.
				op.progress = Math.Min(0.9f, op.progress + 0.9f * deltaTime);
				if (op.progress >= 0.9f) {
					loads.Remove(op);
					pendingLoad = op.scene;
					Load();
					op.isDone = true;
				}
			}
			Load();
			keysDown.Clear();
		}

		// Runs the Start of each script that is due one, as the engine does at the top of a frame.
		static List<Behaviour> Starts()
		{
			List<Behaviour> live = Behaviours();
			foreach (Behaviour b in live) {
				if (!b.started && b is MonoBehaviour m && Runs(b)) {
					b.started = true;
					Call(m, "Start", null);
				}
			}
			return live;
		}

		static void Load()
		{
			if (pendingLoad == null) return;
			string scene = pendingLoad;
			pendingLoad = null;
			loads.Clear();
			foreach (GameObject go in roots.ToArray()) {
				if (!kept.Contains(go)) Remove(go);
			}
			touching.Clear();
			Application.loadedLevelName = scene;
			Print("[scene " + scene + "]");
			if (!scenes.TryGetValue(scene, out Action build)) {
				Print("The host builds no scene \"" + scene + "\": the run ends here.");
				quit = true;
				return;
			}
			building = true;
			try { build(); } finally { building = false; }
			foreach (GameObject go in roots.ToArray()) Wake(go);
		}

		static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			else roots.Remove(go);
			kept.Remove(go);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		static bool Runs(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			var all = new List<GameObject>();
			foreach (GameObject go in roots.ToArray()) Collect(go, all);
			return all;
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, all);
		}

		static List<Behaviour> Behaviours()
		{
			var all = new List<Behaviour>();
			foreach (GameObject go in SceneObjects()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is Behaviour b) all.Add(b);
				}
			}
			return all;
		}

		// Runs Awake on the scripts of an object and its children that are now active.
		internal static void Wake(GameObject go)
		{
			if (building || go.destroyed || !go.activeInHierarchy || go.transform.root.gameObject.prefab) return;
			var all = new List<GameObject>();
			Collect(go, all);
			foreach (GameObject each in all) {
				if (!each.activeInHierarchy) continue;
				foreach (Component c in each.components.ToArray()) {
					if (c is MonoBehaviour m && !m.awoken) {
						m.awoken = true;
						Call(m, "Awake", null);
					}
				}
			}
		}

		// Calls a script's method by name, whatever its access; false when it has none.
		internal static bool Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo method = Method(b.GetType(), name);
			if (method == null) return false;
			try {
				object result = method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine) b.StartCoroutine(routine);
			} catch (Exception e) {
				Report(e is TargetInvocationException ? e.InnerException : e);
			}
			return true;
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType) {
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			}
			methods[(type, name)] = found;
			return found;
		}

		static void Report(Exception e)
		{
			StackFrame at = new StackTrace(e, true).GetFrames()
				.FirstOrDefault(f => f.GetMethod()?.DeclaringType != null && f.GetMethod().DeclaringType.Assembly.GetName().Name == "Assembly-CSharp");
			string where = at == null ? "" : " (at " + at.GetMethod().DeclaringType.Name + "." + at.GetMethod().Name + (at.GetFileLineNumber() > 0 ? ":" + at.GetFileLineNumber() : "") + ")";
			Print(e.GetType().Name + ": " + e.Message + where);
		}

		internal static bool Send(GameObject go, string name, object arg)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour m && !m.destroyed && Call(m, name, arg)) received = true;
			}
			return received;
		}

		internal static void Advance(Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Report(e);
				more = false;
			}
			if (!more) { routines.Remove(c); return; }
			c.waiting = c.routine.Current;
			c.frame = frame;
			// Anything but WaitForSeconds or an AsyncOperation resumes on the next frame; a
			// yielded Coroutine is not waited for, unlike the engine.
			c.until = c.waiting is WaitForSeconds w ? time + w.seconds : time;
		}

		static void Triggers()
		{
			var colliders = new List<Collider2D>();
			foreach (GameObject go in SceneObjects()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is Collider2D col && col.enabled) colliders.Add(col);
				}
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject) continue;
					// As in the engine, a pair needs a Rigidbody2D, but here only on the
					// colliders' own objects, not a parent's; no isTrigger is checked, so every
					// new overlap sends OnTriggerEnter2D, and no exit or stay messages are sent.
					if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
					if (!Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (!a.destroyed && !b.destroyed) Send(a.gameObject, "OnTriggerEnter2D", b);
					if (!a.destroyed && !b.destroyed) Send(b.gameObject, "OnTriggerEnter2D", a);
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector2 ea = a.Extents(), eb = b.Extents();
			if (ea.x <= 0 || ea.y <= 0 || eb.x <= 0 || eb.y <= 0) return false;
			Vector3 pa = a.transform.position, pb = b.transform.position;
			float dx = Math.Abs(pa.x - pb.x), dy = Math.Abs(pa.y - pb.y);
			if (a is CircleCollider2D && b is CircleCollider2D) return dx * dx + dy * dy < (ea.x + eb.x) * (ea.x + eb.x);
			if (a is CircleCollider2D || b is CircleCollider2D) {
				Vector2 box = a is CircleCollider2D ? eb : ea;
				float r = a is CircleCollider2D ? ea.x : eb.x;
				float cx = Math.Max(0, dx - box.x), cy = Math.Max(0, dy - box.y);
				return cx * cx + cy * cy < r * r;
			}
			// Boxes are compared as axis-aligned around their objects' positions; the engine's 2D
			// physics also takes rotation and collider offsets into account.
			return dx < ea.x + eb.x && dy < ea.y + eb.y;
		}

		static bool Tappable(GameObject go)
		{
			Vector3 s = go.transform.lossyScale;
			Collider2D c = go.GetComponent<Collider2D>();
			return !go.destroyed && go.activeInHierarchy && c != null && c.enabled && s.x != 0 && s.y != 0;
		}

		// A press on an object: OnMouseDown when it can take the tap. False when it can't.
		public static bool Hold(GameObject go)
		{
			mouseHeld = true;
			Starts();
			bool hit = go != null && Tappable(go);
			// The press goes straight to the given object, with no check for another collider in
			// front of it, as the engine's raycast would make.
			if (hit) Send(go, "OnMouseDown", null);
			Step();
			return hit;
		}

		public static void Release(GameObject go)
		{
			mouseHeld = false;
			Starts();
			if (go != null && !go.destroyed && go.activeInHierarchy) Send(go, "OnMouseUp", null);
			Step();
		}

		public static bool Tap(GameObject go)
		{
			bool hit = Hold(go);
			Release(hit ? go : null);
			return hit;
		}

		public static void Key(KeyCode key)
		{
			keysDown.Add(key);
			Step();
		}

		static string Path(GameObject go)
		{
			Transform p = go.transform.parentTransform;
			return p == null ? go.name : Path(p.gameObject) + "/" + go.name;
		}

		// Finds a scene object by its path or the end of it; one that can take a tap comes first.
		public static GameObject Locate(string path)
		{
			var found = SceneObjects().Where(go => Path(go) == path || Path(go).EndsWith("/" + path)).ToList();
			return found.FirstOrDefault(Tappable) ?? found.FirstOrDefault(go => go.activeInHierarchy) ?? found.FirstOrDefault();
		}

		// What would be drawn: each visible sprite with its path, sprite name and position.
		public static List<string> Screen()
		{
			var lines = new List<string>();
			foreach (GameObject go in SceneObjects()) {
				SpriteRenderer r = go.GetComponent<SpriteRenderer>();
				Vector3 s = go.transform.lossyScale;
				if (!go.activeInHierarchy || r == null || !r.enabled || r.sprite == null || r.color.a <= 0 || s.x == 0 || s.y == 0) continue;
				lines.Add(Path(go) + "  [" + r.sprite.name + "]  " + go.transform.position);
			}
			return lines;
		}
	}
}
