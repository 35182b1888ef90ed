/*
 * Stand-in for Unity's value types, Camera, Screen, audio, resources, waits and attributes. Nothing
 * is drawn or heard: a Camera only does the orthographic projection and an AudioSource only keeps
 * its state, its volume held between 0 and 1 as in Unity.
 */
using System;
using System.IO;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float aX, float aY, float aZ) { x = aX; y = aY; z = aZ; }
		public override string ToString() { return FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})"); }
	}

	//-------------------------------------------------------------------------
	public struct Rect {
		public float x, y, width, height;
		public Rect(float aX, float aY, float aWidth, float aHeight) { x = aX; y = aY; width = aWidth; height = aHeight; }
		public static bool operator ==(Rect aLeft, Rect aRight) { return aLeft.Equals(aRight); }
		public static bool operator !=(Rect aLeft, Rect aRight) { return !aLeft.Equals(aRight); }
		public override bool Equals(object aOther) { return aOther is Rect r && x == r.x && y == r.y && width == r.width && height == r.height; }
		public override int GetHashCode() { return HashCode.Combine(x, y, width, height); }
		public override string ToString() { return FormattableString.Invariant($"(x:{x:F4}, y:{y:F4}, width:{width:F4}, height:{height:F4})"); }
	}

	//-------------------------------------------------------------------------
	public struct Color {
		public float r, g, b, a;
		public Color(float aR, float aG, float aB, float aA = 1f) { r = aR; g = aG; b = aB; a = aA; }
		public override string ToString() { return FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})"); }
	}

	//-------------------------------------------------------------------------
	public static class Screen {
		public static int width = 800;
		public static int height = 600;
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// Orthographic: the camera's position is the centre of its rect, orthographicSize half its height.
		public Vector3 WorldToScreenPoint(Vector3 aPosition) {
			// The camera's rotation and its projection setting are ignored, whereas Unity projects
			// through the camera's full transform and uses perspective when orthographic is off.
			float pixelWidth = Screen.width * rect.width, pixelHeight = Screen.height * rect.height;
			float scale = pixelHeight / (2 * orthographicSize);
			Vector3 eye = transform.position;
			return new Vector3(Screen.width * rect.x + pixelWidth / 2 + (aPosition.x - eye.x) * scale,
				Screen.height * rect.y + pixelHeight / 2 + (aPosition.y - eye.y) * scale, aPosition.z - eye.z);
		}
	}

	//-------------------------------------------------------------------------
	public class AudioClip : Object {}

	public class TextAsset : Object {
		public string text;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		/// <summary>
		/// Not read anywhere here: Unity plays the clip when the source awakes if this is set, and
		/// this stub never does.
		/// </summary>
		public bool playOnAwake;
		public bool loop;
		private bool _playing;
		private float _volume = 1f;

		public float volume { get { return _volume; } set { _volume = Math.Clamp(value, 0f, 1f); } }
		/// <summary>
		/// Stays true until Stop even for a non-looping clip; Unity's turns false once the clip has
		/// played to its end.
		/// </summary>
		public bool isPlaying { get { return _playing && clip != null; } }
		public void Play() { _playing = true; }
		public void Stop() { _playing = false; }
	}

	/// Loads files under Resources/ beside the program: .txt as a TextAsset, others as an AudioClip.
	public static class Resources {
		public static Object Load(string aPath) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(aPath));
			string name = Path.GetFileName(aPath);
			if (name == "" || !Directory.Exists(folder)) return null;
			foreach (string file in Directory.GetFiles(folder, name + ".*")) {
				if (file.EndsWith(".txt")) return new TextAsset { name = name, text = File.ReadAllText(file) };
				return new AudioClip { name = name };
			}
			return null;
		}
	}

	//-------------------------------------------------------------------------
	public static class Debug {
		public static void Log(object aMessage) { Console.WriteLine(aMessage); }
		public static void LogError(object aMessage) { Console.WriteLine("Error: " + aMessage); }
	}

	public class WaitForFixedUpdate {}

	public class WaitForSeconds {
		internal float _seconds;
		public WaitForSeconds(float aSeconds) { _seconds = aSeconds; }
	}

	//-------------------------------------------------------------------------
	public class ExecuteInEditMode : Attribute {}
	public class AddComponentMenu : Attribute { public AddComponentMenu(string aMenuName) {} }
	public class RequireComponent : Attribute { public RequireComponent(Type aType) {} }
	public class ContextMenu : Attribute {
		public string menuItem;
		public ContextMenu(string aItemName) { menuItem = aItemName; }
	}
}
