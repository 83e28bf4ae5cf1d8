using UnityEngine;
//esta script es creada para cargar la primer escena cuando se hace click 
public class SplashScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Any tap or click from the splash screen opens the menu scene.
		if (Input.GetMouseButtonDown (0)) {
			Application.LoadLevel ("MS1");
		}
	}
}
