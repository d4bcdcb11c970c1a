// Stand-in for the Unity engine's player loop, the host side that the Player drives: scenes,
// messages found by name, coroutines and Invoke on scaled time, destroys at the end of the frame,
// trigger contacts, input and taps, and the console as the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public float wake;
			public int frame;
		}

		/// <summary>The builder of each scene, by name.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>Every line printed, in order.</summary>
		public static readonly List<string> Output = new List<string>();
		public static string Scene;
		public static bool Quitted;
		/// <summary>When set, a coroutine waiting on a request waits for its answer: frames then
		/// don't outrun the server.</summary>
		public static bool AwaitRequests;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroys = new List<Object>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static string tap, load;
		internal static float time, realDeltaTime;
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static int frame;
		static bool building;

		public static IReadOnlyList<GameObject> Objects
		{
			get { return objects; }
		}

		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			invokes.Clear();
			routines.Clear();
			contacts.Clear();
			keys.Clear();
			Output.Clear();
			tap = load = Scene = null;
			time = 0;
			Time.timeScale = 1;
			Quitted = false;
		}

		public static void Print(string line)
		{
			Output.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>Prints the change of a shown object's state, when there is one, and returns the
		/// new value.</summary>
		internal static T Change<T>(GameObject go, T old, T value, string change)
		{
			if (!Equals(old, value) && !building && !go.asset)
			{
				Print(go.name + " " + change);
			}
			return value;
		}

		/// <summary>Takes the object out of the scene: it stays as an asset to copy.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			return go;
		}

		public static GameObject Find(string name)
		{
			return objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static void Press(KeyCode key)
		{
			keys.Add(key);
		}

		public static void Tap(string name)
		{
			tap = name;
		}

		public static void Broadcast(string message, object argument)
		{
			foreach (var b in Behaviours())
			{
				Send(b, message, argument);
			}
		}

		public static void Look()
		{
			foreach (var go in objects.Where(o => o.activeInHierarchy))
			{
				var label = go.GetComponent<UILabel>();
				var sprite = go.GetComponent<UISprite>();
				Print("  " + go.name + (label ? " text \"" + label.text + "\"" : "") + (sprite ? " sprite " + sprite.spriteName : "") + " scale " + go.transform.localScale);
			}
		}

		/// <summary>Destroys every object not kept and builds the named scene.</summary>
		public static void LoadLevel(string name)
		{
			foreach (var go in objects.Where(o => !o.kept && ReferenceEquals(o.transform.parent, null)).ToList())
			{
				Kill(go);
			}
			Scene = name;
			Print("scene " + name);
			building = true;
			Scenes[name]();
			building = false;
			Wake();
		}

		public static void Frame(float deltaTime)
		{
			frame++;
			realDeltaTime = deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			time += Time.deltaTime;
			var button = objects.FirstOrDefault(o => o.name == tap && o.activeInHierarchy && o.GetComponent<UIEventListener>());
			if (button)
			{
				Guard(() => button.GetComponent<UIEventListener>().onClick(button));
			}
			Wake();
			foreach (var b in Behaviours())
			{
				if (b && b.gameObject.activeInHierarchy)
				{
					Send(b, "Update");
				}
			}
			foreach (var call in invokes.Where(c => c.due <= time).ToList())
			{
				invokes.Remove(call);
				if (call.owner)
				{
					Send(call.owner, call.method);
				}
			}
			foreach (var r in routines.ToList())
			{
				var request = r.wait as WWW;
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
					continue;
				}
				if (request != null && AwaitRequests)
				{
					request.Wait();
				}
				if (r.frame < frame && (request != null ? request.isDone : time >= r.wake) && !Step(r))
				{
					routines.Remove(r);
				}
			}
			Touch();
			Broadcast("OnGUI", null);
			foreach (var o in destroys)
			{
				Kill(o);
			}
			destroys.Clear();
			keys.Clear();
			tap = null;
			if (load != null)
			{
				string name = load;
				load = null;
				LoadLevel(name);
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Step(r))
			{
				routines.Add(r);
			}
		}

		static bool Step(Routine r)
		{
			bool more = false;
			Guard(() => more = r.body.MoveNext());
			if (more)
			{
				r.wait = r.body.Current;
				r.frame = frame;
				r.wake = time + (r.wait is WaitForSeconds w ? w.seconds : 0);
			}
			return more;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Awake, then Start, for every behaviour that has not started.</summary>
		static void Wake()
		{
			var fresh = Behaviours().Where(b => !b.started).ToList();
			foreach (var b in fresh.Where(b => !b.awoken))
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (var b in fresh)
			{
				b.started = true;
				Send(b, "Start");
			}
		}

		static void Send(MonoBehaviour b, string message, object argument = null)
		{
			var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				Guard(() =>
				{
					if (method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument }) is IEnumerator routine)
					{
						Run(b, routine);
					}
				});
			}
		}

		/// <summary>A script's exception is printed and the frame goes on, as in Unity.</summary>
		static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Print("error " + (e is TargetInvocationException ? e.InnerException : e));
			}
		}

		/// <summary>OnTriggerEnter to both sides of each pair of colliders that begins to overlap.</summary>
		static void Touch()
		{
			var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius)
					{
						continue;
					}
					if (now.Add((a, b)) && !contacts.Contains((a, b)))
					{
						foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
						{
							Send(m, "OnTriggerEnter", b);
						}
						foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
						{
							Send(m, "OnTriggerEnter", a);
						}
					}
				}
			}
			contacts = now;
		}

		static void Kill(Object o)
		{
			if (!o)
			{
				return;
			}
			o.destroyed = true;
			var go = o as GameObject;
			if (!ReferenceEquals(go, null))
			{
				objects.Remove(go);
				go.components.ForEach(c => c.destroyed = true);
				go.transform.children.ForEach(t => Kill(t.gameObject));
			}
		}
	}
}
