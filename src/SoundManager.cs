using UnityEngine;

/// <summary>
/// Plays the fail sound once each time a script sets durum to 2.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static int durum;
	public AudioSource failses;

	void Update () {
		if (durum == 2) {
			failses.Play ();
			durum = 0;
		}
	}
}
