/*
 * Drives the main menu by switching between the menu, settings and quit panels, mapping the Escape
 * key to a step back, and toggling music and sound. The musicStatus and SoundStatus settings are
 * saved as "ON" or "OFF" in PlayerPrefs, and an unset value counts as ON. GamePlay reads the same
 * musicStatus key to decide whether to silence its scene music. Start also undoes the frozen time
 * and muted volume that gameplay scenes can leave behind.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuUI : MonoBehaviour {

	public GameObject menuPnl; 
	public GameObject settingPnl; 
	 
	public GameObject quitPnl; 
	
	public GameObject soundbtn;
	public GameObject musicbtn;

	 
	public Sprite sound_on; 
	public Sprite sound_off; 
	
	public Sprite music_on;
	public Sprite music_off;
	
	public GameObject SoundController;
	public GameObject MusicController;

	public bool quitchk = false;
	
	// Use this for initialization
	void Start () {
		// Gameplay can return here with timeScale or volume at 0, so both are restored before the
		// menu is used.
		Time.timeScale = 1;
		AudioListener.volume = 1;

		// An unset musicStatus takes this first branch, so a fresh install starts with music on
		// and shows the on sprite.
		if(PlayerPrefs.GetString ("musicStatus") == "ON" || PlayerPrefs.GetString ("musicStatus")==string.Empty)
		{
			musicbtn.GetComponent<Image>().sprite = music_on;
			MusicController.GetComponent<AudioSource>().enabled = true;
		}
		else if(PlayerPrefs.GetString ("musicStatus") == "OFF" || PlayerPrefs.GetString ("musicStatus") == string.Empty) 
		{
			musicbtn.GetComponent<Image>().sprite = music_off;
			MusicController.GetComponent<AudioSource>().enabled = false;
		}
		
		
		
		// Sound works the same way: an unset SoundStatus means the sound source is enabled with
		// the on sprite.
		if(PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus")==string.Empty)
		{
			soundbtn.GetComponent<Image>().sprite = sound_on;
			SoundController.GetComponent<AudioSource>().enabled = true;
		}
		else if(PlayerPrefs.GetString ("SoundStatus") == "OFF" || PlayerPrefs.GetString ("SoundStatus")==string.Empty) 
		{
			soundbtn.GetComponent<Image>().sprite = sound_off;
			SoundController.GetComponent<AudioSource>().enabled = false;
		}



	}

	 	void Update () 
		{
		// Escape steps back one level: from the menu it opens the quit panel, from the quit panel
		// it returns to the menu, and from settings it closes them.
		if (Input.GetKeyDown (KeyCode.Escape)) {
						if (menuPnl.activeInHierarchy) {
								Exit ();
								ADManager.ShowBannerNative (7);
						}
						else if(quitPnl.activeInHierarchy)
						{
								cancel();
								ADManager.HideBannerNative();
						}
						else if(settingPnl.activeInHierarchy)
						{
							crossbtn();
						}
				}
		}
	public void play_menu()
	{
		// The play button leads to the Store scene, where a vehicle is chosen before level
		// selection.
		Application.LoadLevel ("Store");
	}
	public void ok()
	{
		Application.Quit ();
	}

	public void cancel()
	{
		quitchk = false;
		quitPnl.SetActive(false);
		menuPnl.SetActive(true);
		ADManager.HideBannerNative ();
		ADManager.ShowBannerStandard (2);
	}
	public void Exit(){
		menuPnl.SetActive(false);
		quitPnl.SetActive(true);
		// quitchk makes ADManager.BackPress run once per visit to the quit panel. cancel clears
		// the flag.
		if(!quitchk)
		{
			ADManager.BackPress();
			quitchk = true;
		}

	}
	
	public void Setting()
	{
		menuPnl.SetActive(false);
		settingPnl.SetActive(true);
		
	}
	public void crossbtn(){

		settingPnl.SetActive(false);
		menuPnl.SetActive(true);
		ADManager.ShowBannerStandard (2);
	}
	
	
	
	public void soundController()
	{
		
		
		
		// Empty counts as ON, so the first press on a fresh install writes OFF. After that, each
		// press flips between the two stored values and updates the sprite and the audio source
		// together.
		if(PlayerPrefs.GetString ("SoundStatus")=="ON"|| PlayerPrefs.GetString ("SoundStatus")==string.Empty)
		{
			PlayerPrefs.SetString("SoundStatus","OFF");
			soundbtn.GetComponent<Image>().sprite = sound_off;
			SoundController.GetComponent<AudioSource>().enabled = false;
		}
		else if(PlayerPrefs.GetString ("SoundStatus")=="OFF" || PlayerPrefs.GetString ("SoundStatus")==string.Empty)
		{
			PlayerPrefs.SetString("SoundStatus","ON");
			soundbtn.GetComponent<Image>().sprite = sound_on;
			SoundController.GetComponent<AudioSource>().enabled = true;
		}
		
		
		
		}
	
	
	public void musicController()
	{
		
		// Empty counts as ON here, as in Start, so the first press with no stored value turns music OFF.
		if (PlayerPrefs.GetString ("musicStatus")=="OFF") 
		{
			PlayerPrefs.SetString("musicStatus","ON");
			musicbtn.GetComponent<Image>().sprite = music_on;
			MusicController.GetComponent<AudioSource>().enabled = true;
			
		}
		else if(PlayerPrefs.GetString ("musicStatus")=="ON" || PlayerPrefs.GetString ("musicStatus")==string.Empty) 
		{
			PlayerPrefs.SetString("musicStatus","OFF");
			musicbtn.GetComponent<Image>().sprite = music_off;
			MusicController.GetComponent<AudioSource>().enabled = false;
			
		}
		
		
		
	} 
	public void share() {

		ADManager.ShareURL ();


	}

	public void more(){

		ADManager.MoreGameDortaRa();

	}

}
