/*
 * Walks the object forward at speed units per second and destroys it after 25 seconds.
 */
using UnityEngine;

public class MenuPersonAI : MonoBehaviour {
	private bool isReached;
	public float speed;
	Animator anim;
	void Start () {
		isReached = false;
		Invoke ("PersonDisabler", 25);

	}
	
	void Update () {
		transform.Translate (Vector3.forward * Time.deltaTime * speed);
	}

	void PersonDisabler(){
		isReached = true;
			Destroy (gameObject);
	}
}
