// Stand-in for the Unity engine: the scene, messages, time, GUI, input and a plain physics step that the scripts and a console host need. No rendering, no collision detection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		public static Action<int> loader;
		public static int level = -1;
		public static bool quit;
		public static decimal clock;
		public static decimal levelClock;
		public static List<(GameObject target, decimal time)> destroys = new List<(GameObject, decimal)>();
		public static List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();
		public static List<(MonoBehaviour behaviour, string method, decimal time, decimal rate)> invokes = new List<(MonoBehaviour, string, decimal, decimal)>();

		static List<MonoBehaviour> Behaviours()
		{
			return scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static void Call(Component target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			try
			{
				method?.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started)
					Call(behaviour, message);
		}

		public static void Frame()
		{
			decimal step = 0.02m * (decimal)Time.timeScale;
			Time.deltaTime = (float)step;
			Time.timeSinceLevelLoad = (float)levelClock;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			if (Time.timeScale > 0)
			{
				Send("FixedUpdate");
				foreach (Rigidbody body in scene.SelectMany(o => o.components).OfType<Rigidbody>())
				{
					// One fixed step per frame with no mass, as if every body had Unity's default
					// mass of 1; Unity may run several or no fixed steps in a frame.
					body.velocity = (body.velocity + (new Vector3(0, -9.81f, 0) + body.force) * Time.deltaTime) * Math.Max(0, 1 - body.drag * Time.deltaTime);
					body.force = new Vector3(0, 0, 0);
					body.position += body.velocity * Time.deltaTime;
				}
				// Each listed pair gets OnCollisionEnter and OnCollisionStay together, on both
				// sides, in one frame; Unity sends Enter only when a contact begins.
				foreach (var contact in contacts.SelectMany(c => new (GameObject a, GameObject b)[] { c, (c.b, c.a) }))
					foreach (string message in new string[] { "OnCollisionEnter", "OnCollisionStay" })
						foreach (MonoBehaviour behaviour in contact.a.components.OfType<MonoBehaviour>().ToList())
							Call(behaviour, message, new Collision { gameObject = contact.b });
				contacts.Clear();
			}
			Send("Update");
			foreach (var invoke in invokes.ToList())
				if (invoke.time <= clock && invokes.Remove(invoke) && scene.Contains(invoke.behaviour.gameObject))
				{
					invokes.Add((invoke.behaviour, invoke.method, invoke.time + invoke.rate, invoke.rate));
					Call(invoke.behaviour, invoke.method);
				}
			GUI.drawn.Clear();
			GUI.fields = 0;
			// OnGUI runs once per frame here; Unity calls it for several events each frame.
			Send("OnGUI");
			GUI.clicked = null;
			GUI.typed.Clear();
			Input.down.Clear();
			foreach (var destroy in destroys.ToList())
				if (destroy.time <= clock && destroys.Remove(destroy))
					scene.Remove(destroy.target);
			clock += step;
			levelClock += step;
			if (level < 0)
				return;
			int index = level;
			level = -1;
			scene.Clear();
			contacts.Clear();
			levelClock = 0;
			loader(index);
		}
	}

	public class Object
	{
		public string name;

		public static void Destroy(Object obj, float t = 0)
		{
			// The cast fails for a component, which Unity's Destroy also accepts.
			Engine.destroys.Add(((GameObject)obj, Engine.clock + (decimal)t));
		}

		/// <summary>
		/// Components become shallow copies, so arrays and other reference fields stay shared, and
		/// the rotation argument is ignored; Unity copies serialized fields and child objects and
		/// applies the rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.components.Clear();
			foreach (Component c in source.components)
			{
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.position = position;
			Engine.scene.Add(clone);
			return original == source ? clone : clone.components[source.components.IndexOf((Component)original)];
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.scene.Find(o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.FindAll(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Renderer renderer
		{
			get { return (Renderer)GetComponent(typeof(Renderer)); }
		}

		public Rigidbody rigidbody
		{
			get { return (Rigidbody)GetComponent(typeof(Rigidbody)); }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class MonoBehaviour : Component
	{
		public bool started;

		public static void print(object message)
		{
			Console.Error.WriteLine(message);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add((this, methodName, Engine.clock + (decimal)time, (decimal)repeatRate));
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public void Translate(Vector3 translation)
		{
			// Moves along world axes; Unity's Translate by default moves along the object's own
			// axes.
			position += translation;
		}
	}

	public class Rigidbody : Component
	{
		public float drag;
		public Vector3 velocity;
		public Vector3 force;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public void AddForce(Vector3 force)
		{
			this.force += force;
		}

		public void AddRelativeForce(Vector3 force)
		{
			// Same as AddForce here, ignoring rotation, unlike Unity, which applies the force
			// along the body's local axes.
			this.force += force;
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
		public Shader shader;

		public Material(string name)
		{
			this.name = name;
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Any name gives a shader, whereas Unity returns null when none is found.
			return new Shader { name = name };
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get { return (Camera)GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent(typeof(Camera)); }
		}

		public static Camera mainCamera
		{
			get { return main; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			// A fixed 20 screen units per world unit around the camera, with z passed through;
			// Unity projects through the camera.
			return transform.position + new Vector3((position.x - Screen.width / 2) / 20, (position.y - Screen.height / 2) / 20, position.z);
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUISkin : Object
	{
	}

	public class GUI
	{
		public static GUISkin skin;
		public static Color color;
		public static bool enabled = true;
		public static List<string> drawn = new List<string>();
		public static string clicked;
		public static Dictionary<int, string> typed = new Dictionary<int, string>();
		public static int fields;

		public static void Label(Rect position, string text)
		{
			drawn.Add(text);
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add("[" + text + "]");
			return enabled && text == clicked;
		}

		public static string TextField(Rect position, string text)
		{
			if (typed.ContainsKey(fields))
				text = typed[fields];
			fields++;
			drawn.Add("<" + text + ">");
			return text ?? "";
		}
	}

	public class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public enum KeyCode
	{
		None, Space, P, LeftArrow, RightArrow
	}

	public class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyDown(string name)
		{
			return GetKeyDown(Enum.Parse<KeyCode>(name, true));
		}
	}

	public class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float timeSinceLevelLoad;
	}

	public class Application
	{
		public static void LoadLevel(int index)
		{
			Engine.level = index;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public class Random
	{
		public static System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public class PlayerPrefs
	{
		static Dictionary<string, string> Load()
		{
			return File.Exists("PlayerPrefs.json") ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText("PlayerPrefs.json")) : new Dictionary<string, string>();
		}

		public static string GetString(string key)
		{
			return Load().GetValueOrDefault(key, "");
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value;
			File.WriteAllText("PlayerPrefs.json", JsonSerializer.Serialize(prefs));
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public static Vector3 down
		{
			get { return new Vector3(0, -1, 0); }
		}

		public static Vector3 left
		{
			get { return new Vector3(-1, 0, 0); }
		}

		public static Vector3 right
		{
			get { return new Vector3(1, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color yellow = new Color { r = 1, g = 0.92f, b = 0.016f, a = 1 };
		public static Color red = new Color { r = 1, a = 1 };
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
