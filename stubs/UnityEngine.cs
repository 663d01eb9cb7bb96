// Plain stand-in for Unity: the members ShitlerNightPlayer calls, and what stubs/Player.cs needs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		List<object> components = new List<object>();

		public T AddComponent<T>() where T : new() {
			T c = new T();
			if (c is MonoBehaviour)
				(c as MonoBehaviour).gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			return (T)components.Find(c => c is T);
		}

		/// <summary>
		/// A method name that no component has is skipped silently here, whereas Unity logs an
		/// error when nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName) {
			foreach (object c in components) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
					m.Invoke(c, null);
			}
		}
	}

	public class MonoBehaviour {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class AudioClip {
		public string name;
		public float length;
	}

	public class AudioSource {
		public AudioClip clip;
		DateTime end;

		public bool isPlaying { get { return DateTime.UtcNow < end; } }

		public void Play() {
			Console.WriteLine("plays " + clip.name);
			end = DateTime.UtcNow.AddSeconds(clip.length);
		}

		public void Stop() {
			end = DateTime.MinValue;
		}
	}

	public struct Color {
		public float a;
	}

	public class CanvasRenderer {
		Color color = new Color { a = 1 };

		public Color GetColor() {
			return color;
		}

		public void SetColor(Color c) {
			color = c;
		}
	}

	public enum ScreenOrientation { Portrait }

	public static class Screen {
		public static ScreenOrientation orientation;
	}

	public static class Application {
		/// <summary>
		/// Only prints the address here, where Unity would open it.
		/// </summary>
		public static void OpenURL(string url) {
			Console.WriteLine("opens " + url);
		}
	}

	public static class Random {
		/// <summary>
		/// NextDouble never returns 1, so this stub's value stays below 1, unlike Unity, whose
		/// range includes 1.
		/// </summary>
		public static float value { get { return (float)System.Random.Shared.NextDouble(); } }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.UI {
	public class Image {
		public bool enabled;
	}
}
