// A plain stand-in for the Unity engine: only what src/ and the example call, so that the scripts
// run without Unity. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed, kept;

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) { return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b); }

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// This destroys at once, where Unity waits for the end of the frame, and it ignores
		/// anything but a GameObject, where Unity also removes components.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				GameObject.live.Remove(gameObject);
				gameObject.components.ForEach(c => c.destroyed = true);
				gameObject.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object target) { target.kept = true; }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		// Calls the named method of this component, as the engine calls Awake and Start.
		public void SendMessage(string methodName) { GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null); }
	}

	public class MonoBehaviour : Component { }

	public class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			live.Add(this);
		}

		public static GameObject Find(string name) { return live.Find(g => g.name == name); }

		/// <summary>
		/// This runs Awake at once as Unity does, but never Start, which Unity calls before the
		/// first frame; Program sends Start itself.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			component.SendMessage("Awake");
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value) { activeSelf = value; }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public class RectTransform : Component
	{
		public Vector2 pivot, anchoredPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static float dpi = 160;
	}

	public static class Time { public static float timeScale = 1; }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		// Finds Resources/<path>.png beside the program.
		public static T Load<T>(string path) where T : Object, new() { return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = path } : null; }
	}
}

namespace UnityEngine.UI
{
	public class Toggle : Component { public bool isOn; }

	public class Slider : Component { public float value; }

	public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The last scene loaded, for the program that plays the engine's part.
		public static string loadedScene;

		/// <summary>
		/// This destroys unkept objects at once and only records the name; Unity builds the named
		/// scene on the next frame.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject gameObject in GameObject.live.Where(g => !g.kept).ToList())
			{
				Object.Destroy(gameObject);
			}
			loadedScene = sceneName;
		}
	}
}
