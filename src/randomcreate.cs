/*
 * Spawns a car every 3 seconds, after a 2-second delay, at y 8 and a random x from -2 to 2.
 */
using UnityEngine;

[System.Serializable]
public class randomcreate : MonoBehaviour {
	
	public GameObject car;
	
	public void Start () {
		InvokeRepeating ("Cars", 2f, 3f);
	}
	
	public void Cars ()
	{
	Instantiate(car, new Vector3(Random.Range(-2.0f, 2.0f),8,0), Quaternion.Euler(0,0,0));	
	}
}
