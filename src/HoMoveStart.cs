using UnityEngine;

public class HoMoveStart : MonoBehaviour {

	public GameObject car1,car2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Starts the hoMove on car1 or car2 when an object tagged opponent1 or opponent2 enters this
	/// trigger.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "opponent1")
		{	
			car1.GetComponent<hoMove>().enabled = true ;			 
		}

		else if(col.gameObject.tag == "opponent2")
		{	
			car2.GetComponent<hoMove>().enabled = true ;			
		}



	}

}
