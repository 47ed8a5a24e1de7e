/*
 * Kills seven assigned characters as soon as the scene starts. Start takes each one's Animator,
 * sets its Olum flag (the same death flag health sets) and disables its WaypointMover so that it
 * stops moving.
 */
using UnityEngine;

public class hepsinioldur : MonoBehaviour {

	public GameObject adam1;
	public GameObject adam2;
	public GameObject adam3;
	public GameObject adam4;
	public GameObject adam5;
	public GameObject adam6;
	public GameObject adam7;

	private Animator anim1;
	private Animator anim2;
	private Animator anim3;
	private Animator anim4;
	private Animator anim5;
	private Animator anim6;
	private Animator anim7;

	public Camera bombacam;

	// Use this for initialization
	void Start ()
	{
		// Each of the seven fields must be assigned in the scene and carry an Animator and a
		// WaypointMover, or Start throws before the rest are handled.
		anim1 = adam1.GetComponent<Animator>();
		anim2 = adam2.GetComponent<Animator>();
		anim3 = adam3.GetComponent<Animator>();
		anim4 = adam4.GetComponent<Animator>();
		anim5 = adam5.GetComponent<Animator>();
		anim6 = adam6.GetComponent<Animator>();
		anim7 = adam7.GetComponent<Animator>();

		anim1.SetBool("Olum", true);
		anim2.SetBool("Olum", true);
		anim3.SetBool("Olum", true);
		anim4.SetBool("Olum", true);
		anim5.SetBool("Olum", true);
		anim6.SetBool("Olum", true);
		anim7.SetBool("Olum", true);

		adam1.GetComponent<WaypointMover>().enabled = false;
		adam2.GetComponent<WaypointMover>().enabled = false;
		adam3.GetComponent<WaypointMover>().enabled = false;
		adam4.GetComponent<WaypointMover>().enabled = false;
		adam5.GetComponent<WaypointMover>().enabled = false;
		adam6.GetComponent<WaypointMover>().enabled = false;
		adam7.GetComponent<WaypointMover>().enabled = false;

	}
	
	// Update is called once per frame
	void Update () {
	}
}
