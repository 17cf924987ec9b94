// Stand-in for the Unity engine, not the real thing: its value types and the parts of the phone
// that the game's scripts reach (input, camera, sound, saved settings, browser and Android bridge).
using System.Collections.Generic;

namespace UnityEngine {
	public record struct Vector2(float x, float y) {
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public record struct Color(float r, float g, float b, float a) {
		public static Color green => new Color(0, 1, 0, 1);
		public static Color red => new Color(1, 0, 0, 1);
	}

	public record struct Rect(float x, float y, float width, float height) {
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public static class Mathf {
		public static float Abs(float f) => System.Math.Abs(f);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		// As in Unity, the integer maximum is exclusive.
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets the phone's input; touches and the mouse press last one frame.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration, mousePosition;
		public static bool mousePressed;
		public static bool GetMouseButtonDown(int button) => button == 0 && mousePressed;
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	// An orthographic camera: orthographicSize world units from the screen's middle to its top.
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			var c = transform.position;
			float unit = orthographicSize * 2 / Screen.height;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class SpriteRenderer : Behaviour {
		public int sortingOrder;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	// Kept for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt(string key, int value) => values[key] = value;
	}

	// Plays the phone, not the editor; the address last opened stands for the browser or store.
	public static class Application {
		public static bool isEditor => false;
		public static string openedURL;
		public static void OpenURL(string url) => openedURL = url;
	}

	public static class WWW {
		public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
	}

	// The Android bridge: an object keeps the last argument of each call made on it, and the
	// activity keeps the intents it was asked to start.
	public class AndroidJavaObject {
		public static readonly List<AndroidJavaObject> startedIntents = new List<AndroidJavaObject>();
		public readonly Dictionary<string, object> calls = new Dictionary<string, object>();

		public AndroidJavaObject(string className) { }

		public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return (T)(object)this; }

		public void Call(string methodName, params object[] args) {
			calls[methodName] = args[args.Length - 1];
			if (methodName == "startActivity") startedIntents.Add((AndroidJavaObject)args[0]);
		}

		public T GetStatic<T>(string fieldName) {
			object value = fieldName switch {
				"ACTION_SEND" => "android.intent.action.SEND",
				"EXTRA_TEXT" => "android.intent.extra.TEXT",
				"currentActivity" => new AndroidJavaObject("android.app.Activity"),
				_ => null
			};
			return (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour { }

	public class Image : Behaviour {
		public Color color = new Color(1, 1, 1, 1);
	}
}
