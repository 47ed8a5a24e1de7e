/*
 * Handles a character being hit. ApplyDamage adds every hit to the shared OlumManager.olumCount.
 * On a lethal hit it plays the death animation, and when the count reaches the value set for the
 * current scene it slows time and turns on the death camera after a delay. Start caches the scene
 * name, this character's Animator and the menu Animator that a Fail collision drives; Awake fills
 * cam before that. Because olumCount is static, hits on every health instance add to the same
 * number, so each threshold counts hits across the scene rather than on one character.
 */
using UnityEngine;
using UnityEngine.UI;


public class health : MonoBehaviour {

	private Animator anim;
	private Animator menu;
	public Camera olumcamera;
	public int can = 10;
	public Slider sliderval;
	public GameObject animMenu;
	public GameObject cam;
	private int enemycount;
	/// <summary>
	/// Public, but Start overwrites it with the loaded scene name, so any value set in the
	/// inspector is replaced.
	/// </summary>
	public string bolumadi;
	/// <summary>
	/// Latch that lets a Fail collision be handled only once per instance.
	/// </summary>
	private bool ok;

	void Awake()
	{
		// This runs in Awake so the lookup is done before any Start. The lookup finds only active
		// objects, so a bullet camera that starts inactive must be assigned to cam in the scene;
		// the branches that call cam.SetActive need it.
		if(cam == null)
			cam = GameObject.FindWithTag("BulletCamera");
	}


	void Start () {
		bolumadi = Application.loadedLevelName;
		anim = GetComponent<Animator>();
		if(bolumadi != "killer")
		{
			// Outside the killer scene the death camera starts off and is switched on later by
			// OlumCamera; in killer it stays enabled from the start.
			olumcamera.enabled = false;
		}
		// Takes the first active object tagged MenuAnim, whose Animator receives the Fail flag in
		// OnCollisionEnter, so such an object must exist when Start runs.
		animMenu = GameObject.FindWithTag ("MenuAnim");
		menu = animMenu.GetComponent<Animator> ();
	}
	

	void Update () {

		if(cam == null && bolumadi != "killer")
		{
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "Bullet")
		{
		}
		if(other.gameObject.tag == "Fail" && !ok)
		{
			menu.SetBool("Fail", true);
			SoundManager.durum = 2;
			ok = true;

			// Removes the Fail object after the first contact, together with the ok latch.
			Destroy(other.gameObject);
		}
	}
	public void ApplyDamage(int damage)
	{
		OlumManager.olumCount = OlumManager.olumCount + 1;
		// In these scenes any hit, lethal or not, stops the waypoint movement.
		if(bolumadi == "Level0" || bolumadi  == "Level1"|| bolumadi  == "Level2"|| bolumadi  == "Level6" 
		   || bolumadi  == "Level17"|| bolumadi  == "Level19" || bolumadi == "killer")
		{
			GetComponent<WaypointMover> ().enabled = false;
		}

	// Only a damage of exactly 10 is lethal; any other value just raises the counter.
	if(damage == 10)
	{

		anim.SetBool("Olum", true);
		can = 0;
		// Each branch fires only when the counter equals its scene's value, so it runs at most
		// once; in Level4, for example, the third counted hit must also be the lethal one.
		if(OlumManager.olumCount == 1 && bolumadi  == "Level0")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;

			// Invoke uses scaled time, so at timeScale 0.3 this 0.3 s delay lasts about 1 s of
			// real time before OlumCamera enables olumcamera.
			Invoke("OlumCamera", 0.3f);
		}
			if (OlumManager.olumCount == 1 && bolumadi  == "Level1")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;

			Invoke("OlumCamera", 0.3f);
		}
		if(OlumManager.olumCount == 2 && bolumadi  == "Level2")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;
			cam.SetActive(true);
			Invoke("OlumCamera", 0.3f);
		}

			// Level3 has no count check, so every lethal hit there slows time and activates cam.
			if(bolumadi  == "Level3")
			{
				Time.timeScale = 0.3f;
				cam.SetActive(true);

				Invoke("OlumCamera", 0.3f);
			}

		if(OlumManager.olumCount == 3 && bolumadi  == "Level4")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;
			cam.SetActive(true);
			Invoke("OlumCamera", 0.3f);
		}
		if(OlumManager.olumCount == 1 && bolumadi  == "Level5")
		{
			sliderval.value = 50;
			GetComponent<WaypointMover> ().enabled = false;
			Time.timeScale = 0.3f;
			
			cam.SetActive(true);
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 3 && bolumadi  == "Level6")
		{
			sliderval.value= 50;
			GetComponent<WaypointMover>().enabled = false;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 2 && bolumadi  == "Level7")
		{
			sliderval.value = 50;
			GetComponent<WaypointMover>().enabled = false;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 4 && bolumadi  == "Level8")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 1 && bolumadi  == "Level9")
		{
			sliderval.value = 50;
			GetComponent<WaypointMover>().enabled = false;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}
		if(OlumManager.olumCount == 1 && bolumadi  == "Level10")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 1 && bolumadi  == "Level11")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 1 && bolumadi  == "Level12")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);

		}

		if(OlumManager.olumCount == 2 && bolumadi  == "Level13")
		{
			sliderval.value = 50;
			GetComponent<WaypointMover>().enabled = false;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 3 && bolumadi  == "Level14")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 1 && bolumadi  == "Level15")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 1 && bolumadi  == "Level16")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 8 && bolumadi == "Level17")
		{
			sliderval.value = 50;
			GetComponent<WaypointMover>().enabled = false;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 8 && bolumadi == "Level18")
		{
			sliderval.value = 50;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		if(OlumManager.olumCount == 8 && bolumadi == "Level19")
		{
			sliderval.value = 50;
			GetComponent<WaypointMover>().enabled = false;
			Time.timeScale = 0.3f;
			Invoke("OlumCamera", 0.3f);
		}

		// In killer the counter must reach 10, and only the slider and the mover change, with no
		// slow motion or delayed camera.
		if(OlumManager.olumCount == 10 && bolumadi == "killer")
		{
			sliderval.value = 50;
			GetComponent<WaypointMover>().enabled = false;
		}

	}

	}
	
	/// <summary>
	/// Called by name through Invoke, so renaming it breaks the delayed calls.
	/// </summary>
	void OlumCamera()
	{
		olumcamera.enabled = true;
	}
}
