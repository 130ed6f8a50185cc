/*
 * Exposes DisAbleMySelf, which deactivates the GameObject this component sits on.
 */
using UnityEngine;

public class Blood : MonoBehaviour {
	void Start () {
	}

	void Update () {
	
	}

	public void DisAbleMySelf(){
		gameObject.SetActive (false);
	}
}
