// The host of the engine stand-in: holds the loaded level, runs its frames (1/60 s each) and reads
// the commands of ../shared/ENGINE.md ('The host') from standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		const double Epsilon = 1e-4;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		internal static double now;
		internal static bool building, quit;
		internal static int? pendingLevel;
		static Action[] levels;

		/// <summary>Loads level args[0] (default 0) and runs the commands read from standard input.</summary>
		public static void Run (string[] args, params Action[] levelBuilders)
		{
			levels = levelBuilders;
			now = 0;
			quit = false;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Random.seed = 0;
			AudioListener.pause = false;
			GUI.draws.Clear();
			GUI.click = null;
			Input.held = Input.down = Input.up = KeyCode.None;
			Input.current = new Touch[0];
			global::GoogleMobileAdsDemoScript.bannerShown = false;
			PlayerPrefs.Load();
			Load(args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 0);
			string line;
			while (!quit && (line = Console.ReadLine()) != null)
				Command(line);
			PlayerPrefs.Save();
		}

		/// <summary>Keeps an object and its children outside the level, as a prefab to Instantiate.</summary>
		public static GameObject Prefab (GameObject prefab)
		{
			prefab.prefab = true;
			foreach (Transform child in prefab.transform.children)
				Prefab(child.gameObject);
			return prefab;
		}

		static void Load (int index)
		{
			foreach (GameObject g in objects.ToArray())
				Kill(g);
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			Physics.touching.Clear();
			Application.loadedLevel = index;
			building = true;
			levels[index]();
			building = false;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToArray())
				Awaken(g);
		}

		internal static void Awaken (GameObject g)
		{
			if (g.prefab || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (!c.awoken && !c.destroyed)
				{
					c.awoken = true;
					c.OnAwake();
				}
			foreach (Transform child in g.transform.children.ToArray())
				Awaken(child.gameObject);
		}

		internal static IEnumerable<GameObject> Live () { return objects.Where(g => !g.prefab && g.activeInHierarchy).ToArray(); }

		internal static IEnumerable<T> Live<T> () where T : Component
		{
			return Live().SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed).ToArray();
		}

		static bool Alive (MonoBehaviour b) { return b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy; }

		internal static Type TypeNamed (string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
		}

		/// <summary>Like Unity's console, an exception in a script is printed and the frame goes on.</summary>
		internal static object Guard (Func<object> call)
		{
			try { return call(); }
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Console.Error.WriteLine(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
				return null;
			}
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		internal static bool Step (Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				if (!(bool)(Guard(() => top.MoveNext()) ?? false))
				{
					c.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator)
				{
					c.stack.Push((IEnumerator)top.Current);
					continue;
				}
				WaitForSeconds wait = top.Current as WaitForSeconds;
				c.resumeAt = wait == null ? 0 : now + wait.seconds;
				c.frame = Time.frameCount;
				return true;
			}
			return false;
		}

		static void Frame ()
		{
			Time.frameCount++;
			// Every frame lasts exactly timeScale/60 s here, whereas Unity measures the real frame
			// time. With timeScale 1, wait 1 runs 60 frames and advances Time.time by 1.
			Time.deltaTime = Time.timeScale / 60f;
			now += Time.deltaTime;
			Physics.Step();
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (!b.started && Alive(b))
				{
					b.started = true;
					b.Send("Start");
				}
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.started && Alive(b))
					b.Send("Update");
			for (Invocation due; (due = invokes.FirstOrDefault(i => i.at <= now + Epsilon && i.frame < Time.frameCount)) != null; )
			{
				if (due.rate > 0) due.at += due.rate;
				else invokes.Remove(due);
				if (!due.owner.destroyed) due.owner.Send(due.method);
			}
			invokes.RemoveAll(i => i.owner.destroyed);
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.destroyed) coroutines.Remove(c);
				else if (c.frame < Time.frameCount && now + Epsilon >= c.resumeAt && !Step(c)) coroutines.Remove(c);
			Animator.Tick();
			// A frame with a click runs an event pass first, like Unity's mouse-up event, then the
			// repaint pass that `screen` shows.
			if (GUI.click != null) GuiPass();
			GUI.click = null;
			GUI.draws.Clear();
			GuiPass();
			foreach (var d in doomed.Where(d => d.Value <= now + Epsilon).ToArray())
			{
				doomed.Remove(d);
				Kill(d.Key);
			}
			if (pendingLevel != null)
			{
				int level = pendingLevel.Value;
				pendingLevel = null;
				Load(level);
			}
		}

		static void GuiPass ()
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (Alive(b))
				{
					GUI.Reset();
					b.Send("OnGUI");
				}
		}

		static void Kill (Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray())
					Kill(child.gameObject);
				foreach (Component part in g.components)
					part.destroyed = true;
				objects.Remove(g);
			}
			else if (o is Component c)
				c.gameObject.components.Remove(c);
		}

		static void Frames (double seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0 && !quit; i--)
				Frame();
		}

		static float Number (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static void Command (string line)
		{
			string[] p = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0) return;
			switch (p[0])
			{
			case "wait":
				Frames(Number(p[1]));
				break;
			case "tap":
				// A tap gives one frame with TouchPhase.Began and the next with Ended, with no
				// Moved or Stationary frames between them as a device would report. Touches count
				// y from the bottom and GUI clicks from the top, so tap 640 100 gives a touch at y
				// 620 and a click at y 100.
				var position = new Vector2(Number(p[1]), Screen.height - Number(p[2]));
				Input.current = new[] { new Touch { position = position, phase = TouchPhase.Began } };
				Frame();
				Input.current = new[] { new Touch { position = position, phase = TouchPhase.Ended } };
				GUI.click = new Vector2(Number(p[1]), Number(p[2]));
				if (!quit) Frame();
				Input.current = new Touch[0];
				break;
			case "key":
				// Only one key can be held at a time here, since Input keeps a single KeyCode,
				// whereas Unity tracks every key independently.
				Input.held = Input.down = Input.Code(p[1]);
				for (int i = p.Length > 2 ? (int)Math.Max(1, Math.Round(Number(p[2]) * 60)) : 1; i > 0 && !quit; i--)
				{
					Frame();
					Input.down = KeyCode.None;
				}
				Input.up = Input.held;
				Input.held = KeyCode.None;
				if (!quit) Frame();
				Input.up = KeyCode.None;
				break;
			case "look":
				Camera.main.transform.LookAt(new Vector3(Number(p[1]), Number(p[2]), Number(p[3])));
				break;
			case "screen":
				foreach (string draw in GUI.draws)
					Console.WriteLine(draw);
				foreach (GUITexture t in Live<GUITexture>())
					Console.WriteLine("GUITexture " + t.screenRect + " " + (t.texture ? t.texture.name : ""));
				break;
			case "objects":
				foreach (GameObject g in Live())
				{
					Console.WriteLine(g.name + " [" + g.tag + "] " + g.transform.position);
					foreach (Component c in g.components.Where(c => !(c is Transform) && !c.destroyed))
						Console.WriteLine("  " + c.GetType().Name + Members(c));
				}
				break;
			case "quit":
				quit = true;
				break;
			default:
				Console.Error.WriteLine("unknown command: " + p[0]);
				break;
			}
		}

		static string Members (Component c)
		{
			string text = "";
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
				var values = t.GetFields(flags).Select(f => new KeyValuePair<string, object>(f.Name, f.GetValue(c)))
					.Concat(t.GetProperties(flags).Where(q => q.CanRead && q.GetIndexParameters().Length == 0)
						.Select(q => new KeyValuePair<string, object>(q.Name, q.GetValue(c))));
				foreach (var v in values)
					if (v.Value is string) text += " " + v.Key + "=\"" + v.Value + "\"";
					else if (v.Value is bool || v.Value is int) text += " " + v.Key + "=" + v.Value;
					else if (v.Value is float) text += " " + v.Key + "=" + ((float)v.Value).ToString("0.###", CultureInfo.InvariantCulture);
			}
			return text;
		}
	}
}
