/*
 * Runs a three-vehicle carousel over Character, where index 0 to 2 picks the visible entry. Next
 * and Previous wrap around, save SelectedCar as index plus 1, and show a buy button with a price
 * for vehicles not yet owned. The first vehicle is never offered for sale. buy takes the price
 * from the displayed text, deducts it from the saved cash and records ownership under the same car
 * keys the carousel checks.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StoreManager : MonoBehaviour {
	public List<GameObject> Character;
	public GameObject BuyBtn;
	public Text priceTxt;
	public Text currentCash;
	public GameObject priceTag;
	string T_price;
	int truckPrice;
	public Sprite buySprite;
	string truck2 = "truck2";
	string truck3 = "truck3";
	public GameObject btnNext;
	public GameObject notificationPanel;
	
	int value = 1;
	
	/// <summary>
	/// Position in Character, kept between 0 and 2 by Next and Previous. Character needs at least
	/// three entries.
	/// </summary>
	public int index;

	//======================

	void Awake() {
		// GamePlay can leave timeScale at 0. HideNotification's Invoke delay runs on scaled time,
		// so time is restarted first.
		Time.timeScale = 1;
	}

	void Start () {
		
		priceTxt.text = "0";
		index = 0;
		print ("level");
		ADManager.ShowBannerStandard (2);
	}
	
	void Update () {
	
		// Reread every frame, so a purchase's deduction shows on the next frame.
		currentCash.text = PlayerPrefs.GetInt ("cash").ToString ();
		if (Input.GetKeyDown (KeyCode.Escape)) {
				goBack();
		}
	}
	
	
	
	public void Next() {
	
		

		// Moving from 0 to 1 shows the second vehicle, saves SelectedCar 2 and offers it for 5000
		// unless car1 is 1.
		if (index == 0) 
		{

			Character [index].SetActive (false);
			index++;
			Character [index].SetActive (true);
			PlayerPrefs.SetInt("SelectedCar", 2);
			if(PlayerPrefs.GetInt("car1") != 1)
			{
				BuyBtn.SetActive(true);
				priceTxt.text = "5000";
			}
			else
			{
				BuyBtn.SetActive(false);
				priceTxt.text = "0";
			}
				
			

			}
		else if (index == 1) 
		{
			
			

			Character [index].SetActive (false);
			index++;
			Character [index].SetActive (true);
			PlayerPrefs.SetInt("SelectedCar", 3);
			if(PlayerPrefs.GetInt("car2") != 1)
			{
				BuyBtn.SetActive(true);
				priceTxt.text = "8000";
			}
			else
			{
				BuyBtn.SetActive(false);
				priceTxt.text = "0";
			}
			
			
			
		}








		else if (index == 2) 
		{
			Character [index].SetActive (false);
			// Wraps back to the first vehicle, which carries no price.
			index = 0;
			Character [index].SetActive (true);
			PlayerPrefs.SetInt("SelectedCar", 1);
			BuyBtn.SetActive(false);
			priceTxt.text = "0";
			
			
			
		}
		
		
	}
	
	
	public void Previous() {
	
		if (index == 0) {
			
			Character [index].SetActive (false);
			// Previous wraps from 0 to the third vehicle, priced at 8000 unless car2 is 1.
			index = 2;
			Character [index].SetActive (true);
			PlayerPrefs.SetInt("SelectedCar", 3);
			if(PlayerPrefs.GetInt("car2") != 1)
			{
				BuyBtn.SetActive(true);
				priceTxt.text = "8000";
			}
			else
			{
				BuyBtn.SetActive(false);
				priceTxt.text = "0";
			}


		




		}
		
		
		
		
		

		
		else if (index == 2) {
			

			Character [index].SetActive (false);
			index--;
			Character [index].SetActive (true);
			PlayerPrefs.SetInt("SelectedCar", 2);
			if(PlayerPrefs.GetInt("car1") != 1)
			{
				BuyBtn.SetActive(true);
				priceTxt.text = "5000";
			}
			else
			{
				BuyBtn.SetActive(false);
				priceTxt.text = "0";
			}
			
		}
		
		else if (index == 1) {
			

			Character [index].SetActive (false);
			index--;
			Character [index].SetActive (true);
			PlayerPrefs.SetInt("SelectedCar", 1);
			BuyBtn.SetActive(false);
			priceTxt.text = "0";
		}
		
	
		
	}
	
	public void buy()
	{
		// The price comes from priceTxt, so the text set by Next and Previous is the value
		// charged.
		truckPrice = int.Parse (priceTxt.text); 
		
		if (PlayerPrefs.GetInt ("cash") >= truckPrice) {
			
			// The key is built from index, so index 1 gives car1 and index 2 gives car2, the same
			// keys Next and Previous check. For example, 6000 cash buying index 1 at 5000 sets
			// car1 to 1 and leaves 1000.
			PlayerPrefs.SetInt("car"+index,1);
			priceTxt.text = "0";
			BuyBtn.SetActive(false);
			btnNext.SetActive(true);
			
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - truckPrice); 
			
			Debug.Log (PlayerPrefs.GetInt ("cash"));
		} else {
			
			notificationPanel.SetActive(true);
			// The not-enough-cash notice closes after 2 seconds of scaled time.
			Invoke("HideNotification",2);
		}

		Debug.Log (PlayerPrefs.GetInt ("car"+index));

	}

	public void goNext()
	{
		if(!BuyBtn.activeSelf)
		{
			Application.LoadLevel("LevelSelection");
		}

		// LoadLevel does not return from this method, so SelectedTruck is saved as index (0 to 2)
		// in both cases. SelectedCar holds index plus 1.
		PlayerPrefs.SetInt ("SelectedTruck", index);

		Application.LoadLevel("LevelSelection");

	}
	public void goBack()
	{
		ADManager.ShowBannerStandard (2);
		Application.LoadLevel("Menu");
	}

	public void HideNotification()
	{
		notificationPanel.SetActive (false);
	}

}
