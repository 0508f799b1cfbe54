/*
 * Drives the game through the console host and checks its screens, saved preferences and scene
 * objects. Each test starts from a preferences file with two users and three scores for the second
 * user. Play walks the menus from a fresh start. Level enters a level directly as that user, with
 * three lives and a fixed random source, because that game state is static and carries over
 * between tests.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Ignores the range and returns value for every draw, so each Random.Range call in the game
	/// yields it.
	/// </summary>
	class Chance : System.Random
	{
		public int value;

		public override int Next(int min, int max)
		{
			return value;
		}
	}

	public GameTests()
	{
		// xUnit builds the class anew for each test, so every test begins with just these two
		// keys.
		File.Delete("PlayerPrefs.json");
		PlayerPrefsX.SetStringArray("Users", new string[] { "Ann Lee", "Bob Ray" });
		PlayerPrefsX.SetStringArray("Bob Ray", new string[] { "12", "9", "5" });
	}

	static string Play(params string[] commands)
	{
		string screen = Game.Start();
		foreach (string command in commands)
			screen = Game.Command(command);
		return screen;
	}

	static spheresGenerator Level(int index)
	{
		Game.Start();
		PlayerprofileScript.user = "Bob Ray";
		HeroController.lives = 3;
		Random.generator = new Chance();
		Application.LoadLevel(index);
		// The requested level loads at the end of the first of these two frames, and its scripts
		// start in the second.
		Game.Command("wait 0.04");
		return (spheresGenerator)Camera.main.GetComponent("spheresGenerator");
	}

	static GameObject Spawn(Rigidbody prefab, float y)
	{
		return ((Rigidbody)Object.Instantiate(prefab, new Vector3(0, y, 5), Quaternion.identity)).gameObject;
	}

	static int Count(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	static string Drop(int chance)
	{
		((Chance)Random.generator).value = chance;
		int count = Engine.scene.Count;
		Game.Command("wait 1");
		// A grown scene means something was added during the second, and the newest object is the
		// last one.
		return Engine.scene.Count > count ? Engine.scene.Last().tag : "none";
	}

	[Fact]
	public void MainMenuOpensEachScreenAndQuits()
	{
		Assert.Contains("Welcome to star collectors", Play());
		Assert.Contains("Surname", Play("click Sign up"));
		Assert.Contains("[Bob Ray]", Play("click Start game!"));
		Assert.Contains("Welcome to star collectors", Play("click Start game!", "click Back to main menu", "click High Scores"));
		Assert.StartsWith("unknown", Play("click Nothing"));
		Play("click Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SignUpSavesThePlayerAndStartsLevelOneAsThem()
	{
		// Fields are numbered in the order they are drawn in a frame.
		string screen = Play("click Sign up", "type 0 Alice", "type 1 Smith", "type 2 20", "click Sign up");
		Assert.Equal(new string[] { "0", "0", "0" }, PlayerPrefsX.GetStringArray("Alice Smith"));
		Assert.Equal(new string[] { "Ann Lee", "Bob Ray", "Alice Smith" }, PlayerPrefsX.GetStringArray("Users"));
		Assert.Contains("Time left: 60", screen);
		Assert.Contains("Alice Smith", screen);
		Play("click Sign up", "type 0 Bob", "type 1 Ray", "type 2 20", "click Sign up");
		Assert.Equal(new string[] { "12", "9", "5" }, PlayerPrefsX.GetStringArray("Bob Ray"));
		Assert.Equal(new string[] { "Ann Lee", "Bob Ray", "Alice Smith" }, PlayerPrefsX.GetStringArray("Users"));
	}

	[Fact]
	public void SignUpRejectsInvalidDetailsAndAges()
	{
		Assert.Contains("Invalid Details", Play("click Sign up", "type 0 Al", "type 1 Smith", "type 2 20", "click Sign up"));
		Assert.Contains("Invalid Details", Play("click Sign up", "type 0 Alice", "type 1 Smith", "click Sign up"));
		Assert.Contains("Invalid Age", Play("click Sign up", "type 0 Alice", "type 1 Smith", "type 2 twenty", "click Sign up"));
		Assert.Contains("Invalid Age", Play("click Sign up", "type 0 Alice", "type 1 Smith", "type 2 12", "click Sign up"));
		Assert.Equal(2, PlayerPrefsX.GetStringArray("Users").Length);
	}

	[Fact]
	public void ChoosingAPlayerOpensTheirProfile()
	{
		string screen = Play("click Start game!", "click Bob Ray");
		Assert.Contains("Profile\nBob Ray\nScore0 12\nScore1 9\nScore2 5", screen);
		Assert.Contains("Welcome to star collectors", Play("click Start game!", "click Back to main menu"));
	}

	[Fact]
	public void ProfileStartsLevelOneAsThePlayer()
	{
		Assert.Contains("Player Name: \nBob Ray\nScore: \n0\nLives: \n3", Play("click Start game!", "click Bob Ray", "click Start game!"));
		Assert.Contains("Welcome to star collectors", Play("click Start game!", "click Bob Ray", "click Back to main menu"));
	}

	[Fact]
	public void ArrowsMoveTheHeroAndSpaceJumpsOnceUntilTheFloor()
	{
		Level(3);
		Rigidbody hero = (Rigidbody)GameObject.Find("Player").GetComponent(typeof(Rigidbody));
		Game.Command("key LeftArrow 1");
		// A 1-second hold is 50 frames and leaves the hero at -15, checked to one decimal place; 2
		// seconds to the right then bring it to 15.
		Assert.Equal(-15, hero.position.x, 1);
		Game.Command("key RightArrow 2");
		Assert.Equal(15, hero.position.x, 1);
		Input.down.Add(KeyCode.Space);
		((HeroController)GameObject.Find("Player").GetComponent("HeroController")).Update();
		Input.down.Clear();
		Game.Command("wait 0.02");
		float jump = hero.velocity.y;
		Game.Command("key Space");
		// A second Space in the air gives no new lift: the upward speed is below the first
		// reading.
		Assert.True(jump > 300 && hero.velocity.y < jump);
		Game.Command("hit Player Floor");
		Game.Command("key Space");
		// Touching the floor allows another jump, pushing the speed more than 300 above the first
		// reading.
		Assert.True(hero.velocity.y > jump + 300);
	}

	[Fact]
	public void TheHeroCatchesEachKind()
	{
		spheresGenerator generator = Level(3);
		foreach (Rigidbody prefab in new Rigidbody[] { generator.star, generator.superstar, generator.livePower, generator.enemy, generator.enemy, generator.enemy, generator.antiBomb })
			Spawn(prefab, 10);
		Game.Command("hit Player Star");
		Game.Command("hit Player SuperStar");
		Assert.Contains("Score: \n4\nLives: \n4", Game.Command("hit Player PlusLive"));
		Assert.Contains("Score: \n4\nLives: \n3", Game.Command("hit Player Enemy"));
		// The anti-enemy catch raises the score from 4 to 6, and none of the spawned kinds is left
		// in the scene.
		Assert.Contains("Bob Ray\nScore: \n6\nLives: \n3", Game.Command("hit Player AntiEnemy"));
		Assert.Equal(0, Count("Enemy") + Count("AntiEnemy") + Count("Star") + Count("SuperStar") + Count("PlusLive"));
	}

	[Fact]
	public void EachLevelDropsOnlyItsKinds()
	{
		Level(3);
		// On generator level 1, chance 1 gives an Enemy and 7 a PlusLive, yet a second 7 in the
		// next second adds nothing.
		Assert.Equal("Enemy PlusLive none Star", string.Join(" ", Drop(1), Drop(7), Drop(7), Drop(0)));
		Level(5);
		Assert.Equal("Enemy SuperStar AntiEnemy Star PlusLive Star Star", string.Join(" ", Drop(4), Drop(3), Drop(5), Drop(5), Drop(7), Drop(7), Drop(0)));
		spheresGenerator generator = Level(6);
		Assert.Equal("Enemy SuperStar AntiEnemy Star PlusLive Star Star", string.Join(" ", Drop(8), Drop(4), Drop(5), Drop(5), Drop(7), Drop(7), Drop(10)));
		Drop(1);
		Game.Command("wait 0.02");
		float hard = Engine.scene.Last().transform.rigidbody.velocity.y;
		generator.Slowbool = true;
		Drop(1);
		Game.Command("wait 0.02");
		// One frame after appearing, a drop's vertical velocity is below -20 with Slowbool off but
		// above -5 once it is on.
		Assert.True(hard < -20 && Engine.scene.Last().transform.rigidbody.velocity.y > -5);
	}

	[Fact]
	public void TheClockCountsDownPausesAndEndsEachLevel()
	{
		Level(3);
		Assert.Contains("Time left: 59", Game.Command("wait 1"));
		Assert.Contains("Pause", Game.Command("key P"));
		// Five seconds of waiting while paused leave the countdown at 59.
		Assert.Contains("Time left: 59", Game.Command("wait 5"));
		Game.Command("key P");
		// Sixty-one seconds outlast the countdown, which stops at zero and offers the next level
		// or exit.
		Assert.Contains("Time left: 0\n[Next Level]\n[Exit]", Game.Command("wait 61"));
		Game.Command("click Next Level");
		Assert.Equal(2, ((spheresGenerator)Camera.main.GetComponent("spheresGenerator")).level);
		Game.Command("wait 61");
		Game.Command("click Next Level");
		Assert.Equal(3, ((spheresGenerator)Camera.main.GetComponent("spheresGenerator")).level);
		Assert.Contains("Time left: 0\nCongratulations! You have completed the Demo\n[Exit]", Game.Command("wait 61"));
	}

	[Fact]
	public void ExitKeepsTheThreeBestScoresBestFirst()
	{
		foreach (int index in new int[] { 3, 5, 6 })
		{
			Level(index);
			// Scores 9, 15 and 18 merge with the seeded 12, 9 and 5, and only the best three
			// remain, highest first.
			HeroController.score = index * 3;
			Game.Command("wait 61");
			Assert.Contains("Welcome to star collectors", Game.Command("click Exit"));
		}
		Assert.Equal(new string[] { "18", "15", "12" }, PlayerPrefsX.GetStringArray("Bob Ray"));
	}

	[Fact]
	public void WithNoLivesLeftRetryAndGoBackSaveTheScore()
	{
		spheresGenerator generator = Level(3);
		for (int i = 0; i < 3; i++)
			Spawn(generator.enemy, 10);
		Game.Command("hit Player Enemy");
		Game.Command("hit Player Enemy");
		HeroController.score = 7;
		// The third hit takes the last life with score 7, which has replaced the lowest stored 5
		// by the time Retry is clicked.
		string screen = Game.Command("hit Player Enemy");
		Assert.Contains("[Retry]\n[Go back to main menu]", screen);
		Assert.DoesNotContain("Time left", screen);
		Assert.Contains("Time left: 60", Game.Command("click Retry"));
		Assert.Equal(new string[] { "12", "9", "7" }, PlayerPrefsX.GetStringArray("Bob Ray"));
		HeroController.lives = 0;
		HeroController.score = 8;
		// Forcing zero lives and running one frame brings the end screen back; leaving by the
		// main-menu button saves 8 over 7.
		Game.Command("wait 0.02");
		Assert.Contains("Welcome to star collectors", Game.Command("click Go back to main menu"));
		Assert.Equal(new string[] { "12", "9", "8" }, PlayerPrefsX.GetStringArray("Bob Ray"));
	}

	[Fact]
	public void FallingObjectsChangeOnContact()
	{
		spheresGenerator generator = Level(3);
		generator.maxNumberOfSpheres = 0;
		GameObject star = Spawn(generator.star, 10);
		// The hit command matches by name or tag, so the clone tagged Star is found even though
		// its name ends in (Clone).
		Game.Command("hit Floor Star");
		Assert.Equal("StarOnFloor", star.transform.renderer.material.name);
		Spawn(generator.enemy, 10);
		Game.Command("hit Star Enemy");
		Assert.Equal("Enemy StarEnemy", star.tag + " " + star.transform.renderer.material.name);
		Spawn(generator.superstar, 10);
		Spawn(generator.superstar, 10);
		Game.Command("hit SuperStar Floor");
		// The second lookup skips the first object, so two distinct SuperStars meet, and one
		// remains.
		Game.Command("hit SuperStar SuperStar");
		Assert.Equal(1, Count("SuperStar"));
		Game.Command("hit SuperStar Enemy");
		Assert.Equal("0 2", Count("SuperStar") + " " + Count("Star"));
		GameObject antiBomb = Spawn(generator.antiBomb, -1);
		GameObject slow = Spawn(generator.slow, -1);
		GameObject enemy = Spawn(generator.enemy, 10);
		Game.Command("wait 0.02");
		Assert.Equal("AntiEnemyBelow SlowBelow", antiBomb.transform.renderer.material.name + " " + slow.transform.renderer.material.name);
		// When drag is 0, one frame of the stub's physics gives (force - 9.81) × 0.02. The
		// expected -(100 + 9.81) × 0.02 ≈ -2.20 therefore means a downward force of 100 was added
		// before that step.
		Assert.Equal(-(100 + 9.81f) * 0.02f, enemy.transform.rigidbody.velocity.y, 2);
	}

	[Fact]
	public void TheFloorRemovesEachKindAfterItsDelay()
	{
		spheresGenerator generator = Level(3);
		generator.maxNumberOfSpheres = 0;
		foreach (Rigidbody prefab in new Rigidbody[] { generator.star, generator.enemy, generator.slow, generator.superstar, generator.livePower, generator.antiBomb })
			Game.Command("hit Floor " + Spawn(prefab, 10).tag);
		string left = "";
		for (int i = 0; i < 4; i++)
		{
			// Skip(4) passes over the camera, player, floor and timer that Load adds first, so
			// only spawned objects are listed.
			left += string.Join(" ", Engine.scene.Skip(4).Select(o => o.tag)) + ", ";
			Game.Command("wait 1");
		}
		// Read before each second: Enemy is gone at once, Star and AntiEnemy go within one second,
		// SuperStar and PlusLive within two, Slow within three.
		Assert.Equal("Star Slow SuperStar PlusLive AntiEnemy, Slow SuperStar PlusLive, Slow, , ", left);
	}

	[Fact]
	public void TheTimerCountsDownEachSecondToZero()
	{
		Level(3);
		TextMesh timer = (TextMesh)GameObject.Find("Timer").GetComponent(typeof(TextMesh));
		Assert.Equal("60", timer.text);
		Game.Command("wait 1");
		Assert.Equal("59", timer.text);
		Game.Command("wait 61");
		Assert.Equal("0", timer.text);
	}

	[Fact]
	public void StringArraysComeBackAsTheyWentIn()
	{
		// Covers a non-ASCII letter, an empty element, the separator next to an escape-like
		// sequence, and a line break.
		string[] names = { "Zoë O'Neil", "", "a|b %7C 3", "line\nbreak" };
		PlayerPrefsX.SetStringArray("names", names);
		Assert.Equal(names, PlayerPrefsX.GetStringArray("names"));
		Assert.Empty(PlayerPrefsX.GetStringArray("never set"));
	}
}
