using UnityEngine;

/// <summary>
/// Level buttons. Level 1 is always open, and level N above 1 once "levelNStatus" is "unlock".
/// </summary>
public class lvlSelection : MonoBehaviour {

	public string selectedLevel;
	public GameObject loadingPnl;

	void Start () {
		// GamePlay.next loads this scene frozen, and loading's delays run on scaled time.
		Time.timeScale = 1;
	}

	/// <summary>
	/// An open level is chosen and the loading panel shown, which loads it. A locked level does nothing.
	/// </summary>
	public void level(int n)
	{
		if(n == 1 || PlayerPrefs.GetString("level" + n + "Status") == "unlock")
		{
			selectedLevel = "Level" + n;
			loadingPnl.SetActive(true);
		}
	}
}
