/*
 * Moves a line down 0.1 units per physics step and destroys it below y = -8.
 */
using UnityEngine;

[System.Serializable]
public class pushlines : MonoBehaviour {
	
	public void Update(){
	
		if(transform.position.y < -8)
		{
			Destroy(this.gameObject);
		}
	}
	
	public void FixedUpdate ()
	{
		transform.Translate(Vector3.down.normalized * 0.1f);
	}
}
