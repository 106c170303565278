// A plain stand-in for the Unity engine: only the members that the game's scripts in src/ call, and
// the few the example needs to play the engine's part. No physics and no rendering: objects move only
// where a script moves them, and the host (example/) builds the scenes and ticks the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		/// <summary>The objects of the scene now loaded, in the order they were made.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}
		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public static GameObject Find(string name) {
			return scene.Find(o => o.name == name);
		}
		/// <summary>Calls methodName, private ones too, on each of the object's behaviours that has it.</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>()) {
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}
	public class MonoBehaviour : Component {}
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}
	public class Rigidbody2D : Component {
		public float gravityScale;
		public Vector2 velocity;
	}
	public class Animator : Component {}
	public class Collider2D : Component {}
	public class Collision2D {
		public GameObject gameObject;
	}
	public class AudioSource : Component {
		public void Play() {
			Console.WriteLine("sound: " + gameObject.name);
		}
	}
	public class Camera : Component {
		public static Camera main {
			get { return GameObject.scene.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public void Normalize() {
			float length = (float)Math.Sqrt(x * x + y * y);
			this = length > 1e-5f ? new Vector2(x / length, y / length) : zero;
		}
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) {}
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && (Vector3)o == this; }
		public override int GetHashCode() { return (x, y, z).GetHashCode(); }
	}

	public static class Application {
		/// <summary>The level asked for this tick, a build index or a name; the host loads it after the tick.</summary>
		public static object levelRequested;
		public static bool quitRequested;
		public static void LoadLevel(string name) { levelRequested = name; }
		public static void LoadLevel(int index) { levelRequested = index; }
		public static void Quit() { quitRequested = true; }
	}
	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
	public enum KeyCode { A, D, R, Space, Escape, Mouse0 }
	public static class Input {
		/// <summary>The keys the host says are held this tick, by name; any word counts as a key.</summary>
		public static HashSet<string> held = new HashSet<string>();
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && GetKey(KeyCode.Mouse0); }
	}
	public static class Time {
		public const float deltaTime = 0.02f;
	}
	public static class Random {
		static System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
