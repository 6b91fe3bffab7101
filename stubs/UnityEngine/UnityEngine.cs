// A stand-in for the Unity engine: only the members that the scripts call, with no physics, rendering
// or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object { public string name; }

	public class GameObject : Object
	{
		public bool active = true;
		List<Component> components = new();
		public GameObject(string name) => this.name = name;
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new() { name = name, gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { public void StartCoroutine(IEnumerator routine) => Time.Resume(routine); }

	public class Transform : Component { public Vector3 localPosition; }
	public class TextMesh : Component { public string text; }
	public class Rigidbody : Component { public Vector3 centerOfMass, velocity; }
	public class Collider : Component { }
	public class WheelCollider : Collider { public float rpm, motorTorque, brakeTorque, steerAngle; }
	public class Collision { public Collider collider; }
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public float pitch = 1;
		public List<AudioClip> played = new();
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
		public bool HitTest(Vector2 position) => pixelInset.Contains(position);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Vector2 center => new() { x = x + width / 2, y = y + height / 2 };
		/// <summary>
		/// Points on the right and top edges count as inside here, while Unity's Rect.Contains
		/// excludes xMax and yMax.
		/// </summary>
		public bool Contains(Vector2 p) => p.x >= x && p.x <= x + width && p.y >= y && p.y <= y + height;
	}

	public struct Vector2 { public float x, y; }

	public struct Vector3 { public float x, y, z; public float magnitude => MathF.Sqrt(x * x + y * y + z * z); }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public int fingerId; public Vector2 position; public TouchPhase phase; }

	public static class Input
	{
		public static Touch[] touches = { };
		public static int touchCount => touches.Length;
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180 / MathF.PI;
		public static float Abs(float f) => MathF.Abs(f);
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float DeltaAngle(float current, float target)
		{
			float delta = (target - current) % 360;
			return delta > 180 ? delta - 360 : delta < -180 ? delta + 360 : delta;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs = new();
		public static string GetString(string key, string defaultValue = "") => prefs.GetValueOrDefault(key, defaultValue);
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevel;
		/// <summary>
		/// Only records the name, whereas Unity loads the scene and destroys the current scene's
		/// objects.
		/// </summary>
		public static void LoadLevel(string name) => loadedLevel = name;
	}

	public class WaitForSeconds(float seconds) { public float seconds = seconds; }

	public static class Time
	{
		public static float time;
		static List<(float at, IEnumerator routine)> waiting = new();

		public static void Advance(float seconds)
		{
			time += seconds;
			foreach (var wait in waiting.FindAll(wait => wait.at <= time))
			{
				waiting.Remove(wait);
				Resume(wait.routine);
			}
		}

		internal static void Resume(IEnumerator routine)
		{
			// Every yielded value is taken as a WaitForSeconds, so yield return null throws here,
			// while Unity resumes such a routine on the next frame.
			if (routine.MoveNext())
				waiting.Add((time + ((WaitForSeconds)routine.Current).seconds, routine));
		}
	}
}

namespace UnityEngine.SceneManagement { class SceneManager { } }
namespace UnityEngine.EventSystems { class EventSystem { } }
namespace UnityEngine.UI { class Text { } }
