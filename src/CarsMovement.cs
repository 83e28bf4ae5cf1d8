using UnityEngine;

public class CarsMovement : MonoBehaviour {
	
	public float speed;
	bool empezar;
	// Use this for initialization
	void Start () {
		// Starts moving at once, unlike the obstacle cars that wait for a tap.
		empezar = true;
	}
	
	// Update is called once per frame
	void Update () {
		float position_x = transform.position.x;
		if (empezar) {
			// Speed is added per frame, not scaled by deltaTime, so the car's pace depends on the
			// frame rate.
			position_x+= speed;
			transform.position = new Vector3(position_x, transform.position.y, transform.position.z);
		}
	}
}
