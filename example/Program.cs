// Plays the engine's part on the stand-ins in stubs/: builds scene1 in code, reads the player's input
// from standard input, one command a line, and runs the frames.
using System;
using System.Globalization;
using UnityEngine;

public static class Scene1
{
	public static TextMesh score, clock, message;

	// Sets the screen and the device's language, registers scene1 and builds it.
	public static void Load(SystemLanguage language)
	{
		Screen.width = 1280;
		Screen.height = 720;
		Application.systemLanguage = language;
		Host.levels["scene1"] = Build;
		Host.Load("scene1");
	}

	public static void Build()
	{
		GameObject camera = Make("Main Camera", new Vector3(0, 0, -20), 1);
		MainGame game = camera.AddComponent<MainGame>();
		camera.AddComponent<AdvertisementManager>();
		FollowMouse blade = Make("Blade", new Vector3(0, 0, -100), 1).AddComponent<FollowMouse>();
		// The blade and the game share the one Camera component on the main camera object.
		game.cam = blade.cam = camera.AddComponent<Camera>();
		// One material is shared as the shadow of all three labels.
		Material shadow = new Material { name = "Shadow" };
		score = Label("Score", new Vector3(-2, 8.5f, 0), shadow);
		clock = Label("Clock", new Vector3(2, 8.5f, 0), shadow);
		message = Label("Message", new Vector3(0, 4, 0), shadow);
		score.text = "0";
		blade.scoretext = score.gameObject;
		game.clockText = clock.gameObject;
		game.messagebox = message.gameObject;
		game.highscores = Button("HighScoresButton", -4);
		game.replayButton = Button("ReplayButton", 4);
		game.clickSound = Sound("clickSound");
		game.wooshSound = blade.wooshSound = Sound("wooshSound");
		blade.axeSound = Sound("axeSound");
		game.apple = Prefab<Apple>("Apple", 2, 1.7f, true);
		// Only the Apple prefab gets a Collider and eggprops; the other prefabs get neither.
		game.apple.AddComponent<Collider>();
		game.apple.AddComponent<eggprops>();
		blade.hemisphere = Prefab<Apple>("Half", 2, 1, true);
		blade.hummingbird = Prefab<bird>("Hummingbird", 1, 1, false);
		blade.dragon = Prefab<bird>("Dragon", 3, 1, false);
		blade.friedegg = Prefab<Apple>("Friedegg", 2, 1, true);
		blade.bacon = Prefab<Apple>("Bacon", 2, 1, true);
		// Host.Frame adds the ConstantForce's force to the Rigidbody each step, but only for
		// objects that have one, so only these four are pushed this way.
		foreach (GameObject food in new[] { blade.hummingbird, blade.dragon, blade.friedegg, blade.bacon })
		{
			food.AddComponent<ConstantForce>();
		}
	}

	static GameObject Make(string name, Vector3 position, float scale)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		// The scale is uniform, so a Prefab scale of 2 doubles the object on every axis.
		go.transform.localScale = new Vector3(scale, scale, scale);
		return go;
	}

	// Art is a blank placeholder: a renderer with a white material.
	static GameObject Paint(GameObject go)
	{
		go.AddComponent<Renderer>().material = new Material { name = go.name };
		return go;
	}

	// A label under a parent of its own, which the game moves; the label sits beside the parent.
	static TextMesh Label(string name, Vector3 offset, Material shadow)
	{
		GameObject label = Paint(Make(name, offset, 1));
		label.transform.parent = Make(name + "Anchor", new Vector3(0, 0, 0), 1).transform;
		label.AddComponent<textshadow>().shadow_material = shadow;
		return label.AddComponent<TextMesh>();
	}

	// Nearer along the ray than the eggs, which fly at z -10.
	static GameObject Button(string name, float x)
	{
		GameObject button = Paint(Make(name, new Vector3(x, -3, -5), 1));
		button.transform.localScale = new Vector3(6, 2, 1);
		button.AddComponent<Collider>();
		return button;
	}

	static GameObject Sound(string name)
	{
		GameObject sound = new GameObject(name);
		sound.AddComponent<AudioSource>();
		return sound;
	}

	// Prefabs stay outside the scene.
	static GameObject Prefab<T>(string name, float scale, float mass, bool gravity) where T : MonoBehaviour, new()
	{
		GameObject prefab = Paint(Make(name, new Vector3(0, 0, 0), scale));
		// Removed from Host.scene, the prefab is skipped by Frame: it gets no Start, Update or
		// physics step, and Load never destroys it.
		Host.scene.Remove(prefab);
		Rigidbody body = prefab.AddComponent<Rigidbody>();
		body.mass = mass;
		body.useGravity = gravity;
		prefab.AddComponent<T>();
		return prefab;
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		// The first argument must name a SystemLanguage member, such as "French", or Enum.Parse
		// throws. With no argument the language is English.
		Scene1.Load(args.Length > 0 ? Enum.Parse<SystemLanguage>(args[0]) : SystemLanguage.English);
		string shown = null, line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// An input command runs one frame, so Update sees it before Frame clears the pressed,
			// released and key flags.
			int frames = 1;
			// A blank line yields no words, falls to the default, and prints the command list.
			switch (word.Length > 0 ? word[0] : string.Empty)
			{
				case "down": Host.Press(Number(word[1]), Number(word[2])); break;
				case "move": Host.Move(Number(word[1]), Number(word[2])); break;
				case "up": Host.Release(); break;
				case "escape": Host.Key(KeyCode.Escape); break;
				// Seconds become whole frames of 0.02 s each: "wait 1" gives 50 frames, and "wait
				// 0.005" rounds to 0 frames.
				case "wait": frames = (int)MathF.Round(Number(word[1]) / Host.step); break;
				case "look": Look(); frames = 0; break;
				default: Console.WriteLine("commands: down X Y, move X Y, up, escape, wait SECONDS, look"); frames = 0; break;
			}
			for (; frames > 0; frames--)
			{
				Host.Frame();
				string labels = "score " + Scene1.score.text + " | clock " + Scene1.clock.text + " | message " + Scene1.message.text;
				// Text is printed only when a label changes. Since shown starts null, the first
				// frame always prints.
				if (labels != shown)
				{
					Console.WriteLine(Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s " + labels);
					shown = labels;
				}
			}
		}
	}

	static float Number(string text)
	{
		// The invariant culture makes "1.5" parse the same whatever the machine's locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// Each egg with its pixel position, origin bottom left, as the screen shows it.
	static void Look()
	{
		// The screen's height spans 20 world units: 720 / 20 gives 36 pixels per unit.
		float pixels = Screen.height / 20f;
		foreach (GameObject go in Host.scene)
		{
			if (go && go.name == "Apple")
			{
				Vector3 p = go.transform.position;
				// An egg at world (2, 1) prints as 640 + 72 = 712 and 360 + 36 = 396.
				Console.WriteLine("egg at " + MathF.Round(Screen.width / 2f + p.x * pixels) + " " + MathF.Round(Screen.height / 2f + p.y * pixels));
			}
		}
	}
}
