/*
 * Makes the object blink by moving it between its starting position and a point at z = -1000 about
 * every half second of frame time.
 */
using UnityEngine;
public class BlinkObject : MonoBehaviour {
	
	
	private float timeToChange = 0f;
	private Vector3 startPos = new Vector3();
	private Vector3 hidePos = new Vector3(0,0,-1000);
	
	void Start () {
		this.startPos = this.gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
		timeToChange += Time.deltaTime;
		
		if(timeToChange>0.5f) {
			loop();
			timeToChange = 0f;
		}
	}
	
	void loop() {
		// Vector3 equality here is approximate, so a position close to hidePos also counts as
		// hidden.
		if(this.gameObject.transform.position == hidePos) {
			this.gameObject.transform.position = startPos;
		}
		else {
			this.gameObject.transform.position = hidePos;
		}
	}
}
