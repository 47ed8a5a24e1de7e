/*
 * Drives the "Ates" bool on three Animators: a collision with an object tagged "Masum" sets it
 * true, and any frame where the shared static gorevtamam equals 1 sets it false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class pusu : MonoBehaviour {

	public GameObject adam1,adam2,adam3;
	Animator anim1,anim2,anim3;
	public static int gorevtamam;


	void Start () {
		anim1 = adam1.GetComponent <Animator> ();
		anim2 = adam2.GetComponent <Animator> ();
		anim3 = adam3.GetComponent <Animator> ();

	
	}


	void Update () {
		// While gorevtamam stays 1, this undoes any collision's setting within one frame.
		if (gorevtamam == 1) {
			anim1.SetBool ("Ates", false);
			anim2.SetBool ("Ates", false);
			anim3.SetBool ("Ates", false);
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Masum") {
			anim1.SetBool ("Ates", true);
			anim2.SetBool ("Ates", true);
			anim3.SetBool ("Ates", true);
		}
	}
}
