// Does the editor's part: loads a level, builds its scene in code, then sends the hits, collisions,
// triggers and button clicks named on the command line, printing what the scripts did after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Real seconds per simulated frame. A wait:0.5 step therefore runs about ten frames, plus the
	/// step's own frame at the end of the loop.
	/// </summary>
	const float frame = 0.05f;

	static void Main (string[] args)
	{
		// The first argument names the level. Loading clears the scene list, so it must come
		// before any object is made, because each new GameObject registers itself there.
		SceneManager.LoadScene (args[0]);
		new GameObject ("OlumManager").AddComponent<OlumManager> ();
		AudioSource failses = new GameObject ("SoundManager").AddComponent<AudioSource> ();
		failses.gameObject.AddComponent<SoundManager> ().failses = failses;
		Animator failMenu = new GameObject ("FailMenu") { tag = "MenuAnim" }.AddComponent<Animator> ();
		Camera killCamera = new GameObject ("BulletCamera") { tag = "BulletCamera" }.AddComponent<Camera> ();
		killCamera.gameObject.AddComponent<shootfollow> ();
		GameObject bullet = new GameObject ("Bullet") { tag = "Bullet" };
		// The target walks to x = 1 and the fleeing character to x = 2 and then 4, at one unit per
		// scaled second.
		health target = Character ("Target", 1).AddComponent<health> ();
		target.olumcamera = killCamera;
		target.sliderval = new GameObject ("Slider").AddComponent<Slider> ();
		GameObject kacan = Character ("Kacan", 2, 4);
		kacan.AddComponent<kacis> ();
		pusu ambush = new GameObject ("Pusu").AddComponent<pusu> ();
		// Each public GameObject field of the ambush becomes a guard, and its Ates flag is printed
		// after every step.
		List<GameObject> guards = Fields (ambush);
		menukontrol menu = new GameObject ("Menu").AddComponent<menukontrol> ();
		List<GameObject> panels = Fields (menu);
		Animator menuAnim = menu.animatorobject.GetComponent<Animator> ();
		// The animator object is a field too, so it is taken out of the panel list and read only
		// for its Primary and Killer flags.
		panels.Remove (menu.animatorobject);
		List<GameObject> group = null;
		// One frame runs before any step, so every script has already had Awake and Start.
		SceneManager.RunFrame (frame);

		// Each step is a word with an optional argument after a colon. A word that matches none of
		// the cases below is sent to the menu as a method name, and it does nothing when no such
		// method exists.
		foreach (string step in args.Skip (1)) {
			string[] word = step.Split (':');
			if (word[0] == "hit")
				target.gameObject.SendMessage ("ApplyDamage", int.Parse (word[1]));
			else if (word[0] == "collide") {
				// A fresh object, tagged and named by the argument, goes to both the target and
				// the ambush, so one step reaches whichever of them reacts to that tag.
				Collision collision = new Collision { gameObject = new GameObject (word[1]) { tag = word[1] } };
				target.gameObject.SendMessage ("OnCollisionEnter", collision);
				ambush.gameObject.SendMessage ("OnCollisionEnter", collision);
			} else if (word[0] == "trigger")
				kacan.SendMessage ("OnTriggerEnter", new GameObject (word[1]) { tag = word[1] }.AddComponent<Collider> ());
			else if (word[0] == "wait")
				for (int i = 0; i < float.Parse (word[1]) / frame; i++)
					SceneManager.RunFrame (frame);
			else if (word[0] == "bullet")
				bullet.transform.position = new Vector3 (float.Parse (word[1]), 0, 0);
			else if (word[0] == "done")
				pusu.gorevtamam = 1;
			else if (word[0] == "bomb")
				group = Fields (new GameObject ("Bomba").AddComponent<hepsinioldur> ());
			else
				menu.gameObject.SendMessage (step);
			// One frame after each step lets Update and any due Invoke react before the state is
			// printed.
			SceneManager.RunFrame (frame);

			Console.WriteLine ($"{step,-12} olumCount={OlumManager.olumCount} timeScale={Time.timeScale} slider={target.sliderval.value}"
				+ $" can={target.can} Olum={Flag (target.gameObject, "Olum")} killcam={(killCamera.enabled ? "on" : "off")} camx={killCamera.transform.position.x:0.##}"
				+ $" Fail={failMenu.GetBool ("Fail")} failsound={failses.isPlaying} Kacis={Flag (kacan, "Kacis")} mover={kacan.GetComponent<WaypointMover> ().enabled}"
				+ $" x={kacan.transform.position.x:0.##} Ates={string.Join (",", guards.Select (g => Flag (g, "Ates")))}"
				+ (group == null ? "" : $" group Olum={string.Join (",", group.Select (g => Flag (g, "Olum")))}")
				+ $" panels={string.Join (",", panels.Where (p => p.activeSelf).Select (p => p.name))} Primary={menuAnim.GetBool ("Primary")} Killer={menuAnim.GetBool ("Killer")}");
		}
	}

	// A character: an Animator and a WaypointMover walking to waypoints at the given x.
	static GameObject Character (string name, params float[] waypointsX)
	{
		GameObject character = new GameObject (name);
		character.AddComponent<Animator> ();
		WaypointMover mover = character.AddComponent<WaypointMover> ();
		mover.speed = 1;
		// With no x given the array is empty and the mover never moves, as for the objects that
		// Fields makes.
		mover.waypoints = waypointsX.Select (x => new Transform { position = new Vector3 (x, 0, 0) }).ToArray ();
		return character;
	}

	// Fills each GameObject field of the script, as the editor does, and returns the objects.
	static List<GameObject> Fields (MonoBehaviour script)
	{
		List<GameObject> objects = new List<GameObject> ();
		foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (field.FieldType != typeof (GameObject))
				continue;
			// Each object is named after its field, so the panels column prints field names.
			objects.Add (Character (field.Name));
			field.SetValue (script, objects.Last ());
		}
		return objects;
	}

	static bool Flag (GameObject character, string name)
	{
		return character.GetComponent<Animator> ().GetBool (name);
	}
}
