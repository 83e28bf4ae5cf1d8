using UnityEngine;

public class DisappearText : MonoBehaviour {
	public Canvas c1;
	public Canvas c2;
	public GameObject gob;
	public GameObject titlePAUSED;
	bool empezar2;
	//usado para pausar los clips
	private AudioSource[] allAudios;

	// Use this for initialization
	void Awake () {
		//obtenr todos los clips de audio del juego
		allAudios = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}
	
	// Use this for initialization
	void Start () {
		
		c1.enabled = true;
		c2.enabled = false;
		gob.SetActive (false);
		//deshabilitar el estado de la pausa
		PlayerPrefs.SetInt ("PAUSA", 0);
	}
	
	// Update is called once per frame
	void Update () {
		//verifica si se hace click para quitar el texto del menu pero aconsola los instrucciones sobre el juego
		if (empezar2) {
			//canvas de menu
			c1.enabled = false;
			//canvas de las instrucciones
			c2.enabled = true;
			gob.SetActive (true);
		}
		
		// Every tap swaps the menu canvas for the instructions canvas, even a tap on the pause
		// button.
		if(Input.GetMouseButtonDown(0)){
			empezar2 = true;

				Vector2 mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePosition), Vector2.zero);
				//si se selecciona el goal de pausa y se esta en estado inicial del juego, 
				//se pausa y prende el mensaje de PAUSED y pausar todos los clips de audios
				if(hit && hit.transform.gameObject.tag == "pause" && PlayerPrefs.GetInt ("PLAY-AGAIN") == 0
				   && PlayerPrefs.GetInt ("WIN") == 0){
					if(PlayerPrefs.GetInt ("PAUSA") == 0){
						PlayerPrefs.SetInt("PAUSA",1);
						titlePAUSED.SetActive (true);
						foreach (AudioSource _audio in allAudios){
							_audio.Pause();
							
						}
					}else{
						PlayerPrefs.SetInt("PAUSA",0);
						titlePAUSED.SetActive (false);
						foreach (AudioSource _audio in allAudios){
							_audio.UnPause();
							
						}
					}
			}
		}

		//cargar las escena de menu principal
		if (Input.GetKey("escape")) {
			// Escape returns to the menu scene, not quitting as it does on the menu.
			Application.LoadLevel ("MS1");
		}
	}
}
