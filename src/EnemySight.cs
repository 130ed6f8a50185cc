/*
 * Each frame casts an unbounded ray from this object toward the player and logs the first collider
 * it hits. It reports the player as in front only when that collider is tagged Player and lies
 * less than 30 degrees from this object's forward direction.
 */
using UnityEngine;

public class EnemySight : MonoBehaviour {
    public GameObject player;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        RaycastHit hit;
        Vector3 toPlayer = player.transform.position - transform.position;

        float angle = Vector3.Angle(transform.forward, toPlayer);
        if (Physics.Raycast(transform.position, toPlayer, out hit))
        {
            print(hit.collider.name);
            Debug.DrawLine(transform.position, hit.point);
            if (hit.transform.tag == "Player" && angle < 30)
            {
                print("its in front");
            }
        }
    }
}
