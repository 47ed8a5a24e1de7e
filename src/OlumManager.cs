using UnityEngine;

/// <summary>
/// Each level holds one OlumManager, so each level counts its own kills from 0.
/// </summary>
public class OlumManager : MonoBehaviour {

	public static int olumCount;

	void Awake () {
		olumCount = 0;
	}
}
