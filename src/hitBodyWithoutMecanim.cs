/*
 * Handles a bullet hit on this body. If the object has status_withOutMecanim, a collider tagged
 * Head gets headshot damage and anything else gets normal damage. Both push along the bullet's
 * forward direction scaled by HitForce and pass 0 or 1 as deadIndex. Hit audio and the base
 * handling follow either way.
 */
using UnityEngine;

public class hitBodyWithoutMecanim : AS_BulletHiter 
{
	public override void OnHit (RaycastHit hit, AS_Bullet bullet) 
	{	
		if(gameObject.GetComponent<status_withOutMecanim>())
		{
			if(hit.collider.tag == "Head")
			{
				///Head Shot gives bonus score on kill
				gameObject.GetComponent<status_withOutMecanim>().ApplyDamageWithHeadShot(bullet.Damage,bullet.transform.forward*bullet.HitForce,Random.Range(0,2));
			}else{
				gameObject.GetComponent<status_withOutMecanim>().ApplyDamage(bullet.Damage,bullet.transform.forward*bullet.HitForce,Random.Range(0,2));
			}
		}
		AddAudio(hit.point);
		 base.OnHit(hit, bullet);
	}
}
