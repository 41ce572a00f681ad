/*
 * Steers the player car toward the pointer within x of -2 to 2, and ends the run on any collision.
 */
using UnityEngine;

[System.Serializable]
public class moving : MonoBehaviour {

	private Ray ray;
	private RaycastHit rayCastHit;
	public int i;
	
	public void Update () {
		// Clamping runs before the move, so a step past an edge is pulled back on the next frame.
		int leftEdge = -2;
		if(this.transform.position.x < leftEdge){
			Vector3 leftPosition = this.transform.position;
			leftPosition.x = leftEdge;
			this.transform.position = leftPosition;
		}
		
		int rightEdge = 2;
		if(this.transform.position.x > rightEdge){
			Vector3 rightPosition = this.transform.position;
			rightPosition.x = rightEdge;
			this.transform.position = rightPosition;
		}
				
		if(Input.GetMouseButton(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray, out rayCastHit))
			{
			// Speed is 2 units per scaled second, so it rises as the game scene raises the time
			// scale.
			this.transform.position = Vector3.MoveTowards (transform.position, new Vector3(rayCastHit.point.x, -1.503331f,0), 2 * Time.deltaTime);
			}
		}
	}
	
	public void OnCollisionEnter (Collision collision) {
	PlayerPrefs.SetInt("CurrentScore",PlayerPrefs.GetInt("TempScore"));
	if(PlayerPrefs.GetInt("CurrentScore") > PlayerPrefs.GetInt("TopScore"))
	PlayerPrefs.SetInt("TopScore", PlayerPrefs.GetInt("CurrentScore"));
	
    // i is 1 or 2, so the interstitial shows on about half of crashes.
    i = Random.Range(1,3);
	if(i == 2){
	ChartboostAndroid.showInterstitial("main game");
	}
	
	Application.LoadLevel("gameover");
	}
}
