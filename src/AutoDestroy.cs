/*
 * Destroys its own GameObject two seconds after the component starts.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {
	void Start () {
		Destroy (gameObject,2);
	}

	void Update () {
	
	}
}
