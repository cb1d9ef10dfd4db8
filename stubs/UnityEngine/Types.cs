// Stand-in for the Unity engine's plain types and services (time, input, prefs, audio, ...): only what the scripts
// call. No rendering and no physics: textures and sounds are named placeholders, contacts come from the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float pX, float pY, float pZ)
		{
			x = pX;
			y = pY;
			z = pZ;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 pA, Vector3 pB) { return new Vector3(pA.x + pB.x, pA.y + pB.y, pA.z + pB.z); }
		public static Vector3 operator -(Vector3 pA, Vector3 pB) { return new Vector3(pA.x - pB.x, pA.y - pB.y, pA.z - pB.z); }
		public static Vector3 operator *(Vector3 pA, float pF) { return new Vector3(pA.x * pF, pA.y * pF, pA.z * pF); }
		public override string ToString() { return "(" + x.ToString("f1") + ", " + y.ToString("f1") + ", " + z.ToString("f1") + ")"; }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public record struct Rect(float x, float y, float width, float height);

	public struct Keyframe
	{
		public float time, value;

		public Keyframe(float pTime, float pValue)
		{
			time = pTime;
			value = pValue;
		}
	}

	// Straight lines between its keys.
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] pKeys)
		{
			keys = pKeys;
		}

		public float Evaluate(float pTime)
		{
			for (int i = 1; i < keys.Length; i++)
				if (pTime < keys[i].time)
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * Math.Max(0, pTime - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
			return keys[keys.Length - 1].value;
		}
	}

	public static class Time
	{
		public static float time, realtimeSinceStartup;
		/// <summary>
		/// This value is fixed at 0.02, whereas in Unity deltaTime is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum KeyCode
	{
		Escape
	}

	// Set by the host: the Escape key for one frame, the mouse (or a touch) while held.
	public static class Input
	{
		public static bool escape, mouse;
		public static Vector3 mousePosition;

		/// <summary>
		/// pKey is ignored and the escape flag is reported for any key, unlike Unity, which reports
		/// whether the given key went down that frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode pKey) { return escape; }
		/// <summary>
		/// The button index is ignored here, whereas in Unity 0, 1 and 2 are separate mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int pButton) { return mouse; }
	}

	// Kept in memory for as long as the program runs.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> mValues = new Dictionary<string, object>();

		public static int GetInt(string pKey, int pDefault = 0) { return mValues.TryGetValue(pKey, out object lValue) ? (int)lValue : pDefault; }
		public static float GetFloat(string pKey) { return mValues.TryGetValue(pKey, out object lValue) ? (float)lValue : 0; }
		public static void SetInt(string pKey, int pValue) { mValues[pKey] = pValue; }
		public static void SetFloat(string pKey, float pValue) { mValues[pKey] = pValue; }
		public static void SetString(string pKey, string pValue) { mValues[pKey] = pValue; }
		public static void DeleteAll() { mValues.Clear(); }
	}

	public static class Random
	{
		static System.Random mRandom = new System.Random();

		public static int Range(int pMin, int pMax) { return mRandom.Next(pMin, pMax); }
	}

	public static class Debug
	{
		public static void Log(object pMessage) { Console.WriteLine(pMessage); }
		public static void LogError(object pMessage) { Console.WriteLine(pMessage); }
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int pLevel) { Host.miLoadLevel = pLevel; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Camera : Component { public Rect rect; }
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Collider : Component { }
	public class Renderer : Component { public bool enabled = true; }
	public class TextMesh : Component { public string text; }
	public class GUIText : Component { public string text; }
	public class GUITexture : Component { public Texture texture; }

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// This only logs the clip name, whereas Unity plays the clip through this source.
		/// </summary>
		public void PlayOneShot(AudioClip pClip) { Debug.Log("[audio] " + pClip.name); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
	public class Button : Component { public bool interactable = true; public Action onClick; }

	public class InputField : Component
	{
		public Text textComponent;
		public Component placeholder;
		public Action onEndEdit;

		public string text { get { return textComponent.text; } set { textComponent.text = value; } }
	}
}
