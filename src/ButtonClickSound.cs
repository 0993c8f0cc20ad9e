using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the button click through this object's AudioSource, honouring the saved sound setting.
/// </summary>
public class ButtonClickSound : MonoBehaviour {

	public AudioClip btnclickSound;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void BtnSound()
	{
		// A never-saved SoundStatus reads as empty, so sound counts as on.
		if(PlayerPrefs.GetString("SoundStatus")=="ON"||PlayerPrefs.GetString("SoundStatus")==string.Empty)
		{
			GetComponent<AudioSource>().PlayOneShot(btnclickSound);
		}
	}
}
