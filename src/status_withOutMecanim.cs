/*
 * Holds an enemy's hit points and applies damage from bullet hits. A normal hit enables the root's
 * ZombieAIWithoutMecanimController and plays a random hit animation while hp stays positive.
 * Either kind of hit that brings hp to zero or below calls the matching death method. A headshot
 * kill also adds 10 to ScoreScript.myScore and shows the headshot label.
 */
using UnityEngine;
using UnityEngine.UI;

public class status_withOutMecanim : MonoBehaviour {

	public int hp = 100;
	public GameObject[] deadbody;
	
	public AudioClip[] hitsound;
	public enum Navmeshh { Attach, Detach  }
	public Navmeshh type;
	NavMeshAgent agent;
	Vector3 velositydamage;
	GameObject levelHandlerObj;
	Text headShotLabel;
	public string[] deathAnimationName ;
	public string []getHitAnimationName;
	SoundHandler soundObj;
	ScoreScript scoreObj;
	Animation anim;
	// Use this for initialization
	void Start () {
	levelHandlerObj = GameObject.Find("LevelHandler");
	headShotLabel = levelHandlerObj.GetComponent<LevelHandler>().HeadShotLabel;
	soundObj = levelHandlerObj.GetComponent<SoundHandler>();
	scoreObj = levelHandlerObj.GetComponent<ScoreScript>();
	anim = transform.root.gameObject.GetComponent<Animation>();
	agent = transform.root.gameObject.GetComponent<NavMeshAgent>();
		
	}
	
	public void ApplyDamage(int damage,Vector3 velosity,int deadIndex) 
	{
		// The AI is enabled before the hp check, so hitting a body that is already dead enables it
		// again.
		transform.root.gameObject.GetComponent<ZombieAIWithoutMecanimController>().enabled = true;
		if (hp <= 0)
		{
			return;
		}
		// Example: at 100 hp, hits of 40 leave 60 and then 20, each playing a hit animation. The
		// third hit leaves -20 and calls Dead. Later hits return early.
		hp -= damage;


		velositydamage = velosity;
		///Play Animation adcording to health and Random too
			if(hp > 0){
				anim.Play(getHitAnimationName[Random.Range(0,getHitAnimationName.Length)]);
			}
			
			
    
		if (hp <= 0)
		{
			Dead(deadIndex);
		}
	}
	
		public void ApplyDamageWithHeadShot(int damage,Vector3 velosity,int deadIndex) 
	{
		// Unlike ApplyDamage, this plays no hit animation and does not enable the AI component.
		if (hp <= 0)
		{
			return;
		}
		hp -= damage;


		velositydamage = velosity;
			
			
			
    
		if (hp <= 0)
		{
			DeadWithHeadShot(deadIndex);
		}
	}
	
	

	
	public void Dead(int index)
	{
		anim.CrossFade(deathAnimationName[Random.Range(0,deathAnimationName.Length)]);
		// Removing the Enemy tag takes the body out of the FindGameObjectsWithTag counts used by
		// ScoreScript and the spawners, and stops the AI's Update branches. The object itself is
		// destroyed four seconds later.
		transform.root.gameObject.tag = "Untagged";
		if(type == Navmeshh.Attach)
			{
				agent.speed = 0;
				agent.Stop(true);
			}
		  Destroy(transform.root.gameObject,4);
	   
    }
    public void DeadWithHeadShot(int index)
	{
		print("Head");
	
		headShotLabel.gameObject.SetActive(true);
		headShotLabel.text = "+10 Headshot";
		scoreObj.myScore+=10;
		anim.CrossFade(deathAnimationName[Random.Range(0,deathAnimationName.Length)]);
		transform.root.gameObject.tag = "Untagged";
		if(type == Navmeshh.Attach)
			{
				agent.speed = 0;
				agent.Stop(true);
			}
		  Destroy(transform.root.gameObject,4);
	   
    }
	
	public void MedicalKitGenerator(){
	
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag("Enemy");
		if(allEnemies.Length >0){
			// The int range runs from 2 to the enemy count plus 6, so 5 is always possible. The
			// chance is 1 in (count + 5). Example: with 1 enemy, 2 to 7 gives 1 in 6; with 3
			// enemies, 2 to 9 gives 1 in 8.
			int genValue = Random.Range(2,allEnemies.Length+7);
			if(genValue == 5){
					Instantiate(Resources.Load("med_kit"),transform.position,Quaternion.identity);
				}
		}
	}
}
