// Stand-in for the rest of the Unity engine that the scripts touch (UnityEngine,
// UnityEngine.SceneManagement, UnityEngine.SocialPlatforms): time, input, cameras, raycasts,
// random numbers, logging, scenes, text assets, audio (no sound device: nothing plays), the
// inspector attributes and a signed-out sign-in service.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool mouseDown;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		internal static void Clear() { mouseDown = false; keys.Clear(); }
	}

	/// <summary>Screen points map 1:1 to world x/y around the camera's position.</summary>
	public class Camera : Component
	{
		public float depth;

		public static Camera main
		{
			get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			return new Vector3(transform.position.x + point.x, transform.position.y + point.y, point.z);
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			return new Ray(ScreenToWorldPoint(point), new Vector3(0, 0, 1));
		}
	}

	/// <summary>A box of the given size centred on its object.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(100, 100, 0);
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (GameObject go in Host.scene.Where(g => g.activeInHierarchy))
			{
				Collider c = go.GetComponent<Collider>();
				Vector3 p = go.transform.position;
				if (c != null && Math.Abs(ray.origin.x - p.x) <= c.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= c.size.y / 2)
				{
					hit.collider = c;
					return true;
				}
			}
			return false;
		}
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : layerName == "Mask" ? 8 : -1; }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		/// <summary>0 to 1, both included.</summary>
		public static float value { get { return rng.Next(0, (1 << 24) + 1) / (float)(1 << 24); } }
		public static int Range(int min, int max) { return max <= min ? min : min + rng.Next(max - min); }
		public static float Range(float min, float max) { return min + value * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class Application
	{
		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingScene = name; }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	/// <summary>A signed-out sign-in service: every call answers false.</summary>
	public static class Social
	{
		public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.SignedOutUser();
		public static void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	class SignedOutUser : ILocalUser
	{
		public void Authenticate(Action<bool> callback) { callback(false); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadScene(string name) { Host.pendingScene = name; }
	}
}
