// Stand-in for the Unity engine (UnityEngine): the objects, components, maths, input and physics that
// the game's scripts call, with no renderer. Host.cs runs the frames.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		internal virtual bool Gone { get { return destroyed; } }

		// A destroyed object, or one never set, tests false and equals null.
		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.Gone;
		}

		public static bool operator ==(Object a, Object b)
		{
			return (object)a == (object)b || (!a && !b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return (object)this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// Clones a game object with all its components; the clone is in the scene, at the root.
		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here: any other Object, such as a component, fails
			// this cast, whereas Unity clones a component's whole game object and returns the
			// copied component.
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.active = source.active;
			clone.components.Clear();
			// Only the components are copied; Unity's Instantiate also clones the object's
			// children, which this stub does not track.
			foreach (Component c in source.components)
			{
				clone.components.Add(c.Clone(clone));
			}
			clone.transform.parent = null;
			return clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// The object tests false at once and leaves the scene at the frame's end.
		public static void Destroy(Object o)
		{
			// Unity, by contrast, lets the object still compare non-null until the current Update
			// loop ends.
			o.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal System.Collections.Generic.List<Component> components = new System.Collections.Generic.List<Component>();

		public bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool Gone { get { return destroyed || !gameObject; } }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		internal virtual Component Clone(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Clone(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.Clone(owner);
			c.started = false;
			return c;
		}

		// Start, Update and OnGUI are found by name, public or not.
		internal void Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	// A child's position follows its parent's.
	public class Transform : Component
	{
		Transform parentTransform;

		Vector3 localPosition;

		/// <summary>
		/// Scale and rotation are stored as set and ignore the parent; in Unity a child's rotation
		/// and scale follow its parent.
		/// </summary>
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				parentTransform = value;
				position = p;
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static readonly Vector3 forward = new Vector3(0, 0, 1), up = new Vector3(0, 1, 0), right = new Vector3(1, 0, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static readonly Quaternion identity = new Quaternion { w = 1 };

		// Degrees about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			float h = MathF.PI / 360;
			float cx = MathF.Cos(x * h), sx = MathF.Sin(x * h), cy = MathF.Cos(y * h), sy = MathF.Sin(y * h), cz = MathF.Cos(z * h), sz = MathF.Sin(z * h);
			return new Quaternion { x = cz * cy * sx + cx * sy * sz, y = cz * cx * sy - cy * sx * sz, z = cx * cy * sz - cz * sx * sy, w = cx * cy * cz + sx * sy * sz };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static readonly Color red = new Color(1, 0, 0), yellow = new Color(1, 0.92f, 0.016f), green = new Color(0, 1, 0), cyan = new Color(0, 1, 1), magenta = new Color(1, 0, 1), white = new Color(1, 1, 1), black = new Color(0, 0, 0);

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;

		internal Renderer owner;
	}

	// Like the engine's, material gives this renderer its own copy of a material that it shares.
	public class Renderer : Component
	{
		Material shared;

		public Material material
		{
			get
			{
				if (shared != null && shared.owner != this)
				{
					shared = new Material { name = shared.name, color = shared.color, owner = this };
				}
				return shared;
			}
			set { shared = value; }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public float mass = 1;

		public bool useGravity = true;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force / mass * Host.step;
		}

		// Torque only spins the body, which nothing reads.
		public void AddTorque(Vector3 torque)
		{
		}

		public void AddTorque(float x, float y, float z)
		{
		}
	}

	public class ConstantForce : Component
	{
		public Vector3 force;
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			// Nothing is played: the stub only prints the game object's name, which the tests
			// count.
			Console.WriteLine("sound: " + gameObject.name);
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;

		public float offsetZ;
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Collider : Component
	{
	}

	// Orthographic, 10 world units from the centre to the top edge.
	public class Camera : Component
	{
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 20f / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Rigidbody rigidbody;
	}

	public static class Physics
	{
		// The nearest active object with a collider, a box of the object's scale, along a ray on the z axis.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			float nearest = float.MaxValue;
			foreach (GameObject go in Host.scene)
			{
				Collider c = go.GetComponent<Collider>();
				Vector3 p = go.transform.position, s = go.transform.localScale;
				float t = (p.z - origin.z) / direction.z;
				if (c && go.active && t >= 0 && t < nearest && Mathf.Abs(p.x - origin.x) <= s.x / 2 && Mathf.Abs(p.y - origin.y) <= s.y / 2)
				{
					nearest = t;
					hit.collider = c;
					hit.rigidbody = go.rigidbody;
				}
			}
			return hit.collider;
		}
	}

	public enum KeyCode { Escape = 27 }

	// The host sets the pointer and the presses; each press is seen in its own frame only.
	public static class Input
	{
		public static Vector3 mousePosition;

		internal static bool pressed, released;

		internal static KeyCode? key;

		/// <summary>
		/// Only the name Fire1 is known and any other name gives false, where Unity throws for a
		/// button its input manager does not define.
		/// </summary>
		public static bool GetButtonDown(string button) { return button == "Fire1" && pressed; }

		public static bool GetButtonUp(string button) { return button == "Fire1" && released; }

		public static bool GetKeyDown(KeyCode k) { return key == k; }
	}

	public static class Time
	{
		/// <summary>
		/// Time advances exactly 0.02 seconds per Host frame, with no link to the real clock that
		/// Unity's time follows; e.g. after 75 frames it reads 1.5.
		/// </summary>
		public static float time { get { return Host.frame * Host.step; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 and writable, unlike Unity's read-only sizes of the actual display.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public enum SystemLanguage { Arabic, Chinese, English, French, Hebrew, Japanese, Korean, Thai, Vietnamese }

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		// The level is loaded at the frame's end.
		public static void LoadLevel(string name)
		{
			Host.levelToLoad = name;
		}
	}

	public static class Resources
	{
		// The text of Resources/path.txt beside the program, or null.
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;

		public static float Abs(float f) { return MathF.Abs(f); }

		public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }

		public static float Sin(float f) { return MathF.Sin(f); }

		public static float Cos(float f) { return MathF.Cos(f); }

		public static float Min(float a, float b) { return MathF.Min(a, b); }

		public static float Floor(float f) { return MathF.Floor(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The upper end is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public struct Matrix4x4
	{
		public float m00, m11, m22, m33;

		public static Matrix4x4 Scale(Vector3 v) { return new Matrix4x4 { m00 = v.x, m11 = v.y, m22 = v.z, m33 = 1 }; }
	}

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

	public class GUILayoutOption
	{
	}

	// Nothing is drawn.
	public static class GUI
	{
		public static Matrix4x4 matrix;
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect area) { }

		public static void EndArea() { }

		public static void BeginVertical(params GUILayoutOption[] options) { }

		public static void EndVertical() { }

		public static void BeginHorizontal(params GUILayoutOption[] options) { }

		public static void EndHorizontal() { }

		public static void FlexibleSpace() { }
	}
}
