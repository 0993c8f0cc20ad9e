using UnityEngine;

public class loading : MonoBehaviour {

	string levelLoad;
	public lvlSelection lvl;

	// Use this for initialization
	void Start () {
		// After 1 s the interstitial flag is raised, and after 2 s the chosen level loads. Both
		// delays use scaled time.
		levelLoad = lvl.GetComponent<lvlSelection>().selectedLevel;
		Invoke ("adScene", 1f);
		Invoke ("LoadLevel", 2f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void adScene()
	{
		ADManager.showInterstitial = true; 
	}

	void LoadLevel()
	{
		Application.LoadLevel (levelLoad);
		print ("level");
	}
}
