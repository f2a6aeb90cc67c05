/*
 * Runs a timed 60-second round. Start resets the shared mode and score, loads phrase translations
 * and binds the Android helper; Update then spawns an egg at random intervals while mode is
 * "GAME", keeps the clock text current and clears expired messages. When the clock reaches zero it
 * switches mode to "END", submits the score once and shows the high-score and replay buttons.
 * Those buttons react only when press and release both land on the same button. FollowMouse reads
 * mode and shows cut points through Message.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class MainGame : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject apple;

	public UnityEngine.GameObject clockText;

	public UnityEngine.GameObject messagebox;

	public UnityEngine.GameObject highscores;

	public UnityEngine.GameObject replayButton;

	public UnityEngine.Camera cam;

	public UnityEngine.GameObject clickSound;

	public UnityEngine.GameObject wooshSound;

	[NonSerialized]
	public static string mode = "GAME";

	private float gameLength = 60f;

	private float startTime;

	private float nextFruitTime;

	/// <summary>
	/// Maps each English phrase from column 0 of the localisation file to the chosen language's
	/// column.
	/// </summary>
	private Dictionary<string, string> translate;

	private string language = "English";

	private string localLanguage = "English";

	[NonSerialized]
	private static string LEADERBOARD_ID = "LEADERBOARD_ID_PLACEHOLDER";

	[NonSerialized]
	public static bool asian;

	private bool showEnglish;

	/// <summary>
	/// Set in Start to min(width, height) / 240 / textScale, e.g. 1080 by 1920 gives 4.5.
	/// </summary>
	private float guiScale = 1;

	private int textScale = 1;

	public UnityEngine.AndroidJavaClass UnityPlayer;

	public UnityEngine.AndroidJavaObject currentActivity;

	public UnityEngine.AndroidJavaClass AndroidHelper;

	private UnityEngine.Color[] colors = new UnityEngine.Color[] { UnityEngine.Color.red, UnityEngine.Color.yellow, UnityEngine.Color.green, UnityEngine.Color.cyan, UnityEngine.Color.magenta };

	private float endMessageTime;

	/// <summary>
	/// Starts high so the round cannot end before the first clock update computes the real value.
	/// </summary>
	private int timeLeft = 1000;

	private int itemNumber;

	private string[] things = new string[] { "Friedegg", "Bacon", "Bird", "Dragon" };

	private int thingNumber;

	/// <summary>
	/// Button hit on Fire1 down; the release only acts if it lands on this same object.
	/// </summary>
	private UnityEngine.GameObject downObject;

	/// <summary>
	/// True when s equals the name of Chinese, Korean, Japanese, Arabic, Hebrew, Thai or Vietnamese
	/// in SystemLanguage; compared as object through the runtime's equality.
	/// </summary>
	public static bool nonEuropean(object s)
	{
		bool s1;
		s1 = RuntimeServices.EqualityOperator(s, UnityEngine.SystemLanguage.Chinese.ToString());
		if (!s1)
		{
			s1 = RuntimeServices.EqualityOperator(s, UnityEngine.SystemLanguage.Korean.ToString());
		}
		if (!s1)
		{
			s1 = RuntimeServices.EqualityOperator(s, UnityEngine.SystemLanguage.Japanese.ToString());
		}
		if (!s1)
		{
			s1 = RuntimeServices.EqualityOperator(s, UnityEngine.SystemLanguage.Arabic.ToString());
		}
		if (!s1)
		{
			s1 = RuntimeServices.EqualityOperator(s, UnityEngine.SystemLanguage.Hebrew.ToString());
		}
		if (!s1)
		{
			s1 = RuntimeServices.EqualityOperator(s, UnityEngine.SystemLanguage.Thai.ToString());
		}
		if (!s1)
		{
			s1 = RuntimeServices.EqualityOperator(s, UnityEngine.SystemLanguage.Vietnamese.ToString());
		}
		return s1;
	}

	public virtual void LoadLanguage()
	{
		this.language = UnityEngine.Application.systemLanguage.ToString();
		if (MainGame.nonEuropean(this.language))
		{
			// Cleared so it matches no header column and the lookup falls back to column 0.
			this.language = string.Empty;
			MainGame.asian = true;
		}
		UnityEngine.Debug.Log(RuntimeServices.op_Addition("Local language = ", this.language));
		UnityEngine.TextAsset txt;
		// The Localization text asset is read as comma-separated lines: row 0 language names, row
		// 1 their local names, row 2 symbols, rows 3 onward phrases keyed by column 0.
		txt = (UnityEngine.TextAsset)UnityEngine.Resources.Load("Localization", typeof(UnityEngine.TextAsset));
		string text;
		text = txt.text;
		string[] lines;
		lines = text.Split('\n');
		string[] languages;
		languages = lines[0].Split(',');
		string[] localLanguages;
		localLanguages = lines[1].Split(',');
		string[] symbols;
		symbols = lines[2].Split(',');
		int currentLanguage;
		currentLanguage = 0;
		int i;
		// Starts at 1 so column 0 stays the default; e.g. header English,French,German on a French
		// system picks column 1.
		for (i = 1; i < Extensions.get_length(languages); i++)
		{
			if (this.language == languages[i])
			{
				currentLanguage = i;
			}
		}
		this.localLanguage = localLanguages[currentLanguage];
		this.translate = new Dictionary<string, string>();
		int j;
		for (j = 3; j < Extensions.get_length(lines); j++)
		{
			string[] phrases;
			phrases = lines[j].Split(',');
			// Dictionary.Add throws on a repeated key, so each phrase may appear once.
			this.translate.Add(phrases[0], phrases[currentLanguage]);
			UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(phrases[0], "--->"), phrases[currentLanguage]));
		}
	}

	/// <summary>
	/// Returns the sentence unchanged when showEnglish is set or no non-empty translation exists;
	/// translate must already be filled by LoadLanguage.
	/// </summary>
	public virtual string T(string sentence)
	{
		if (this.showEnglish)
		{
			return sentence;
		}
		string s;
		this.translate.TryGetValue(sentence, out s);
		return string.IsNullOrEmpty(s) ? sentence : s;
	}

	public virtual void Start()
	{
		MainGame.mode = "GAME";
		FollowMouse.setScore(0);
		this.guiScale = UnityEngine.Mathf.Min(UnityEngine.Screen.width, UnityEngine.Screen.height) / 240f / this.textScale;
		// Loaded before Message and setupHelper, both of which translate through T.
		this.LoadLanguage();
		this.startTime = UnityEngine.Time.time;
		this.nextFruitTime = UnityEngine.Time.time + 1f;
		this.Message(this.T("Get ready!"), 1.5f);
		this.highscores.active = false;
		this.replayButton.active = false;
		this.setupAndroidJava();
		this.setupHelper();
	}

	public virtual void setupAndroidJava()
	{
		this.UnityPlayer = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.currentActivity = this.UnityPlayer.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
	}

	public virtual void setupHelper()
	{
		this.AndroidHelper = new UnityEngine.AndroidJavaClass("garsalorGames.eggSmasherFree.AndroidHelper");
		// Any exception thrown by setMessages is caught and ignored; creating the class itself is
		// outside the try.
		try
		{
			this.AndroidHelper.CallStatic("setMessages", T("Signing in to Google+"), T("Signed out of Google+"), T("Could not sign in to Google+"));
		}
		catch (System.Exception )
		{
			
		}
	}

	public virtual void Message(string s, float length)
	{
		this.messagebox.GetComponent<UnityEngine.TextMesh>().text = s;
		this.endMessageTime = UnityEngine.Time.time + length;
	}

	public virtual void OnGUI()
	{
		// Scaling by guiScale and sizing the area as screen size divided by guiScale makes the
		// area cover the whole screen.
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(this.guiScale, this.guiScale, 1));
		UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width / this.guiScale, UnityEngine.Screen.height / this.guiScale));
		UnityEngine.GUILayout.BeginVertical();
		UnityEngine.GUILayout.FlexibleSpace();
		UnityEngine.GUILayout.BeginHorizontal();
		UnityEngine.GUILayout.EndHorizontal();
		UnityEngine.GUILayout.EndVertical();
		UnityEngine.GUILayout.EndArea();
	}

	public virtual void submitScore()
	{
		this.AndroidHelper.CallStatic("NewScore", LEADERBOARD_ID, FollowMouse.getScore());
	}

	public virtual void signOut()
	{
		this.AndroidHelper.CallStatic("SignOut", this.currentActivity);
	}

	public virtual void signIn()
	{
		this.AndroidHelper.CallStatic("SignIn", this.currentActivity);
		UnityEngine.Debug.Log("SignIn called");
	}

	public virtual void showHighScores()
	{
		this.AndroidHelper.CallStatic("ShowLeaderboard", this.currentActivity, FollowMouse.getScore(), LEADERBOARD_ID);
		UnityEngine.Debug.Log("showHighScores called");
	}

	public virtual void Update()
	{
		// Press highlights a button yellow, clicks and remembers it in downObject.
		if (UnityEngine.Input.GetButtonDown("Fire1"))
		{
			UnityEngine.Vector3 pos;
			pos = this.cam.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
			pos.z = 0;
			UnityEngine.RaycastHit hit;
			hit = default(UnityEngine.RaycastHit);
			if (UnityEngine.Physics.Raycast(pos, -UnityEngine.Vector3.forward, out hit))
			{
				UnityEngine.Collider col;
				col = hit.collider;
				if (col)
				{
					UnityEngine.GameObject go;
					go = col.gameObject;
					if (go)
					{
						UnityEngine.Debug.Log(">>" + go.name);
					}
					if (go != null && go.name == "HighScoresButton")
					{
						go.renderer.material.color = UnityEngine.Color.yellow;
						this.clickSound.audio.Play();
						this.downObject = go;
					}
					if (go != null && go.name == "ReplayButton")
					{
						go.renderer.material.color = UnityEngine.Color.yellow;
						this.clickSound.audio.Play();
						this.downObject = go;
					}
				}
			}
		}
		if (UnityEngine.Input.GetButtonUp("Fire1"))
		{
			UnityEngine.Vector3 pos1;
			pos1 = this.cam.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
			pos1.z = 0;
			UnityEngine.RaycastHit hit1;
			hit1 = default(UnityEngine.RaycastHit);
			if (UnityEngine.Physics.Raycast(pos1, -UnityEngine.Vector3.forward, out hit1))
			{
				UnityEngine.Collider col1;
				col1 = hit1.collider;
				if (col1)
				{
					UnityEngine.GameObject go1;
					go1 = col1.gameObject;
					// Any release over a collider sets the pressed button back to white, even if
					// it lands elsewhere.
					if (this.downObject != null)
					{
						this.downObject.renderer.material.color = UnityEngine.Color.white;
					}
					if (go1 == this.downObject)
					{
						if (go1 != null && go1.name == "HighScoresButton")
						{
							UnityEngine.Debug.Log("showHighScores");
							this.showHighScores();
						}
						if (go1 != null && go1.name == "ReplayButton")
						{
							UnityEngine.Debug.Log("replay");
							FollowMouse.setScore(0);
							UnityEngine.Application.LoadLevel("scene1");
						}
					}
				}
			}
		}
		UnityEngine.Vector3 position;
		position = this.clockText.transform.parent.position;
		// Mirrors the score text: x = -10 times the aspect ratio.
		position.x = -UnityEngine.Screen.width * 10f / UnityEngine.Screen.height;
		this.clockText.transform.parent.position = position;
		if (UnityEngine.Time.time > this.endMessageTime)
		{
			this.messagebox.GetComponent<UnityEngine.TextMesh>().text = string.Empty;
		}
		if (MainGame.mode == "GAME" && !(UnityEngine.Time.time <= this.nextFruitTime))
		{
			this.itemNumber++;
			// Interval upper bound shrinks with time left: 60 s left gives 0.5 + 1.5 = 2 s, 30 s
			// gives 1.25 s, 0 gives 0.5 s.
			this.nextFruitTime = UnityEngine.Time.time + UnityEngine.Random.Range(0.1f, 0.5f + 1.5f * (this.timeLeft / 60f));
			float xpos;
			xpos = UnityEngine.Random.Range(-8f, 8f);
			UnityEngine.GameObject go2;
			// Spawns below the view at y = -10, z = -10, the depth FollowMouse's rays travel
			// toward, then launches it up with a random sideways push and spin.
			go2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.apple, new UnityEngine.Vector3(xpos, -10, -10), UnityEngine.Quaternion.identity);
			go2.rigidbody.AddForce(UnityEngine.Vector3.up * 1200);
			go2.rigidbody.AddForce(UnityEngine.Vector3.right * UnityEngine.Random.Range(-1f, 1f) * 250);
			go2.rigidbody.AddTorque(UnityEngine.Random.Range(-500f, 500f), UnityEngine.Random.Range(-500f, 500f), UnityEngine.Random.Range(-500f, 500f));
			go2.renderer.material.color = this.colors[UnityEngine.Random.Range(0, 4)];
			eggprops egp;
			egp = (eggprops)go2.GetComponent("eggprops");
			egp.type = this.things[this.thingNumber];
			float rn;
			// rn picks the type: 0.5 and up Friedegg, 0.25 to 0.5 Bacon, 0.125 to 0.25 Bird, below
			// 0.125 Dragon, i.e. 50, 25, 12.5 and 12.5 percent.
			rn = UnityEngine.Random.Range(0, 1f);
			egp.type = "Friedegg";
			if (rn < 0.5f)
			{
				egp.type = "Bacon";
			}
			if (rn < 0.25f)
			{
				egp.type = "Bird";
			}
			if (rn < 0.125f)
			{
				egp.type = "Dragon";
			}
			// itemNumber is already incremented, so the first three eggs are always Friedegg.
			if (this.itemNumber < 4)
			{
				egp.type = "Friedegg";
			}
			// FollowMouse.CheckHit only cuts objects named Apple or Sphere.
			go2.name = "Apple";
			// Type is shown by colour and size; FollowMouse also scales Dragon halves up by 1.5.
			if (egp.type == "Dragon")
			{
				go2.transform.localScale = go2.transform.localScale * 1.5f;
				go2.renderer.material.color = UnityEngine.Color.yellow;
			}
			if (egp.type == "Friedegg")
			{
				go2.renderer.material.color = UnityEngine.Color.white;
			}
			if (egp.type == "Bacon")
			{
				go2.renderer.material.color = UnityEngine.Color.red;
			}
			if (egp.type == "Bird")
			{
				go2.transform.localScale = go2.transform.localScale * 0.8f;
				go2.renderer.material.color = UnityEngine.Color.cyan;
			}
			this.thingNumber = (this.thingNumber + 1) % this.things.Length;
			this.wooshSound.audio.Play();
		}
		if (this.timeLeft <= 0)
		{
			// submitScore runs only on the first END frame; the message and buttons are reapplied
			// every frame after, keeping "Time up!" on screen.
			if (MainGame.mode != "END")
			{
				this.submitScore();
			}
			MainGame.mode = "END";
			this.Message(this.T("Time up!"), 2);
			this.highscores.active = true;
			this.replayButton.active = true;
		}
		else
		{
			// Whole seconds left, e.g. started at 0 and now 52.3 gives floor(7.7) = 7, shown as
			// 0:07.
			this.timeLeft = (int)UnityEngine.Mathf.Floor(this.gameLength + this.startTime - UnityEngine.Time.time);
			if (this.timeLeft < 10)
			{
				this.clockText.GetComponent<UnityEngine.TextMesh>().text = RuntimeServices.op_Addition("0:0", this.timeLeft.ToString());
			}
			else
			{
				this.clockText.GetComponent<UnityEngine.TextMesh>().text = RuntimeServices.op_Addition("0:", this.timeLeft.ToString());
			}
		}
	}

	public virtual void Main()
	{
	}
}
