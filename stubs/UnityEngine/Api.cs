// Stand-in for the Unity engine (UnityEngine): the value types, components and services that the
// scripts call. The console is the screen and the speaker; WWW makes real requests, but only to
// the GAME_SERVER setting.
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode { None, Return, Escape, KeypadEnter, UpArrow, DownArrow, RightArrow, LeftArrow }

	public enum Space { World, Self }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			var d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString()
		{
			return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	/// <summary>
	/// The struct has no members here, while Unity's Quaternion holds x, y, z and w with rotation
	/// maths.
	/// </summary>
	public struct Quaternion { }

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return string.Format("({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	public class AnimationCurve
	{
		readonly Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		/// <summary>Cubic Hermite between the keys around t, held flat outside them.</summary>
		public float Evaluate(float t)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				Keyframe a = keys[i - 1], b = keys[i];
				if (t >= a.time && t <= b.time)
				{
					float d = b.time - a.time, s = (t - a.time) / d, s2 = s * s, s3 = s2 * s;
					return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * d * a.outTangent + (3 * s2 - 2 * s3) * b.value + (s3 - s2) * d * b.inTangent;
				}
			}
			return t < keys[0].time ? keys[0].value : keys[keys.Length - 1].value;
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float timeScale = 1, fixedDeltaTime = 0.02f;

		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static readonly int width = 1280, height = 720;
	}

	public static class Input
	{
		public static bool anyKey
		{
			get { return Engine.keys.Count > 0; }
		}

		public static string inputString
		{
			// Only Return gives a character here ("\n"); Unity's inputString holds every character
			// typed in the frame.
			get { return GetKey(KeyCode.Return) ? "\n" : ""; }
		}

		public static bool GetKey(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}

		/// <summary>
		/// Keys last one frame here, so GetKeyDown and GetKey report the same thing; in Unity
		/// GetKey stays true for as long as the key is held down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print("log " + message);
		}
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.load = name;
		}

		public static void Quit()
		{
			if (!Engine.Quitted)
			{
				Engine.Broadcast("OnApplicationQuit", null);
				Engine.Quitted = true;
			}
		}

		public static void OpenURL(string url)
		{
			// This only prints the URL, where Unity opens it in the system browser.
			Engine.Print("open " + url);
		}
	}

	public static class GUI
	{
		/// <summary>True in the frame in which the host taps this caption.</summary>
		public static bool Button(Rect position, string text)
		{
			// The rectangle is ignored and nothing is drawn: the result is true when the tapped
			// name equals the caption, whereas Unity draws the button and reports a click inside
			// it.
			return text == Engine.tap;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A real HTTP GET, sent to the GAME_SERVER setting (default http://127.0.0.1:8080) with the
	/// URL's path and query: no request leaves for the host that the scripts name.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> request;

		public WWW(string url)
		{
			request = Task.Run(() => client.GetByteArrayAsync((Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:8080").TrimEnd('/') + new Uri(url).PathAndQuery));
		}

		public bool isDone
		{
			get { return request.IsCompleted; }
		}

		public string error
		{
			get { return request.IsFaulted ? request.Exception.GetBaseException().Message : null; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(Bytes); }
		}

		public Texture2D texture
		{
			get { return new Texture2D { data = Bytes }; }
		}

		byte[] Bytes
		{
			get { return request.IsCompletedSuccessfully ? request.Result : new byte[0]; }
		}

		internal void Wait()
		{
			((IAsyncResult)request).AsyncWaitHandle.WaitOne();
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>The image's bytes as they were downloaded.</summary>
		public byte[] data;
	}

	public class AudioClip : Object { }

	public static class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			// The position is ignored and no sound plays; the clip's name is printed instead.
			Engine.Print("play " + clip.name);
		}
	}

	public class Renderer : Component
	{
		bool shown = true;

		public bool enabled
		{
			get { return shown; }
			set { shown = Engine.Change(gameObject, shown, value, value ? "shown" : "hidden"); }
		}
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public float radius = 1;
	}

	/// <summary>A plain orthographic camera over the 1280 x 720 screen.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}

		float PixelsPerUnit
		{
			get { return Screen.height / (2 * orthographicSize); }
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var p = position - transform.position;
			return new Vector3(p.x * PixelsPerUnit + Screen.width / 2f, p.y * PixelsPerUnit + Screen.height / 2f, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
		}
	}

	public class GUITexture : Component
	{
		Texture image;
		Color tint = new Color(1, 1, 1, 1);
		public Rect pixelInset;

		public Texture texture
		{
			get { return image; }
			set
			{
				Engine.Change(gameObject, Describe(image), Describe(value), "texture " + Describe(value));
				image = value;
			}
		}

		public Color color
		{
			get { return tint; }
			set { tint = Engine.Change(gameObject, tint, value, "colour " + value); }
		}

		static string Describe(Texture t)
		{
			var image = t as Texture2D;
			return ReferenceEquals(image, null) ? "none" : image.data.Length + " bytes";
		}
	}
}
