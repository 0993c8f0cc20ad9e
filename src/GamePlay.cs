/*
 * Runs one level scene by freezing time until the objective is dismissed, then counting a timer
 * down. The level fails when the timer runs out, when this object falls below a height set per
 * scene, or, after a short death animation, when it hits a "Fail" object. Reaching a "Finish"
 * trigger completes the level. Fail, pause and complete all swap panels, set Time.timeScale to 0
 * and switch off the scene music when the saved music setting is on. Completing the level also
 * saves the next level's unlock and adds the cash reward in PlayerPrefs. The static lvlFail and
 * lvlComplete flags are reset in Start so that each fires only once per load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements; 

public class GamePlay : MonoBehaviour {
	public GameObject gamePnl;
	public GameObject failPnl;
	public GameObject completePnl;
	public GameObject pausePnl;
	public GameObject objectivePnl;
	public GameObject byecycle;
	
	public GameObject canvasMusic;
	
	
	public AnimationClip death;
	public AnimationClip ride;
	public AnimationClip left1;
	public AnimationClip right1;
	public AnimationClip break1;
	
	
	
	bool colide;
	public bool ridebool;
	
	public Text time;
	/// <summary>
	/// Seconds left, set in the Inspector. Update subtracts each frame's delta and fails the level
	/// once the value drops below zero.
	/// </summary>
	public float counter;
	
	
	public bool lvlcomp;
	
	public bool compchk = false;
	public bool failchk = false;
	public bool pauschk = false;

	public int totalCash = 0;
    public Text cashtext;

	/// <summary>
	/// Static, so these keep their values across scene loads. Start clears both each time a level
	/// scene loads.
	/// </summary>
	public static bool lvlComplete = false;
	public static bool lvlFail = false;



	void Start () {
		print ("gameplay");
		ADManager.HideBannerNative ();
		byecycle.GetComponent<Animation>().Stop("ride");
		byecycle.GetComponent<Animation>().Stop("break");
		byecycle.GetComponent<Animation>().Stop("death");
		byecycle.GetComponent<Animation>().Stop("left");
		byecycle.GetComponent<Animation>().Stop("right");
		// Both flags still hold the previous level's values here, so they are cleared before the
		// fall check and the reward guard read them.
		lvlFail = false;
		lvlComplete = false;

		// The level begins frozen behind the objective panel. OK sets the scale back to 1.
		Time.timeScale = 0;
		AudioListener.volume = 1;

		ADManager.HideBannerStandard();

	}

	public void activateCar(){
	}

	void Update () {
		// Time.deltaTime is 0 while timeScale is 0, so the countdown holds still on the objective,
		// pause, fail and complete screens.
		counter -= Time.deltaTime;

		time.text = counter.ToString ("f2");
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			if(gamePnl.activeInHierarchy)
			{
				Pause ();
			}			
			else if(pausePnl.activeInHierarchy)
			{
				Resume ();
			}			
		}
		// failchk, set by Failed, keeps the run-out countdown from failing again on each frame.
		if (counter < 0 && !failchk) {
			Failed ();
		}
		// The failure height depends on the scene: 2820 for Level8, 2880 for Level9 and Level10,
		// and 1677 for any other scene. lvlFail is set before Failed is called, so a fall fails
		// the level only once per load.
		if (Application.loadedLevelName.Equals("Level8")) {
						if (this.gameObject.transform.position.y < 2820f  && !lvlFail) {
							lvlFail = true;		
								Failed ();
						}
				} else if (Application.loadedLevelName.Equals("Level9") || Application.loadedLevelName.Equals("Level10")) {
						if (this.gameObject.transform.position.y < 2880f  && !lvlFail) {
							lvlFail = true;		
								Failed ();
						}
				} else {
						if (gameObject.transform.position.y < 1677f && !lvlFail) {
							lvlFail = true;		
								Failed ();
						}
				}
	}

		
		
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Finish")
		{
			complete1 ();			
		}
		
	}
	
	
	void OnCollisionEnter(Collision other)
	{
		
		
		if (other.gameObject.tag == "Fail") {
			AnimationOnFail();

			// Failed runs 0.7 seconds of scaled time after the death clip starts, so the fail
			// panel appears after the animation has begun.
			Invoke("Failed", 0.7f);


		}
		
		
		
	}
	
	
	public void Failed()
	{
		ADManager.ShowBannerNative (4);
		failPnl.SetActive(true);
		gamePnl.SetActive(false);
		ADManager.Failed ();
		// An unset musicStatus counts as ON, matching MenuUI. The scene music source is switched
		// off only in that case.
		if (PlayerPrefs.GetString ("musicStatus") == "ON" || PlayerPrefs.GetString ("musicStatus") == string.Empty) {
						canvasMusic.GetComponent<AudioSource> ().enabled = false;
				}

		Time.timeScale = 0;

		if(!failchk)
		{
			failchk = true;
		}

	}


	public void Restart()
	{
		// Reloads the current scene. Its Start sets timeScale back to 0 and resets the static
		// flags, so the objective panel shows again.
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
	}

	public void menu()
	{
		ADManager.ShowBannerStandard (2);
		ADManager.HideBannerNative();
		// timeScale is left unchanged here, because MenuUI.Start sets it to 1 when the menu scene
		// loads.
		Application.LoadLevel("Menu");

	}
	public void Pause()
	{
		ADManager.ShowBannerNative (4);
		gamePnl.SetActive(false);
		pausePnl.SetActive(true);

		Time.timeScale = 0;
		if (PlayerPrefs.GetString ("musicStatus") == "ON" || PlayerPrefs.GetString ("musicStatus") == string.Empty) {
						canvasMusic.GetComponent<AudioSource> ().enabled = false;
				}

		// pauschk makes ADManager.Paused run only once per pause. Resume clears the flag.
		if(!pauschk)
		{
			ADManager.Paused();
			pauschk = true;
		}
	}

	public void Resume()
	{
		ADManager.HideBannerNative ();
		pauschk = false;
		Time.timeScale = 1;
		pausePnl.SetActive(false);
		gamePnl.SetActive(true);

		// Restores full volume in case soundOff had muted everything through AudioListener.volume.
		AudioListener.volume = 1;
			if (PlayerPrefs.GetString ("musicStatus") == "ON" || PlayerPrefs.GetString ("musicStatus") == string.Empty) {
						canvasMusic.GetComponent<AudioSource> ().enabled = true;
				}

		ADManager.HideBannerStandard();
	}

	

	public void next()
	{
		ADManager.HideBannerNative ();
		Application.LoadLevel("LevelSelection");
	}
	
	
	public void complete1()
	{
		ADManager.Cleared ();
		ADManager.ShowBannerNative (4);
		completePnl.SetActive(true);
		gamePnl.SetActive(false);
		cashtext.text = totalCash.ToString ();

		Time.timeScale = 0;
		
		// Completing LevelN saves level(N+1)Status as "unlock". Level10 and any other scene match
		// no case and unlock nothing.
		switch(Application.loadedLevelName)
		{
		case "Level1":
			PlayerPrefs.SetString("level2Status","unlock");
			break;
		case "Level2":
			PlayerPrefs.SetString("level3Status","unlock");
			break;
		case "Level3":
			PlayerPrefs.SetString("level4Status","unlock");
			break;
		case "Level4":
			PlayerPrefs.SetString("level5Status","unlock");
			break;
		case "Level5":
			PlayerPrefs.SetString("level6Status","unlock");
			break;
		case "Level6":
			PlayerPrefs.SetString("level7Status","unlock");
			break;
		case "Level7":
			PlayerPrefs.SetString("level8Status","unlock");
			break;
		case "Level8":
			PlayerPrefs.SetString("level9Status","unlock");
			break;
		case "Level9":
			PlayerPrefs.SetString("level10Status","unlock");
			break;
		}

		/* Reward Calculation */
		if(!lvlComplete)
		{
			lvlComplete = true;
			LevelReward ();
		}
		/* Reward Calculation */

		if (PlayerPrefs.GetString ("musicStatus") == "ON" || PlayerPrefs.GetString ("musicStatus") == string.Empty) {
						canvasMusic.GetComponent<AudioSource> ().enabled = false;
				}
				// compchk limits this banner and Cleared call to the first completion handled by
				// this instance.
				if (!compchk) {
			compchk = true;

			ADManager.ShowBannerNative (4);
			ADManager.Cleared ();
				}
	}


	/// <summary>
	/// Adds this run's totalCash to the saved cash for scenes Level1 to Level10; any other scene
	/// adds nothing. A missing cash key reads as 0. For example, a stored 1200 plus a totalCash of
	/// 300 saves 1500.
	/// </summary>
	public void LevelReward()
	{
		int totalAmmount1;
		totalAmmount1 = PlayerPrefs.GetInt ("cash");
		if(Application.loadedLevelName == "Level1")
		{
			PlayerPrefs.SetInt("cash", totalAmmount1 + totalCash);
		}
		else if(Application.loadedLevelName == "Level2")
		{
			PlayerPrefs.SetInt("cash", totalAmmount1 + totalCash);
		}
		else if(Application.loadedLevelName == "Level3")
		{
			PlayerPrefs.SetInt("cash", totalAmmount1 + totalCash);
		}
		
		else if(Application.loadedLevelName == "Level4")
		{
			PlayerPrefs.SetInt("cash", totalAmmount1 + totalCash);
		}
		else if(Application.loadedLevelName == "Level5")
		{
			PlayerPrefs.SetInt("cash", totalAmmount1 + totalCash);
		}
		else if(Application.loadedLevelName == "Level6")
		{
			PlayerPrefs.SetInt("cash", totalAmmount1 + totalCash);
		}
		else if(Application.loadedLevelName == "Level7")
		{
			PlayerPrefs.SetInt("cash", totalAmmount1 + totalCash);
		}
		else if(Application.loadedLevelName == "Level8")
		{
			PlayerPrefs.SetInt("cash", totalAmmount1 + totalCash);
		}
		
		else if(Application.loadedLevelName == "Level9")
		{
			PlayerPrefs.SetInt("cash", totalAmmount1 + totalCash);
		}
		else if(Application.loadedLevelName == "Level10")
		{
			PlayerPrefs.SetInt("cash", totalAmmount1 + totalCash);
		}
		
	}
	public void timescale()
	{
		Time.timeScale=0;
	}

	public void soundOff()
	{
		AudioListener.volume = 0;
	}

	public void OK()
	{
		// Dismissing the objective panel is what starts play, since Start left timeScale at 0.
		objectivePnl.SetActive (false);
		gamePnl.SetActive (true);
		Time.timeScale = 1;
	}


	public void AnimationOnFail(){
		print ("colide");
		byecycle.GetComponent<Animation>().Stop("ride");
		byecycle.GetComponent<Animation>().Play("death");
	}

	public void Race(){
		// ridebool is set only by Race and Break. The turn methods use it to decide whether ride
		// is played again after the turn clip.
		ridebool = true;
		byecycle.GetComponent<Animation>().Play("ride");

	}
	public void Break(){
		ridebool = false;
		byecycle.GetComponent<Animation>().Play("break");
		byecycle.GetComponent<Animation>().Stop("ride");

	}

	public void LeftTurn(){
		if (!ridebool) {
			byecycle.GetComponent<Animation>().Play("left");
		}
		else if (ridebool){
			byecycle.GetComponent<Animation>().Play("left");
			byecycle.GetComponent<Animation>().Play("ride");
		}

		
	}

	public void RightTurn(){
		if (!ridebool) {
			byecycle.GetComponent<Animation>().Play("right");
		}
		else if (ridebool){
			byecycle.GetComponent<Animation>().Play("right");
			byecycle.GetComponent<Animation>().Play("ride");}
	}
	
}
