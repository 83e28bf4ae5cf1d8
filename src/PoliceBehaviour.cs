using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class PoliceBehaviour : MonoBehaviour {
	
	public float speed;
	public GameObject sack_1_dis;
	public GameObject sack_2_dis;
	public GameObject sack_3_dis;
	public GameObject sack_4_dis;
	public GameObject sack_5_dis;

	public GameObject sack_1_ena;
	public GameObject sack_2_ena;
	public GameObject sack_3_ena;
	public GameObject sack_4_ena;
	public GameObject sack_5_ena;

	public GameObject crashExplosion;

	public GameObject titleGAMEOVER;
	public GameObject titleMISSONCOMPLETED;
	
	public Text playAgain;
	public Text continueNextLevel;
	//simnio flag
	bool empezar;
	//sinonimo flags
	bool pararFlags;
	//timer del inicio del juego
	float timeRemaining = 0.03f;
	//contador del timepo
	int timeCounter;
	//clips de audio
	public AudioClip collectSack;
	public AudioClip crash;
	//usado para parar todos los clips del juego
	private AudioSource[] allAudios;
	//utilizado para asignar el valor del nivel (para uso del boton de play agin)
	public string level;

	void Awake () 
	{
		//obtenr todos los clips de audio del juego
		allAudios = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}


	// Use this for initialization
	void Start () {
		//desabilitar pausa, estado de pausa
		PlayerPrefs.SetInt ("PAUSA", 0);
		//macar si se pidio empezar el mismo juego
		PlayerPrefs.SetInt ("PLAY-AGAIN", 0);
		//indicar que no se gano el juego
		PlayerPrefs.SetInt ("WIN", 0);
		//deshabilitar el inicio del movimiento
		empezar = false;
		//habilita que el inicio del movimiento sea libre
		pararFlags = false;
		//inicializa contador de sacos
		PlayerPrefs.SetInt ("SACOS", 0);
		//habilita los prefabs de sacos en desactivado
		sack_1_dis.GetComponent<Renderer>().enabled = true;
		sack_2_dis.GetComponent<Renderer>().enabled = true;
		sack_3_dis.GetComponent<Renderer>().enabled = true;
		sack_4_dis.GetComponent<Renderer>().enabled = true;
		sack_5_dis.GetComponent<Renderer>().enabled = true;
		//habilita los prefabs de sacos en activado
		sack_1_ena.GetComponent<Renderer>().enabled = false;
		sack_2_ena.GetComponent<Renderer>().enabled = false;
		sack_3_ena.GetComponent<Renderer>().enabled = false;
		sack_4_ena.GetComponent<Renderer>().enabled = false;
		sack_5_ena.GetComponent<Renderer>().enabled = false;
		//deshabilitar el prefb de crash explosion
		crashExplosion.GetComponent<Renderer>().enabled = false;
		//deshabilitar el texto de play agen
		playAgain.GetComponent<Text>().enabled = false;
		continueNextLevel.GetComponent<Text>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (empezar) {
			if(!pararFlags){
				// Intro run: every 0.03 s the car jumps 0.15, and after 16 steps (2.4 units in
				// about 0.48 s) tilt control takes over.
				timeRemaining -= Time.deltaTime;
				//empieza el movimiento
				float position_x = transform.position.x;
				//espera X segundos 
				if (timeRemaining <= 0) {
					timeCounter ++;
					position_x += 0.15f;
					transform.position = new Vector3(position_x, transform.position.y, transform.position.z);
					timeRemaining = 0.03f;
					if(timeCounter >= 16){
						//cuando se cumple el contador, deshabilita el inicio del movimietno del carro
						pararFlags = true;
					}
				}
			}else{
				// si ya se inicio el movimionto, entonces verifica si hay alguna pausa, si la hay no se mueve
				if(PlayerPrefs.GetInt ("PAUSA") == 0){
					Vector3 dir = Vector3.zero;
					// Tilt on the device's y axis steers along x; values above unit length are
					// clamped so strong tilts don't speed it up further.
					dir.x = -Input.acceleration.y;
					
					if (dir.sqrMagnitude > 1)
						dir.Normalize();
					
					dir *= Time.deltaTime;
					
					transform.Translate(dir * speed);
				}
			}
			//mover arriba
			if(PlayerPrefs.GetInt ("PAUSA") == 0){
				// The arrow keys work during the intro run as well as afterwards, whenever play is
				// not paused.
				if (Input.GetKey(KeyCode.UpArrow)){
					transform.position += Vector3.up * speed * Time.deltaTime;
				}
				//mover abajo
				if (Input.GetKey(KeyCode.DownArrow)){
					transform.position += Vector3.down * speed * Time.deltaTime;
				}
			}
		}
		// Once the intro has finished, taps no longer set this flag, but it stays true anyway.
		if (Input.GetMouseButtonDown (0) && !pararFlags) {
			empezar = true;
		}
		//volver a carcar la escena del nivel desde el inicio
		if (Input.GetMouseButtonDown (0)) {
			// Both end states set PAUSA to 1, so a tap after a crash reloads this level and after
			// a win loads the menu; a plain pause matches neither.
			if(PlayerPrefs.GetInt("PAUSA") == 1 && PlayerPrefs.GetInt ("PLAY-AGAIN") == 1){
				Application.LoadLevel (level);
			}else if(PlayerPrefs.GetInt("PAUSA") == 1 && PlayerPrefs.GetInt ("WIN") == 1){
				//cargar la siguiente escena si se gano
				Application.LoadLevel("MS1");
			}
		}

	}
	//deteccion si colisiona con lod perfub de oil para ralentizar
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "oil"){
			// Signals one slowdown to the obstacle cars through PlayerPrefs; hitting another slick
			// before one consumes it doesn't stack.
			PlayerPrefs.SetInt("OIL-SPEED",1);
			Handheld.Vibrate();
			Handheld.Vibrate();
			Handheld.Vibrate();
		}
	}

	//deteccion si colisiona con prefab de sacos o del carro traffic, para los contadore sy la vitoria
	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag == "sack") {
			int sacksCount;
			// The count lives in PlayerPrefs and is zeroed in Start; past 5 the switch does
			// nothing but the count still rises.
			sacksCount = PlayerPrefs.GetInt("SACOS");
			sacksCount ++;
			GetComponent<AudioSource>().PlayOneShot(collectSack);
			switch (sacksCount){
			case 1:
				sack_1_ena.GetComponent<Renderer>().enabled = true;
				sack_1_dis.GetComponent<Renderer>().enabled = false;
				break;
			case 2:
				sack_2_ena.GetComponent<Renderer>().enabled = true;
				sack_2_dis.GetComponent<Renderer>().enabled = false;
				break;
			case 3:
				sack_3_ena.GetComponent<Renderer>().enabled = true;
				sack_3_dis.GetComponent<Renderer>().enabled = false;
				break;
			case 4:
				sack_4_ena.GetComponent<Renderer>().enabled = true;
				sack_4_dis.GetComponent<Renderer>().enabled = false;
				break;
			case 5:
				sack_5_ena.GetComponent<Renderer>().enabled = true;
				sack_5_dis.GetComponent<Renderer>().enabled = false;
				//si se acaba el contador se acaba el juego y se prende la imagen de win
				PlayerPrefs.SetInt("PAUSA",1);
				PlayerPrefs.SetInt("WIN",1);
				titleMISSONCOMPLETED.SetActive (true);
				continueNextLevel.GetComponent<Text>().enabled = true;
				//para todod los clips de audio
				foreach (AudioSource _audio in allAudios){
					_audio.Stop();
					
				}
				break;
			default:
				break;
			}

			// The count is saved and the sack destroyed regardless of which case ran.
			PlayerPrefs.SetInt("SACOS",sacksCount);
			Destroy(col.gameObject);
		}else if(col.gameObject.tag == "trafficcar"){
			crashExplosion.GetComponent<Renderer>().enabled = true;
			GetComponent<AudioSource>().PlayOneShot(crash);
			// Crash and win both freeze play via PAUSA; PLAY-AGAIN marks the crash state so the
			// next tap reloads the level.
			PlayerPrefs.SetInt("PAUSA",1);
			PlayerPrefs.SetInt("PLAY-AGAIN",1);
			// Calling an IEnumerator method without StartCoroutine runs none of its body, so this
			// causes no delay.
			crashSound();
			titleGAMEOVER.SetActive (true);
			//prender el texto de play again
			playAgain.GetComponent<Text>().enabled = true;
			//prender la vibracion del celular
			Handheld.Vibrate();
		}
	}

	//delay creado para esperar dos segundos
	public IEnumerator crashSound(){
		yield return new WaitForSeconds (2);
	}
}
