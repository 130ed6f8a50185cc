using UnityEngine;
using UnityEngine.UI;
using System.Runtime;
using UnityEngine.SceneManagement;


/// <summary>
/// Level 20 has no setup, so it spawns nothing and leaves the player where it is.
/// </summary>
public class Level20Controller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
