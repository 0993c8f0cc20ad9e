using UnityEngine;

public class Respon : MonoBehaviour {

	public GameObject car;
	Vector3 positionP;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void respon()
	{
		// Shifts the car by 3 on x, 3 up and 4 on z from where it stands, leaving rotation
		// unchanged.
		positionP = new Vector3(car.transform.position.x + 3  , car.transform.position.y + 3, car.transform.position.z + 4  );
		car.transform.position = positionP;
	}

}
