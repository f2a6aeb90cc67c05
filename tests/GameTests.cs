using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job through scene1 as the example builds it, with the input that a player gives.
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// xUnit builds a new instance for every test, so each test counts only the lines printed
		// since its own constructor.
		Console.SetOut(output);
	}

	static MainGame Game { get { return Find("Main Camera").GetComponent<MainGame>(); } }

	static FollowMouse Blade { get { return Find("Blade").GetComponent<FollowMouse>(); } }

	static GameObject Find(string name)
	{
		// Destroyed objects test false and are skipped, so a name from a replaced level is not
		// found; gives null when nothing matches.
		return Host.scene.Find(go => go && go.name == name);
	}

	static GameObject[] All(string name)
	{
		return Host.scene.Where(go => go && go.name == name).ToArray();
	}

	int Count(string text)
	{
		// Counts lines that contain the text anywhere, so ".NewScore(" matches every score sent,
		// whatever its arguments.
		return output.ToString().Split('\n').Count(line => line.Contains(text));
	}

	static void Start(SystemLanguage language = SystemLanguage.English)
	{
		Scene1.Load(language);
		Host.Frame();
	}

	static void Wait(float seconds)
	{
		// Rounds seconds to whole frames: 1.5 s is 75 frames and 0.1 s is 5.
		for (int i = (int)MathF.Round(seconds / Host.step); i > 0; i--)
		{
			Host.Frame();
		}
	}

	static void Until(Func<bool> done)
	{
		// Capped at 4000 frames, 80 s of game time, so a condition that never holds returns here
		// and the test's assertions then fail.
		for (int i = 0; i < 4000 && !done(); i++)
		{
			Host.Frame();
		}
	}

	static void TimeUp()
	{
		Until(() => MainGame.mode == "END");
	}

	// An egg on screen with no other egg near its height, so that a stroke meets it alone.
	static GameObject NextEgg()
	{
		GameObject egg = null;
		// The screen reaches 10 world units above and below the centre, so |y| < 6 keeps the egg
		// well in view; no other egg within 4 units of its height lets a level stroke pass only
		// this one.
		Until(() => (egg = All("Apple").FirstOrDefault(e => Math.Abs(e.transform.position.y) < 6 && All("Apple").All(o => o == e || Math.Abs(o.transform.position.y - e.transform.position.y) > 4))) != null);
		return egg;
	}

	// Pixels of the 1280 x 720 screen, 36 to a world unit, origin bottom left.
	static void Click(float x, float y, float releaseX)
	{
		// Press in one frame, then move and release in the next, so the release can land
		// elsewhere: Click(496, 252, 784) presses on one spot and lets go 288 pixels to the right.
		Host.Press(x, y);
		Host.Frame();
		Host.Move(releaseX, y);
		Host.Release();
		Host.Frame();
	}

	// A stroke from left to right, from and to pixels beside where the egg will be: through it by default.
	static void Stroke(GameObject egg, float from = -100, float to = 100)
	{
		// A swipe's press frame and move frame each run a physics step before Update, so the egg
		// is aimed at where it will be two steps later, leaving out gravity's small change to its
		// velocity.
		Vector3 p = egg.transform.position + egg.rigidbody.velocity * (2 * Host.step);
		// 720 pixels span 20 world units, so 36 pixels to a unit around the centre (640, 360);
		// world (1, 2) becomes pixel (676, 432).
		float x = 640 + p.x * 36, y = 360 + p.y * 36;
		Swipe(x + from, y, x + to, y);
	}

	static void Swipe(float fromX, float fromY, float toX, float toY)
	{
		Host.Press(fromX, fromY);
		Host.Frame();
		Host.Move(toX, toY);
		Host.Frame();
		Host.Release();
		Host.Frame();
	}

	[Fact]
	public void RoundStartsWithGetReadyNoScoreHiddenButtonsSignInMessagesAndTheBanner()
	{
		// A score left from before must be reset to 0 by the new round.
		FollowMouse.setScore(30);
		Start();
		Assert.Equal("Get ready!", Scene1.message.text);
		Assert.Equal(0, FollowMouse.getScore());
		Assert.False(Find("HighScoresButton").active);
		Assert.False(Find("ReplayButton").active);
		Assert.Equal(1, Count(".setMessages(Signing in to Google+, Signed out of Google+, Could not sign in to Google+)"));
		Assert.Equal(1, Count("banner ad shown: YOUR_AD_KEY, BANNER, HORIZONTAL, TOP"));
	}

	[Fact]
	public void EggsRiseFromTheBottomTheFirstThreeWhiteFriedEggsEachWithAWoosh()
	{
		Start();
		System.Collections.Generic.List<GameObject> eggs = new System.Collections.Generic.List<GameObject>();
		Until(() =>
		{
			foreach (GameObject egg in All("Apple").Except(eggs))
			{
				Assert.Equal(-10, egg.transform.position.y);
				Assert.True(egg.rigidbody.velocity.y > 10);
				Assert.Equal("Friedegg", egg.GetComponent<eggprops>().type);
				Assert.Equal(Color.white, egg.renderer.material.color);
				eggs.Add(egg);
				Assert.Equal(eggs.Count, Count("sound: wooshSound"));
			}
			return eggs.Count == 3;
		});
		Assert.Equal(3, eggs.Count);
	}

	[Fact]
	public void SlicingAnEggSplitsItHatchesItsItemAndScores()
	{
		Start();
		GameObject egg = NextEgg();
		egg.renderer.material.color = Color.green;
		egg.GetComponent<eggprops>().type = "Bacon";
		// Released with the blade on the egg, then a stroke far from it: the egg stays whole.
		Stroke(egg, -100, 0);
		// Pixel (20, 680) is world (-17.2, 8.9), the top left corner, clear of an egg whose |y| is
		// below 6.
		Swipe(20, 680, 60, 680);
		Assert.True(egg);
		Assert.Equal(0, FollowMouse.getScore());
		Stroke(egg);
		Assert.False(egg);
		GameObject[] halves = All("Half(Clone)");
		Assert.Equal(2, halves.Length);
		Assert.All(halves, half => Assert.Equal(Color.green, half.renderer.material.color));
		Assert.Single(All("Bacon(Clone)"));
		Assert.Equal(20, FollowMouse.getScore());
		Assert.Equal("+20", Scene1.message.text);
		Assert.Equal("20", Scene1.score.text);
		Assert.Equal(1, Count("sound: axeSound"));
	}

	[Fact]
	public void ClockCountsDownAndTheLabelsStayAtTheEdges()
	{
		Start();
		Wait(1.5f);
		Assert.Equal("0:58", Scene1.clock.text);
		Wait(50);
		Assert.Equal("0:08", Scene1.clock.text);
		// Half the screen width in world units: 640 / 36 = 17.78, the same as 1280 * 10 / 720.
		Assert.Equal(1280 * 10f / 720, Scene1.score.transform.parent.position.x, 3);
		Assert.Equal(-1280 * 10f / 720, Scene1.clock.transform.parent.position.x, 3);
	}

	[Fact]
	public void TimeUpSendsTheScoreOnceShowsTheButtonsAndStopsScoring()
	{
		Start();
		Stroke(NextEgg());
		int score = FollowMouse.getScore();
		TimeUp();
		Wait(0.1f);
		Assert.Equal("Time up!", Scene1.message.text);
		Assert.Equal(1, Count(".NewScore(LEADERBOARD_ID_PLACEHOLDER, " + score + ")"));
		Assert.True(Find("HighScoresButton").active);
		Assert.True(Find("ReplayButton").active);
		GameObject egg = null;
		// After time up, eggs still rise and can be cut; one above y -1 is surely in view.
		Until(() => (egg = All("Apple").FirstOrDefault(e => e.transform.position.y > -1)) != null);
		Stroke(egg);
		Assert.True(Count("sound: axeSound") > 1);
		// The cut still plays the axe sound but neither adds to the score nor sends it again.
		Assert.Equal(score, FollowMouse.getScore());
		Assert.Equal(1, Count(".NewScore("));
	}

	[Fact]
	public void HighScoresButtonActsOnlyWhenPressAndReleaseAreOnIt()
	{
		Start();
		TimeUp();
		FollowMouse.setScore(30);
		// Pixel (496, 252) is world (-4, -3), and (784, 252) is world (4, -3).
		Click(496, 252, 496);
		Assert.Equal(1, Count(".ShowLeaderboard(currentActivity, 30, LEADERBOARD_ID_PLACEHOLDER)"));
		// Pressed at world x -4 and released at x 4: no second leaderboard call, and the round
		// stays in END.
		Click(496, 252, 784);
		Host.Frame();
		Assert.Equal(1, Count(".ShowLeaderboard("));
		Assert.Equal("END", MainGame.mode);
	}

	[Fact]
	public void ReplayAndEscapeStartANewRound()
	{
		Start();
		TimeUp();
		GameObject camera = Find("Main Camera");
		FollowMouse.setScore(30);
		Click(784, 252, 784);
		Host.Frame();
		// Loading the level marked every old object destroyed, so the old camera tests false.
		Assert.False(camera);
		Assert.Equal(0, FollowMouse.getScore());
		Assert.Equal("GAME", MainGame.mode);
		Assert.Equal("Get ready!", Scene1.message.text);
		camera = Find("Main Camera");
		FollowMouse.setScore(30);
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.False(camera);
		// The score is already 0 before the new level's scripts have started; the message is only
		// set in the frame after.
		Assert.Equal(0, FollowMouse.getScore());
		Host.Frame();
		Assert.Equal("Get ready!", Scene1.message.text);
	}

	[Fact]
	public void BladeFollowsThePointerAndWooshesOnFastStrokesAtMostEveryHalfSecond()
	{
		Start();
		Host.Press(676, 432);
		Host.Frame();
		Vector3 blade = Blade.transform.position;
		Assert.Equal(1, blade.x, 3);
		Assert.Equal(2, blade.y, 3);
		Assert.Equal(0, blade.z);
		// Two pixels in a frame is too slow for a woosh; the two long moves that follow give just
		// one, as they come within half a second of each other.
		Host.Move(678, 432);
		Host.Frame();
		Assert.Equal(0, Count("sound: wooshSound"));
		Host.Move(820, 432);
		Host.Frame();
		Host.Move(460, 432);
		Host.Frame();
		Assert.Equal(1, Count("sound: wooshSound"));
		Wait(0.5f);
		// After waiting half a second the same long move wooshes again.
		Host.Move(820, 432);
		Host.Frame();
		Assert.Equal(2, Count("sound: wooshSound"));
		Host.Release();
		Host.Frame();
		Assert.Equal(-100, Blade.transform.position.z);
	}

	[Fact]
	public void MessagesAreInTheDevicesLanguageElseInEnglish()
	{
		Start(SystemLanguage.French);
		Assert.Equal("Préparez-vous !", Scene1.message.text);
		// With no entry for it, a key comes back unchanged.
		Assert.Equal("Well done", Game.T("Well done"));
		Start(SystemLanguage.Japanese);
		Assert.Equal("Get ready!", Scene1.message.text);
	}

	static GameObject Spawn(GameObject prefab, float y)
	{
		// At x 0 and z -10, at the given height.
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0, y, -10), Quaternion.identity);
	}

	[Fact]
	public void EggsHalvesAndFoodBelowTheScreenAndBirdsAboveItLeaveTheScene()
	{
		Start();
		// The screen's edges are at y -10 and 10: objects at 11.5 beyond them go in one frame,
		// those at 10.5 stay.
		GameObject[] gone = { Spawn(Game.apple, -11.5f), Spawn(Blade.hemisphere, -11.5f), Spawn(Blade.friedegg, -11.5f), Spawn(Blade.bacon, -11.5f), Spawn(Blade.hummingbird, 11.5f), Spawn(Blade.dragon, 11.5f) };
		GameObject[] kept = { Spawn(Game.apple, -10.5f), Spawn(Blade.hummingbird, 10.5f) };
		Host.Frame();
		Assert.All(gone, go => Assert.False(go));
		Assert.All(kept, go => Assert.True(go));
	}

	[Fact]
	public void LabelsCarryFourBlackShadowsThatFollowTheirText()
	{
		Start();
		Host.Frame();
		GameObject[] shadows = All("Message(Clone)");
		Assert.Equal(4, shadows.Length);
		Vector3 label = Scene1.message.transform.position;
		// 0.1 units up, down, right and left of the label, in the order the shadows are found.
		float[,] offsets = { { 0, 0.1f }, { 0, -0.1f }, { 0.1f, 0 }, { -0.1f, 0 } };
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(label.x + offsets[i, 0], shadows[i].transform.position.x, 3);
			Assert.Equal(label.y + offsets[i, 1], shadows[i].transform.position.y, 3);
			Assert.Equal(Color.black, shadows[i].renderer.material.color);
		}
		// The shadows take the new text only after the next frame has run.
		Game.Message("+20", 1);
		Host.Frame();
		Assert.All(shadows, shadow => Assert.Equal("+20", shadow.GetComponent<TextMesh>().text));
	}

	[Fact]
	public void SignInAndSignOutReachTheAndroidHelperWithTheActivity()
	{
		Start();
		Game.signIn();
		Game.signOut();
		Assert.Equal(1, Count(".SignIn(currentActivity)"));
		Assert.Equal(1, Count(".SignOut(currentActivity)"));
	}

	[Theory]
	[InlineData("Friedegg", 10, "Friedegg", -20)]
	[InlineData("Bacon", 20, "Bacon", -20)]
	[InlineData("Bird", 100, "Hummingbird", 3)]
	[InlineData("Dragon", 500, "Dragon", 3)]
	public void EachTypeScoresItsPointsAndHatchesItsItem(string type, int points, string item, float lift)
	{
		Start();
		GameObject egg = NextEgg();
		egg.GetComponent<eggprops>().type = type;
		Stroke(egg);
		// The round starts at 0, so the score equals this one egg's points.
		Assert.Equal(points, FollowMouse.getScore());
		Assert.Equal(lift, Find(item + "(Clone)").constantForce.force.y);
	}
}
