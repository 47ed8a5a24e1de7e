/*
 * While its Camera is enabled, each frame moves this object along x to one unit past the object
 * tagged "Bullet".
 */
using UnityEngine;

public class shootfollow : MonoBehaviour {

	public GameObject bullet;
	Camera cam;

	void Start () {
		cam = GetComponent <Camera> ();
	}
	
	
	void Update () {
		if (cam.enabled == true) {
			
			bullet = GameObject.FindWithTag ("Bullet");
			transform.position = new Vector3 (bullet.transform.position.x+1, transform.position.y, transform.position.z);
		}
	}
}
