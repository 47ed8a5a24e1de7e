/*
 * Switches the main menu between screens by turning panel GameObjects on and off, with one public
 * handler per button, and drives the Primary and Killer flags on a shared Animator. Start and
 * backbutton put the menu into the same home state: intro screen and mermipartikle on, every other
 * panel off, both flags false. The other handlers replace the whole panel state, except
 * killerbutton, primarybutton and UpgradeButon, which change only some objects and leave the rest
 * as they were.
 */
using UnityEngine;

public class menukontrol : MonoBehaviour {


	public GameObject girisekran;
	public GameObject levelekran;
	public GameObject silahekran;
	public GameObject updateekran;
	public GameObject animatorobject;
	public GameObject mermipartikle;
	public GameObject skinekran;
	public GameObject sagpanel;
	public GameObject butonlar;

	private Animator anim;
	// Use this for initialization
	void Start () {
		anim = animatorobject.GetComponent<Animator> ();
		mermipartikle.SetActive (true);
		girisekran.SetActive (true);
		levelekran.SetActive (false);
		skinekran.SetActive (false);
		silahekran.SetActive (false);
		updateekran.SetActive (false);
		anim.SetBool ("Primary", false);
		anim.SetBool ("Killer", false);
		sagpanel.SetActive (false);
		butonlar.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void silahupdate()
	{
		mermipartikle.SetActive (false);
		girisekran.SetActive (false);
		levelekran.SetActive (false);
		silahekran.SetActive (true);
		updateekran.SetActive (false);
		skinekran.SetActive (false);
		sagpanel.SetActive (false);
		butonlar.SetActive (false);
	}

	public void backbutton()
	{
		mermipartikle.SetActive (true);
		girisekran.SetActive (true);
		levelekran.SetActive (false);
		silahekran.SetActive (false);
		updateekran.SetActive (false);
		anim.SetBool ("Primary", false);
		anim.SetBool ("Killer", false);
		skinekran.SetActive (false);
		sagpanel.SetActive (false);
		butonlar.SetActive (false);
	}

	public void levelselect()
	{
		mermipartikle.SetActive (false);
		
		girisekran.SetActive (false);
		levelekran.SetActive (true);
		silahekran.SetActive (false);
		updateekran.SetActive (false);
		skinekran.SetActive (false);
		sagpanel.SetActive (false);
		butonlar.SetActive (false);
	}

	/// <summary>
	/// Primary and Killer are always set as an opposite pair, so at most one is true; the screen
	/// panels stay as they were.
	/// </summary>
	public void killerbutton()
	{

		anim.SetBool ("Primary", false);
		anim.SetBool ("Killer", true);
		skinekran.SetActive (false);
		sagpanel.SetActive (false);
		butonlar.SetActive (false);
	}
	public void primarybutton()
	{
		anim.SetBool ("Primary", true);
		anim.SetBool ("Killer", false);
		skinekran.SetActive (false);
		sagpanel.SetActive (false);
		butonlar.SetActive (false);
	}

	public void SkinButton()
	{
		skinekran.SetActive (true);
		mermipartikle.SetActive (false);
		girisekran.SetActive (false);
		levelekran.SetActive (false);
		silahekran.SetActive (false);
		updateekran.SetActive (false);
		sagpanel.SetActive (false);
		// butonlar is shown only here and in UpgradeButon; every other handler hides it.
		butonlar.SetActive (true);

	}

	/// <summary>
	/// Touches only four objects, so the intro screen, mermipartikle, the skin screen and sagpanel
	/// keep whatever state the previous handler left.
	/// </summary>
	public void UpgradeButon()
	{
		updateekran.SetActive (true);
		silahekran.SetActive (false);
		butonlar.SetActive (true);
		levelekran.SetActive (false);
	}

}
