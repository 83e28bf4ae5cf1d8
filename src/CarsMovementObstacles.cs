using UnityEngine;

public class CarsMovementObstacles : MonoBehaviour {
	private float timeRemaining = 0.08f;
	public float speed;
	bool empezar;
	int pausado;
	int oilSpeed;
	//utilizado para mover los carros que se dirigen al noreste o sudoeste
	public bool seMueve;
	int timeCounter;
	float posYanterior;
	float posActual;
	bool vuelta;

	// Use this for initialization
	void Start () {
		empezar = false;
		posYanterior = transform.position.y;
		vuelta = false;
	}
	
	// Update is called once per frame
	void Update () {
	//move de car lateralmente
		if (seMueve) {
			timeRemaining -= Time.deltaTime;
			posActual = transform.position.y;
			//se espera un tiempo para mover al carro de arriba hacia abajo o viceversa
			if (timeRemaining <= 0) {
				timeCounter++;
				if(vuelta){
					posActual +=  0.045f;
				}else{
					posActual -= 0.045f;
				}

				transform.position = new Vector3(transform.position.x, posActual, transform.position.z);
				timeRemaining = 0.08f;
				// Each step moves 0.045 every 0.08 s; after 18 steps (0.81 units, about 1.44 s)
				// the direction flips, so the car sways over a fixed band.
				if(timeCounter>=18){
					print ("entra aqui");
					vuelta = !vuelta;
					
					timeCounter = 0;
				}
			}
		}
	
		//Mueve el carro horizontalmente
		float position_x = transform.position.x;
		// Pause and oil state are shared through PlayerPrefs keys written by other scripts, read
		// fresh every frame.
		pausado = PlayerPrefs.GetInt ("PAUSA");
		oilSpeed = PlayerPrefs.GetInt ("OIL-SPEED");
		//verifca si esta en pausa el juego o si aun no se hace click en el empezar a mover
		if (empezar && pausado == 0) {
			// The first car to see the flag slows every obstacle car by 0.001 and clears it.
			if(oilSpeed>0){
				foreach (CarsMovementObstacles car in FindObjectsOfType(typeof(CarsMovementObstacles))){
					car.speed -= 0.001f;
				}
				PlayerPrefs.SetInt("OIL-SPEED",0);
			}
			position_x+= speed;
			transform.position = new Vector3(position_x, transform.position.y, transform.position.z);
		}
		// Any tap starts the cars, the same tap that starts the player car.
		if(Input.GetMouseButtonDown(0)){
			Debug.Log("Clicked");
			empezar = true;
		}


	}
}
