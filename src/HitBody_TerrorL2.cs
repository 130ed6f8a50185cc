/*
 * On a bullet hit, plays audio at the impact point, then runs the base hit handling.
 */
using UnityEngine;

public class HitBody_TerrorL2 : AS_BulletHiter {
    public override void OnHit( RaycastHit hit, AS_Bullet bullet){
		if(gameObject.GetComponent<Status_TerrorL2>()){
			print ("sds");
		}

        AddAudio( hit.point);
        base.OnHit( hit, bullet);
    }

}
