/*
 * Builds each level's objects in code the way a scene would, runs frames, sends engine messages,
 * then asserts on Animator flags, positions, timeScale, panels and the scripts' statics. LoadScene
 * at the top of each test empties the object list and pending Invokes and resets time. Static
 * fields of the scripts, such as SoundManager.durum and pusu.gorevtamam, survive it, so the tests
 * set or reset those by hand.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as in Unity: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Level
{
	/// <summary>
	/// Each frame is 0.1 real seconds, which RunFrame scales by Time.timeScale.
	/// </summary>
	public static void Frames (int count = 1)
	{
		for (int i = 0; i < count; i++)
			SceneManager.RunFrame (0.1f);
	}

	/// <summary>
	/// The mover keeps its empty waypoint array unless a test sets one, so the character stays put.
	/// </summary>
	public static GameObject Character (string name)
	{
		GameObject character = new GameObject (name);
		character.AddComponent<Animator> ();
		character.AddComponent<WaypointMover> ();
		return character;
	}

	public static bool Flag (GameObject character, string name)
	{
		return character.GetComponent<Animator> ().GetBool (name);
	}
}

public class HealthTests
{
	// The fail menu, the bullet camera and the target, whose kill camera is the bullet camera's.
	static health Load (string level, out GameObject bulletCamera)
	{
		// The scene is cleared first, and the OlumManager must exist before the first frame so
		// that its Awake resets the kill count.
		SceneManager.LoadScene (level);
		new GameObject ("OlumManager").AddComponent<OlumManager> ();
		new GameObject ("FailMenu") { tag = "MenuAnim" }.AddComponent<Animator> ();
		bulletCamera = new GameObject ("BulletCamera") { tag = "BulletCamera" };
		health target = Level.Character ("Target").AddComponent<health> ();
		target.olumcamera = bulletCamera.AddComponent<Camera> ();
		target.sliderval = target.gameObject.AddComponent<Slider> ();
		// The bullet camera starts inactive, so the scene assigns it.
		bulletCamera.SetActive (false);
		// FindWithTag skips inactive objects, so this camera cannot be found by its tag.
		target.cam = bulletCamera;
		Level.Frames ();
		return target;
	}

	[Fact]
	public void Level2SlowsTimeAndTurnsOnTheKillCameraAtTheSecondKill ()
	{
		health target = Load ("Level2", out GameObject bulletCamera);
		target.gameObject.SendMessage ("ApplyDamage", 5);
		Assert.False (Level.Flag (target.gameObject, "Olum"));
		Assert.Equal (10, target.can);
		target.gameObject.SendMessage ("ApplyDamage", 10);
		Assert.True (Level.Flag (target.gameObject, "Olum"));
		Assert.Equal (0, target.can);
		Assert.Equal (50, target.sliderval.value);
		Assert.Equal (0.3f, Time.timeScale);
		Assert.True (bulletCamera.activeSelf);
		Assert.False (target.olumcamera.enabled);
		// With timeScale at 0.3 this frame adds 1.1 × 0.3 = 0.33 to Time.time, taking it from 0.1
		// to about 0.43. An Invoke queued at the kill fires here only if its delay is at most
		// about 0.33 seconds.
		SceneManager.RunFrame (1.1f);
		Assert.True (target.olumcamera.enabled);
	}

	[Fact]
	public void KillerKeepsItsCameraAndTheTenthKillOnlySetsTheSliderAndStops ()
	{
		health target = Load ("killer", out _);
		Assert.True (target.olumcamera.enabled);
		for (int i = 0; i < 9; i++)
			target.gameObject.SendMessage ("ApplyDamage", 10);
		Assert.Equal (0, target.sliderval.value);
		target.gameObject.SendMessage ("ApplyDamage", 10);
		Assert.Equal (50, target.sliderval.value);
		Assert.False (target.GetComponent<WaypointMover> ().enabled);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ANewLevelCountsItsKillsFromZero ()
	{
		Load ("Level2", out _).gameObject.SendMessage ("ApplyDamage", 10);
		// The second load clears the scene, and a fresh OlumManager resets the static count in its
		// Awake, so the Level2 kill before it does not carry over.
		health target = Load ("Level1", out _);
		target.gameObject.SendMessage ("ApplyDamage", 10);
		SceneManager.RunFrame (1.1f);
		Assert.True (target.olumcamera.enabled);
	}

	[Fact]
	public void AFailCollisionOpensTheFailMenuAndDestroysTheFailObject ()
	{
		health target = Load ("Level1", out _);
		target.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = new GameObject ("Fail") { tag = "Fail" } });
		Assert.True (Level.Flag (GameObject.FindWithTag ("MenuAnim"), "Fail"));
		Assert.Equal (2, SoundManager.durum);
		// Destroy removes the object from the scene list, so FindWithTag no longer finds it. durum
		// stays 2 because no SoundManager runs in this scene.
		Assert.Null (GameObject.FindWithTag ("Fail"));
	}
}

public class KacisTests
{
	[Fact]
	public void AnEnemyMakesTheCharacterFleeAlongItsWaypointsAndAFailPlaysTheFailSound ()
	{
		SceneManager.LoadScene ("Level0");
		// durum is static and LoadScene does not touch it, so a value left by another test is
		// cleared first.
		SoundManager.durum = 0;
		SoundManager sound = new GameObject ("SoundManager").AddComponent<SoundManager> ();
		sound.failses = sound.gameObject.AddComponent<AudioSource> ();
		GameObject character = Level.Character ("Kacan");
		WaypointMover mover = character.GetComponent<WaypointMover> ();
		mover.speed = 1;
		mover.waypoints = new[] { new Transform { position = new Vector3 (2, 0, 0) }, new Transform { position = new Vector3 (2, 0, 2) } };
		character.AddComponent<kacis> ();
		Level.Frames (10);
		Assert.False (mover.enabled);
		Assert.Equal (new Vector3 (), character.transform.position);

		character.SendMessage ("OnTriggerEnter", new GameObject ("Enemy") { tag = "Enemy" }.AddComponent<Collider> ());
		Assert.True (Level.Flag (character, "Kacis"));
		Assert.True (mover.enabled);
		Level.Frames (30);
		// At speed 1 and 0.1 s per frame, each frame moves 0.1. The first 20 frames reach x = 2,
		// the other 10 move about 1 along z, and the range absorbs float drift.
		Assert.Equal (2, character.transform.position.x);
		Assert.InRange (character.transform.position.z, 0.5f, 1.5f);
		Level.Frames (30);
		// MoveTowards returns the target itself once it is within one step, so the final position
		// compares exactly.
		Assert.Equal (new Vector3 (2, 0, 2), character.transform.position);

		character.SendMessage ("OnTriggerEnter", new GameObject ("Fail") { tag = "Fail" }.AddComponent<Collider> ());
		// SoundManager plays only from its Update, so the sound starts with the next frame.
		Assert.False (sound.failses.isPlaying);
		Level.Frames ();
		Assert.True (sound.failses.isPlaying);
	}
}

public class MenuTests
{
	/// <summary>
	/// Each row gives the buttons, sent in order, then the names of the active panels in field
	/// order and the expected Primary and Killer flags. The empty row checks the state right after
	/// Start.
	/// </summary>
	[Theory]
	[InlineData ("", "girisekran mermipartikle", false, false)]
	[InlineData ("silahupdate", "silahekran", false, false)]
	[InlineData ("levelselect", "levelekran", false, false)]
	[InlineData ("SkinButton", "skinekran butonlar", false, false)]
	[InlineData ("SkinButton UpgradeButon", "updateekran skinekran butonlar", false, false)]
	[InlineData ("killerbutton", "girisekran mermipartikle", false, true)]
	[InlineData ("primarybutton", "girisekran mermipartikle", true, false)]
	[InlineData ("levelselect primarybutton backbutton", "girisekran mermipartikle", false, false)]
	public void EachButtonShowsThePanelsItLists (string buttons, string visible, bool primary, bool killer)
	{
		SceneManager.LoadScene ("menu");
		menukontrol menu = new GameObject ("Menu").AddComponent<menukontrol> ();
		// Every public declared field gets a new object named after it, so the expected panel
		// names are field names.
		GameObject[] panels = typeof (menukontrol).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
			.Select (field => { GameObject panel = new GameObject (field.Name); field.SetValue (menu, panel); return panel; }).ToArray ();
		menu.animatorobject.AddComponent<Animator> ();
		Level.Frames ();
		foreach (string button in buttons.Split (' ', System.StringSplitOptions.RemoveEmptyEntries))
			menu.gameObject.SendMessage (button);
		// The animator object is one of the fields, but it is left out because only its flags are
		// read.
		Assert.Equal (visible, string.Join (" ", panels.Where (p => p.activeSelf && p != menu.animatorobject).Select (p => p.name)));
		Assert.Equal (primary, Level.Flag (menu.animatorobject, "Primary"));
		Assert.Equal (killer, Level.Flag (menu.animatorobject, "Killer"));
	}
}

public class GroupTests
{
	[Fact]
	public void AMasumCollisionMakesTheThreeGuardsFireUntilTheMissionIsDone ()
	{
		SceneManager.LoadScene ("Level3");
		pusu ambush = new GameObject ("Pusu").AddComponent<pusu> ();
		GameObject[] guards = { ambush.adam1 = Level.Character ("1"), ambush.adam2 = Level.Character ("2"), ambush.adam3 = Level.Character ("3") };
		Level.Frames ();
		ambush.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = new GameObject ("Masum") { tag = "Masum" } });
		Assert.All (guards, guard => Assert.True (Level.Flag (guard, "Ates")));
		// gorevtamam is static, so it is set for one frame and then reset, letting later tests
		// begin from 0.
		pusu.gorevtamam = 1;
		Level.Frames ();
		pusu.gorevtamam = 0;
		Assert.All (guards, guard => Assert.False (Level.Flag (guard, "Ates")));
	}

	[Fact]
	public void TheBombKillsAndStopsAllSevenAtStart ()
	{
		SceneManager.LoadScene ("Level5");
		hepsinioldur bomb = new GameObject ("Bomba").AddComponent<hepsinioldur> ();
		GameObject[] group = { bomb.adam1 = Level.Character ("1"), bomb.adam2 = Level.Character ("2"), bomb.adam3 = Level.Character ("3"),
			bomb.adam4 = Level.Character ("4"), bomb.adam5 = Level.Character ("5"), bomb.adam6 = Level.Character ("6"), bomb.adam7 = Level.Character ("7") };
		Level.Frames ();
		Assert.All (group, adam => Assert.True (Level.Flag (adam, "Olum")));
		Assert.All (group, adam => Assert.False (adam.GetComponent<WaypointMover> ().enabled));
	}

	[Fact]
	public void AnEnabledCameraFollowsTheBulletOneUnitAheadOnXOnly ()
	{
		SceneManager.LoadScene ("Level3");
		GameObject bullet = new GameObject ("Bullet") { tag = "Bullet" };
		bullet.transform.position = new Vector3 (3, 7, 7);
		Camera camera = new GameObject ("Camera").AddComponent<Camera> ();
		camera.gameObject.AddComponent<shootfollow> ();
		camera.transform.position = new Vector3 (0, 5, -10);
		Level.Frames ();
		// The camera takes the bullet's x plus 1 and keeps its own y and z: 3 + 1 = 4.
		Assert.Equal (new Vector3 (4, 5, -10), camera.transform.position);
		camera.enabled = false;
		bullet.transform.position = new Vector3 (9, 0, 0);
		// Only the Camera component is turned off. The following script still receives Update,
		// since RunFrame checks each script's own enabled flag.
		Level.Frames ();
		Assert.Equal (4, camera.transform.position.x);
	}
}
