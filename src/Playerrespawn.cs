using UnityEngine;

public class Playerrespawn : MonoBehaviour {
	public GameObject[] spawnPoints; //an array of them from heirarchy
	private float currentMinDistance;
	private float currentDistance;
	private GameObject curentSpawnPoint;
	public GameObject playerCar; //to pass the car obj
	private Quaternion rotation;
	private Vector3 respawnPosition;
	
	// Use this for initialization
	void Start () {
		// This reads the Inspector array before it is replaced, so that array must hold at least
		// one element.
		curentSpawnPoint = spawnPoints[0];
		// Tagged "Respawn" objects replace the Inspector array, so the closest-point search covers
		// every tagged checkpoint in the scene.
		spawnPoints = GameObject.FindGameObjectsWithTag ("Respawn");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
public	void Respawn() {
		print ("press");
		for(int i=0;i<spawnPoints.Length;i++){
			if(i==0){
			// The first point seeds the minimum distance.
			currentMinDistance = Vector3.Distance(spawnPoints[0].transform.position,playerCar.transform.position);
			curentSpawnPoint = spawnPoints[0];
			}
			else if(i>0){
			currentDistance=Vector3.Distance(spawnPoints[i].transform.position,playerCar.transform.position);
				// A strict less-than keeps the earlier point when distances tie.
				if(currentDistance<currentMinDistance){
				currentMinDistance = currentDistance;
				curentSpawnPoint = spawnPoints[i];
				}
			}
				
				// The car moves at the last index, after the full scan.
				if(i==spawnPoints.Length-1){
				respawnPosition = new Vector3(curentSpawnPoint.transform.position.x,curentSpawnPoint.transform.position.y+1f,curentSpawnPoint.transform.position.z);
				playerCar.transform.localPosition = curentSpawnPoint.transform.localPosition;
				playerCar.transform.localRotation = curentSpawnPoint.transform.localRotation; //using transform.position line was giving inconsistent results
				
				rotation = Quaternion.Euler(
						   curentSpawnPoint.transform.localRotation.x,
						    curentSpawnPoint.transform.localRotation.y,
						     curentSpawnPoint.transform.localRotation.z			
						);
				
				}
				
			
		}
		
	}
}
