// Replacement for the first-person gun kit (outside code, not in any registry), written from its callers
// in src/: the player's guns, view and jump, the bullet, and the hit handler that hit scripts extend.
using UnityEngine;

/// <summary>A gun: its damage, hit force and the interval between shots, set by the scene.</summary>
public class Gun : MonoBehaviour {
	public bool Zooming;
	public int Damage = 25;
	public float HitForce = 10;
	public float FireInterval = 0.15f;
	internal float lastShot = float.NegativeInfinity;
}

/// <summary>The bullet that a hit handler receives: it points along the shot.</summary>
public class AS_Bullet : MonoBehaviour {
	public int Damage;
	public float HitForce;
}

/// <summary>Takes the hits of the object it is on: pushes its Rigidbody, and plays its hit clip.</summary>
public class AS_BulletHiter : MonoBehaviour {
	public AudioClip HitSound;
	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet) {
		Rigidbody body = GetComponent<Rigidbody>();
		if (body) body.AddForce(bullet.transform.forward * bullet.HitForce, ForceMode.Acceleration);
	}
	public void AddAudio(Vector3 point) {
		if (HitSound) AudioSource.PlayClipAtPoint(HitSound, point);
	}
}

/// <summary>The player's guns, one shown; shots go from the main camera through the centre of the view.</summary>
public class GunHanddle : MonoBehaviour {
	public GameObject[] Guns;
	int Shown() {
		for (int i = 0; i < Guns.Length; i++) if (Guns[i].activeInHierarchy) return i;
		return -1;
	}
	public void Shoot() {
		int shown = Shown();
		if (shown < 0) return;
		Gun gun = Guns[shown].GetComponent<Gun>();
		if (Time.time - gun.lastShot < gun.FireInterval) return;
		gun.lastShot = Time.time;
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		RaycastHit hit;
		if (!Physics.Raycast(ray, out hit)) return;
		for (Transform t = hit.transform; t != null; t = t.parent) {
			AS_BulletHiter hiter = t.GetComponent<AS_BulletHiter>();
			if (!hiter) continue;
			AS_Bullet bullet = new GameObject("Bullet").AddComponent<AS_Bullet>();
			bullet.transform.position = ray.origin;
			bullet.transform.rotation = Quaternion.LookRotation(ray.direction, Vector3.up);
			bullet.Damage = gun.Damage;
			bullet.HitForce = gun.HitForce;
			hiter.OnHit(hit, bullet);
			Destroy(bullet.gameObject);
			return;
		}
	}
	public void SwitchGun() {
		int shown = Shown();
		if (shown >= 0) Guns[shown].SetActive(false);
		Guns[(shown + 1) % Guns.Length].SetActive(true);
	}
}

/// <summary>The player's view and jump: x turns the body, y tilts the camera; a jump lifts a grounded player, who falls back.</summary>
public class FPSController : MonoBehaviour {
	public GameObject FPSCamera;
	public float JumpSpeed = 5;
	float rise;
	bool airborne;
	public void Aim(Vector2 delta) {
		transform.rotation = Quaternion.AngleAxis(delta.x, Vector3.up) * transform.rotation;
		FPSCamera.transform.localRotation = FPSCamera.transform.localRotation * Quaternion.AngleAxis(-delta.y, Vector3.right);
	}
	public void Jump(bool pressed) {
		if (pressed && !airborne) { airborne = true; rise = JumpSpeed; }
	}
	float ground;
	void Update() {
		if (!airborne) { ground = transform.position.y; return; }
		rise -= 9.81f * Time.deltaTime;
		Vector3 p = transform.position + new Vector3(0, rise * Time.deltaTime, 0);
		if (p.y <= ground) { p.y = ground; airborne = false; }
		transform.position = p;
	}
}

/// <summary>While enabled, a drag with the left mouse button turns the view.</summary>
public class FPSInputController : MonoBehaviour {
	public float Sensitivity = 0.1f;
	Vector3 last;
	void Update() {
		if (Input.GetMouseButtonDown(0)) last = Input.mousePosition;
		if (!Input.GetMouseButton(0)) return;
		Vector3 d = Input.mousePosition - last;
		last = Input.mousePosition;
		if (d.sqrMagnitude > 0) GetComponent<FPSController>().Aim(new Vector2(d.x, d.y) * Sensitivity);
	}
}
