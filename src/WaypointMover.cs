using UnityEngine;

/// <summary>
/// While enabled, walks towards the waypoints one after another and stays at the last one.
/// </summary>
public class WaypointMover : MonoBehaviour {

	public Transform[] waypoints = new Transform[0];
	public float speed;
	private int current;

	void Update () {
		if (current < waypoints.Length) {
			transform.position = Vector3.MoveTowards (transform.position, waypoints [current].position, speed * Time.deltaTime);
			if (Vector3.Distance (transform.position, waypoints [current].position) == 0)
				current++;
		}
	}
}
