/*
 * While Fire1 is held, Update moves this blade to the pointer's world position and hands ten
 * points between the previous and current positions to CheckHit. CheckHit tracks the egg under the
 * blade in lastShape, with inPos as the entry point. When a point leaves that egg, the egg is
 * destroyed and replaced by two hemispheres plus an item picked by its eggprops type. Points go
 * into the static score, which MainGame also sets and reads.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class FollowMouse : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera cam;

	public UnityEngine.GameObject hemisphere;

	public UnityEngine.GameObject scoretext;

	public UnityEngine.GameObject hummingbird;

	public UnityEngine.GameObject dragon;

	public UnityEngine.GameObject friedegg;

	public UnityEngine.GameObject bacon;

	public UnityEngine.GameObject axeSound;

	public UnityEngine.GameObject wooshSound;

	/// <summary>
	/// Static, so the total survives scene reloads; MainGame.Start, replay and Escape set it back
	/// to 0.
	/// </summary>
	[NonSerialized]
	private static int score;

	private float nextWoosh;

	/// <summary>
	/// Egg the previous sample point was over, or null; a cut fires when a sample stops being over
	/// it.
	/// </summary>
	private UnityEngine.GameObject lastShape;

	private UnityEngine.Vector3 inPos;

	private int n;

	private float lastTime;

	/// <summary>
	/// A z of 100 marks that there is no previous point for this stroke.
	/// </summary>
	private UnityEngine.Vector3 lastPos;

	private int sliceCount;

	private bool mouseDown;

	public virtual void Start()
	{
		this.nextWoosh = UnityEngine.Time.time;
	}

	public static int getScore()
	{
		return score;
	}

	public static void setScore(int x)
	{
		score = x;
	}

	public virtual void Update()
	{
		UnityEngine.Vector3 position;
		position = this.scoretext.transform.parent.position;
		position.x = UnityEngine.Screen.width * 10f / UnityEngine.Screen.height;
		this.scoretext.transform.parent.position = position;
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			score = 0;
			UnityEngine.Application.LoadLevel("scene1");
		}
		if (UnityEngine.Input.GetButtonDown("Fire1"))
		{
			this.mouseDown = true;
		}
		if (UnityEngine.Input.GetButtonUp("Fire1"))
		{
			this.mouseDown = false;
		}
		if (this.mouseDown)
		{
			UnityEngine.Vector3 pos;
			pos = this.cam.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
			pos.z = 0;
			this.transform.position = pos;
			// Skipped on the first held frame, when lastPos still carries the released marker.
			if (this.lastPos.z != 100)
			{
				int n;
				n = 10;
				int i;
				// Samples ten points from near lastPos (i = 1 is 90% lastPos) up to pos, so a fast
				// swipe can't jump over an egg.
				for (i = 1; i <= n; i++)
				{
					UnityEngine.Vector3 pos1;
					pos1 = pos * i / n + this.lastPos * (n - i) / n;
					this.CheckHit(pos1);
				}
				float dt;
				dt = UnityEngine.Time.time - this.lastTime;
				// Woosh plays when squared distance over elapsed time exceeds 100, e.g. 1 unit in
				// 0.005 s gives 200.
				if (!(UnityEngine.Mathf.Abs((this.lastPos - pos).sqrMagnitude / dt) <= 100) && UnityEngine.Time.time > this.nextWoosh)
				{
					this.wooshSound.audio.Play();
					this.nextWoosh = UnityEngine.Time.time + 0.5f;
				}
			}
			this.lastTime = UnityEngine.Time.time;
			this.lastPos = pos;
		}
		else
		{
			// Parks the blade at z = -100 while released, flags lastPos with z = 100 for the
			// check above and forgets the egg the blade was on, so the next stroke does not cut it.
			this.transform.position = new UnityEngine.Vector3(this.lastPos.x, this.lastPos.y, -100);
			this.lastPos = new UnityEngine.Vector3(this.lastPos.x, this.lastPos.y, 100);
			this.lastShape = null;
		}
	}

	public virtual void CheckHit(UnityEngine.Vector3 pos)
	{
		UnityEngine.GameObject obj;
		obj = null;
		UnityEngine.RaycastHit hit;
		hit = default(UnityEngine.RaycastHit);
		// Casts toward negative z from the z = 0 plane; only a rigidbody named Sphere or Apple
		// counts as an egg.
		if (UnityEngine.Physics.Raycast(pos, -UnityEngine.Vector3.forward, out hit))
		{
			UnityEngine.Rigidbody rig;
			rig = hit.rigidbody;
			if (rig)
			{
				UnityEngine.GameObject ob;
				ob = rig.gameObject;
				if (ob && (ob.name == "Sphere" || ob.name == "Apple"))
				{
					obj = ob;
					if (obj != this.lastShape)
					{
						this.inPos = pos;
					}
				}
			}
		}
		// Cuts when the previous sample was over an egg and this one is over nothing or another
		// egg; an egg already destroyed tests false and is skipped.
		if (this.lastShape && obj != this.lastShape)
		{
			float ang;
			// Stroke angle in degrees from entry to exit, e.g. inPos (0,0) and pos (1,1) give 45.
			ang = UnityEngine.Mathf.Atan2(pos.y - this.inPos.y, pos.x - this.inPos.x) * 180 / UnityEngine.Mathf.PI;
			UnityEngine.GameObject go2;
			go2 = this.lastShape;
			eggprops egp;
			egp = (eggprops)go2.GetComponent("eggprops");
			UnityEngine.Debug.Log(egp.type);
			UnityEngine.Color col;
			col = go2.renderer.material.color;
			UnityEngine.Vector3 eggPosition;
			eggPosition = go2.transform.position;
			UnityEngine.Vector3 savedVelocity;
			savedVelocity = go2.rigidbody.velocity;
			UnityEngine.Object.Destroy(go2);
			UnityEngine.GameObject go;
			// The halves face opposite ways about the cut; with ang = 45 the rotations are (45,
			// 90, 90) and (-45, -90, 90).
			go = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.hemisphere, eggPosition, UnityEngine.Quaternion.Euler(90 - ang, 90, 90));
			go.transform.localScale = new UnityEngine.Vector3(1, 1, 1) * 2;
			UnityEngine.GameObject go1;
			go1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.hemisphere, eggPosition, UnityEngine.Quaternion.Euler(-90 + ang, -90, 90));
			go1.transform.localScale = new UnityEngine.Vector3(1, 1, 1) * 2;
			go.rigidbody.velocity = savedVelocity * 0.5f;
			go1.rigidbody.velocity = savedVelocity * 0.5f;
			float ang1;
			ang1 = ang * UnityEngine.Mathf.PI / 180;
			float x;
			x = UnityEngine.Mathf.Cos(ang1);
			float y;
			y = UnityEngine.Mathf.Sin(ang1);
			UnityEngine.Vector3 axis;
			axis = new UnityEngine.Vector3(x, y, 0);
			UnityEngine.Vector3 push;
			// push is perpendicular to the stroke; for a left-to-right cut (ang = 0) it is (0, -1,
			// 0), so one half goes down and the other up.
			push = new UnityEngine.Vector3(UnityEngine.Mathf.Sin(ang1), -UnityEngine.Mathf.Cos(ang1), 0);
			go.rigidbody.AddForce(push * 200);
			go1.rigidbody.AddForce(push * -200);
			go.rigidbody.AddTorque(axis * 100);
			go1.rigidbody.AddTorque(axis * -50);
			go.renderer.material.color = col;
			go1.renderer.material.color = col;
			int heading;
			heading = UnityEngine.Random.Range(-90, 90);
			UnityEngine.GameObject created;
			created = null;
			this.sliceCount++;
			int s;
			s = 1;
			int t;
			t = this.sliceCount % 4;
			// Points by type: Bird 100, Dragon 500, Friedegg 10, Bacon 20; s stays 1 for any other
			// type.
			if (egp.type == "Bird")
			{
				created = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.hummingbird, eggPosition, UnityEngine.Quaternion.Euler(0, heading, 0));
				s = 100;
			}
			if (egp.type == "Dragon")
			{
				s = 500;
				go.transform.localScale = go.transform.localScale * 1.5f;
				go1.transform.localScale = go1.transform.localScale * 1.5f;
				created = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.dragon, eggPosition, UnityEngine.Quaternion.Euler(0, heading + 180, 0));
			}
			if (egp.type == "Friedegg")
			{
				s = 10;
				created = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.friedegg, eggPosition, UnityEngine.Quaternion.Euler(0, 0, 0));
				created.rigidbody.velocity = savedVelocity * 0.5f;
			}
			if (egp.type == "Bacon")
			{
				s = 20;
				created = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.bacon, eggPosition, UnityEngine.Quaternion.Euler(0, 0, 0));
				created.rigidbody.velocity = savedVelocity * 0.5f;
			}
			float side;
			// Sideways drift follows heading, e.g. 30 degrees gives 1.5; the item rises with y = 3
			// unless it is Bacon or Friedegg, which fall at -20.
			side = UnityEngine.Mathf.Sin(heading * UnityEngine.Mathf.PI / 180) * 3;
			UnityEngine.Vector3 force;
			force = created.constantForce.force;
			force.x = side;
			created.constantForce.force = force;
			force = created.constantForce.force;
			force.y = 3;
			created.constantForce.force = force;
			if (egp.type == "Bacon" || egp.type == "Friedegg")
			{
				force = created.constantForce.force;
				force.y = -20;
				created.constantForce.force = force;
			}
			this.axeSound.audio.Play();
			// Cuts after time up still play effects but add nothing.
			if (MainGame.mode == "GAME")
			{
				score += s;
			}
			this.scoretext.GetComponent<UnityEngine.TextMesh>().text = score.ToString();
			MainGame game;
			game = (MainGame)this.cam.GetComponent(typeof(MainGame));
			if (game != null)
			{
				game.Message(RuntimeServices.op_Addition("+", s.ToString()), 0.25f);
			}
		}
		// Updated for every sample, so it becomes null whenever the ray finds no egg.
		this.lastShape = obj;
	}

	public virtual void Main()
	{
	}
}
