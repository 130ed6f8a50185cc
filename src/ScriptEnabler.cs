using UnityEngine;

/// <summary>
/// Enables one component per level: the entry at SelectedLevel minus 1 in classesName, so level 1
/// uses index 0.
/// </summary>
public class ScriptEnabler : MonoBehaviour {
 public string[] classesName;
	// Use this for initialization
	void Start () {
		int levelNumber = PlayerPrefs.GetInt("SelectedLevel",1);
		EnableDesiredScript(levelNumber);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void EnableDesiredScript(int levlNum){
	(GetComponent(classesName[levlNum-1]) as MonoBehaviour).enabled = true;
	}
}
