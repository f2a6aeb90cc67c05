// Stand-in for the Unity engine's player loop: the side of the engine that the host program drives.
// It keeps the scene, loads the levels registered by name, takes the player's input and runs frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public const float step = 0.02f;

		public static readonly List<GameObject> scene = new List<GameObject>();

		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

		internal static string levelToLoad;

		internal static int frame;

		public static void Press(float x, float y)
		{
			Move(x, y);
			Input.pressed = true;
		}

		public static void Move(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
		}

		public static void Release()
		{
			Input.released = true;
		}

		public static void Key(KeyCode key)
		{
			Input.key = key;
		}

		// Destroys every object in the scene and builds the level; static fields keep their values.
		public static void Load(string level)
		{
			foreach (GameObject go in scene)
			{
				go.destroyed = true;
			}
			scene.Clear();
			levels[level]();
		}

		// Start for each new script, one physics step, Update and OnGUI, then destroyed objects leave
		// the scene and an asked-for level is loaded.
		public static void Frame()
		{
			GameObject[] objects = scene.ToArray();
			Each(objects, s => { if (!s.started) { s.started = true; s.Call("Start"); } });
			foreach (GameObject go in objects)
			{
				Rigidbody body = go.rigidbody;
				if (go && go.active && body)
				{
					if (body.useGravity)
					{
						body.velocity.y -= 9.81f * step;
					}
					if (go.constantForce)
					{
						body.AddForce(go.constantForce.force);
					}
					go.transform.position = go.transform.position + body.velocity * step;
				}
			}
			Each(objects, s => { if (s.started) s.Call("Update"); });
			Each(objects, s => { if (s.started) s.Call("OnGUI"); });
			scene.RemoveAll(go => go.destroyed);
			Input.pressed = Input.released = false;
			Input.key = null;
			frame++;
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		static void Each(GameObject[] objects, Action<MonoBehaviour> call)
		{
			foreach (GameObject go in objects)
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour script = c as MonoBehaviour;
					if (go && go.active && script)
					{
						call(script);
					}
				}
			}
		}
	}
}
