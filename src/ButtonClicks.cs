/*
 * Forwards a UI click to the Player object's GunHanddle: the button named btnFire shoots and
 * btnSwitchGun switches guns.
 */
using UnityEngine;

public class ButtonClicks : MonoBehaviour {
	

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		if(name == "btnFire"){
			GameObject.Find("Player").GetComponent<GunHanddle>().Shoot();
		}else if(name == "btnSwitchGun"){
			GameObject.Find("Player").GetComponent<GunHanddle>().SwitchGun();
		}
	}
}
