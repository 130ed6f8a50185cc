using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Raycasts from the screen centre each frame and tints the crosshair red while it points at an
/// object whose root is tagged Enemy.
/// </summary>
public class ColliderDetection : MonoBehaviour {

    public Image whiteCrossHair;
    /// <summary>
    /// ////This Class is to Check either Player is hitting the Enemeny or Surrounding environment
    /// by ray cast and then alter the crosshair color with red when hits enemy
    /// </summary>

    GameObject lvlHandler, playerr;
	// Use this for initialization
	void Start () {
       
        lvlHandler = GameObject.Find("LevelHandler");
        // Requires a LevelHandler object in the scene; Start throws if it is missing.
        playerr = lvlHandler.GetComponent<LevelHandler>().Player;
	}
    void OnEnable()
    {
        whiteCrossHair.gameObject.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {

        // Viewport (0.5, 0.5) is the screen centre, so the ray follows the crosshair.
        Ray ray2 = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
        RaycastHit hit2;
        
        // Only hits within 20 units count; anything farther leaves the crosshair white.
        if (Physics.Raycast(ray2, out hit2, 20))
        {
            // Checks the root tag so a hit on any child collider, such as the head, still counts
            // as an enemy.
            if (hit2.transform.root.tag == "Enemy")
            {
                whiteCrossHair.color = Color.red;

               
			}else
            {
                whiteCrossHair.color = Color.white;
               
            }

        }else{
			whiteCrossHair.color = Color.white;
		}
	}


   
}
