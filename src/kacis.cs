using UnityEngine;

public class kacis : MonoBehaviour {
	private Animator anim;
	// Use this for initialization
	void Start () {
		// The character stands still until an "Enemy" trigger enters, then flees along its
		// waypoints.
		GetComponent<WaypointMover> ().enabled = false;
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Enemy")
		{
			anim.SetBool("Kacis", true);
			GetComponent<WaypointMover>().enabled = true;
		}
		if(other.gameObject.tag == "Fail")
		{
			SoundManager.durum = 2;
		}
	}

}
