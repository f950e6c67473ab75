/*
 * xUnit makes a new instance for each test. The constructor nulls every non-public static field of
 * EventListener, then calls Level.Start, which destroys the last test's objects and builds the
 * level again. Tests drive frames through Level.Run, move objects by setting their transforms, and
 * read results from Animator integers, tags and names. Held axes, Time.time,
 * PersistentStuff.fairyMoved and the console writer are static and are not reset here, so each
 * axis a test sets is set back to 0 before the test ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each job, through the start's level and its lines of input.
/// </summary>
public class Jobs {
	public Jobs () {
		// The events are static and would keep the last test's objects.
		foreach (FieldInfo f in typeof (EventListener).GetFields (BindingFlags.Static | BindingFlags.NonPublic)) {
			f.SetValue (null, null);
		}
		Level.Start ();
	}

	static GameObject find (string name) => GameObject.Find (name);

	/// <summary>
	/// Throws while the key is unset, so tests first wait until the key exists.
	/// </summary>
	static int integer (string name, string key) => find (name).GetComponent<Animator> ().integers [key];

	static void until (Func<bool> done) {
		// Checks before each frame and gives up after 1000 frames without failing; the asserts
		// that follow catch a condition that was never met.
		for (int i = 0; i < 1000 && !done (); i++) {
			Level.Run ("");
		}
	}

	// The spider, or the crystal, out of reach of the hero.
	static void away (string tag) {
		// [0] is the first object made with that tag. It throws if none exists yet, so callers run
		// frames first.
		GameObject.FindGameObjectsWithTag (tag) [0].transform.position = new Vector3 (50, 50, 0);
	}

	// The crystal beside the hero, with the spider away and the fairy out of the crystal's range.
	static void cristalByTheHero () {
		Level.Run ("wait 3");
		away ("EnemySpider");
		find ("Fairy").transform.position = new Vector3 (0, 3, 0);
		// The hero stands at the origin facing up, 0.5 from this crystal. That is inside the range
		// of 1 plus the hero's 0.3. The hero's attack circle at (0, 0.5) is 1 away, beyond 0.3
		// plus 0.3. The fairy at (0, 3) is 3.5 away, beyond 1 plus 0.2.
		GameObject.FindGameObjectsWithTag ("EnemyCristal") [0].transform.position = new Vector3 (0, -0.5f, 0);
	}

	[Fact]
	public void HeroMovesAndIdles () {
		Level.Run ("Hero_Horizontal=1");
		Level.Run ("wait 20");
		Assert.True (find ("Hero").transform.position.x > 0.05f);
		// 270 degrees counterclockwise from up faces +x, the way the hero walked.
		Assert.Equal (270, find ("Hero").transform.angle);
		Assert.Equal (1, integer ("Hero", "mode"));
		Level.Run ("Hero_Horizontal=0");
		// The axis line runs a frame of its own, and that frame already gives mode 0.
		Assert.Equal (0, integer ("Hero", "mode"));
	}

	[Fact]
	public void HeroAttackKillsASpiderOnTheSecondHit () {
		Level.Run ("wait 3");
		Level.Run ("Hero_Attack");
		Assert.Equal (2, integer ("Hero", "mode"));
		GameObject spider = GameObject.FindGameObjectsWithTag ("EnemySpider") [0];
		// The hero still has angle 0, so its attack circle is at (0, 0.5), right on the spider.
		spider.transform.position = new Vector3 (0, 0.5f, 0);
		Level.Run ("");
		Level.Run ("Hero_Attack");
		Assert.True (spider != null);
		Vector3 there = spider.transform.position;
		Level.Run ("Hero_Attack");
		// A destroyed object compares equal to null.
		Assert.True (spider == null);
		// The two strings match to two decimals.
		Assert.Equal (there.ToString (), find ("ded").transform.position.ToString ());
	}

	[Fact]
	public void FairyMovesAndIsPulledBackToTheHero () {
		// Static, so it keeps the last test's value unless reset.
		PersistentStuff.fairyMoved = false;
		Level.Run ("Fairy_Horizontal=-1");
		Level.Run ("Fairy_Horizontal=0 Fairy_Vertical=1");
		Level.Run ("wait 20");
		GameObject fairy = find ("Fairy");
		Assert.True (fairy.transform.position.y > 0.05f);
		Assert.Equal (0, fairy.transform.angle);
		Assert.True (PersistentStuff.fairyMoved);
		Level.Run ("Fairy_Vertical=0");
		fairy.transform.position = new Vector3 (10, 0, 0);
		Level.Run ("wait 20");
		Assert.True (fairy.transform.position.x < 9.9f);
	}

	[Fact]
	public void FairyPlaysHighAndLow () {
		StringWriter output = new StringWriter ();
		// Each press runs one frame and prints its line.
		Console.SetOut (output);
		Level.Run ("Fairy_High");
		Level.Run ("Fairy_Low");
		Assert.Contains ("Fairy plays High\nFairy plays Low\n", output.ToString ());
	}

	[Fact]
	public void SpiderWebCostsTheHeroALifeAndAnotherObjectNone () {
		Level.Run ("wait 3");
		away ("EnemyCristal");
		find ("Fairy").transform.position = new Vector3 (1, 0, 0);
		until (() => find ("LifeGUI").GetComponent<Animator> ().integers.ContainsKey ("life"));
		Assert.Equal (3, integer ("LifeGUI", "life"));
		find ("Fairy").transform.position = new Vector3 (-1, 0, 0);
		until (() => integer ("LifeGUI", "life") != 3);
		Assert.Equal (2, integer ("LifeGUI", "life"));
	}

	[Fact]
	public void CristalAttacksTheHeroInItsRange () {
		cristalByTheHero ();
		until (() => find ("LifeGUI").GetComponent<Animator> ().integers.ContainsKey ("life"));
		Assert.Equal (2, integer ("LifeGUI", "life"));
		Assert.Equal (1, integer ("Cristal", "mode"));
	}

	[Fact]
	public void KilledEnemiesHearNoMoreAttacks () {
		Level.Run ("wait 3");
		find ("Fairy").transform.position = new Vector3 (0, 3, 0);
		// Both enemies killed in front of the hero, which stands in the crystal's range.
		foreach (string tag in new[] { "EnemySpider", "EnemyCristal" }) {
			// This is the spot on the hero's attack circle where two hits killed the spider in the
			// test above.
			GameObject.FindGameObjectsWithTag (tag) [0].transform.position = new Vector3 (0, 0.5f, 0);
			Level.Run ("");
			Level.Run ("Hero_Attack");
			Level.Run ("Hero_Attack");
		}
		find ("Fairy").transform.position = new Vector3 (0, 0.5f, 0);
		Level.Run ("");
		Level.Run ("Hero_Attack");
		// A crystal out of the hero's reach attacks, and the dead crystal's range does not.
		GameObject far = Object.Instantiate (Level.cristal, new Vector3 (0, -2.9f, 0), Quaternion.identity);
		// GetValueOrDefault reads a missing mode as 0.
		until (() => far.GetComponent<Animator> ().integers.GetValueOrDefault ("mode") == 1);
		Assert.False (find ("LifeGUI").GetComponent<Animator> ().integers.ContainsKey ("life"));
	}

	[Fact]
	public void GameOverReloadsTheLevelWithAHeroAtFullLife () {
		GameObject hero = find ("Hero");
		cristalByTheHero ();
		until (() => find ("LifeGUI").GetComponent<Animator> ().integers.GetValueOrDefault ("life") == 1);
		// Two webs at once: a second hit comes in the same frame as the one that ends its life.
		Object.Instantiate (Level.web, hero.transform.position, Quaternion.identity);
		Object.Instantiate (Level.web, hero.transform.position, Quaternion.identity);
		// The reload makes a new hero. Find returns it, and it is a different object from the old
		// one.
		until (() => find ("Hero") != hero);
		hero = find ("Hero");
		cristalByTheHero ();
		// The new level's hero turns to the crystal and attacks it, and the fairy moves and plays.
		Level.Run ("Hero_Vertical=-1 Fairy_Horizontal=1 Fairy_High");
		Level.Run ("Hero_Vertical=0 Fairy_Horizontal=0 Hero_Attack");
		until (() => find ("LifeGUI").GetComponent<Animator> ().integers.ContainsKey ("life"));
		Assert.Equal (2, integer ("LifeGUI", "life"));
		Assert.True (find ("Hero") == hero);
	}

	[Fact]
	public void SpawnersMakeOneEnemyEach3001Frames () {
		Level.Run ("wait 3");
		find ("Hero").transform.position = new Vector3 (100, 100, 0);
		Assert.Single (GameObject.FindGameObjectsWithTag ("EnemySpider"));
		Assert.Single (GameObject.FindGameObjectsWithTag ("EnemyCristal"));
		// After 3 + 3000 frames there is still one of each; the next frame adds the second.
		Level.Run ("wait 3000");
		Assert.Single (GameObject.FindGameObjectsWithTag ("EnemySpider"));
		Level.Run ("");
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("EnemySpider").Length);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("EnemyCristal").Length);
	}

	[Fact]
	public void CameraFollowsTheHeroAndTheLightSwings () {
		find ("Hero").transform.position = new Vector3 (3, 4, 0);
		Level.Run ("");
		// After one frame the camera is at the hero's position plus the offset (0, 0, -10).
		Assert.Equal ("(3.00, 4.00, -10.00)", find ("Camera").transform.position.ToString ());
		float least = 1, most = 0;
		for (int i = 0; i < 100; i++) {
			Level.Run ("");
			Color c = find ("Light").GetComponent<Light> ().color;
			// Red plus blue stays 1 to three decimals, while over 100 frames of 0.02 seconds blue
			// swings from near 0 to near 1.
			Assert.Equal (1, c.r + c.b, 3);
			least = Math.Min (least, c.b);
			most = Math.Max (most, c.b);
		}
		Assert.True (least < 0.05f && most > 0.95f);
	}

	static GameObject[] twoCloseTogether (GameObject prefab, float y) {
		// The copies are 0.3 apart, closer than two body radii of 0.3, and about 20 away from the
		// hero.
		return new[] { Object.Instantiate (prefab, new Vector3 (-20, y, 0), Quaternion.identity), Object.Instantiate (prefab, new Vector3 (-19.7f, y, 0), Quaternion.identity) };
	}

	[Fact]
	public void EnemiesPushApartAlongXAndTheCristalFacesTheHero () {
		Level.Run ("wait 3");
		GameObject[] spiders = twoCloseTogether (Level.spider, 20), cristals = twoCloseTogether (Level.cristal, -20);
		GameObject cristal = GameObject.FindGameObjectsWithTag ("EnemyCristal") [0];
		// With the hero at the origin to its right, facing the hero means 270 degrees. The fairy
		// at (0, 3) is about 3.16 away, beyond the range of 1 plus 0.2.
		cristal.transform.position = new Vector3 (-1, 0, 0);
		find ("Fairy").transform.position = new Vector3 (0, 3, 0);
		Level.Run ("wait 10");
		foreach (GameObject[] pair in new[] { spiders, cristals }) {
			// The left copy of each pair must end further left and the right copy further right.
			Assert.True (pair [0].transform.position.x < -20);
			Assert.True (pair [1].transform.position.x > -19.7f);
		}
		Assert.Equal (270, cristal.transform.angle, 1);
	}
}
