/*
 * Spawns a copy of the line prefab at (0, 8, 2) every half second.
 */
using UnityEngine;

[System.Serializable]
public class crte : MonoBehaviour {
	
	public GameObject line;
	
	public void Start () {
		InvokeRepeating ("Lines", 0f, 0.5f);
	}
	
	public void Lines ()
	{
	Instantiate(line, new Vector3(0,8,2), Quaternion.Euler(0,0,0));	
	}
}
