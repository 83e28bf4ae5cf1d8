using UnityEngine;
using UnityEngine.UI;

//script creado para manejar el tiempo de los tres juegos
public class TimeManager : MonoBehaviour {

	public int timeCounter;
	public float timeRemaining;
	int pausado;
	Text text;

	//inico del tiempo por restar
	void Awake () {
		
		text = GetComponent<Text>();
		text.text = ("TIME: " + timeCounter + "s");
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		pausado = PlayerPrefs.GetInt ("PAUSA");
		//no cuenta el tiempo cuando el juego esta pausado
		if (pausado == 0) {
			timeRemaining -= Time.deltaTime;
			//restar el timpo cada un segundo
			if (timeRemaining < 0 && timeCounter > 0) {
				// Ticks down once per second while unpaused; the time reaching 0 only logs and
				// does not end the level, and it stops there.
				timeCounter --;
				text.text = ("TIME: "+timeCounter+"s");
				timeRemaining =1;
				
				if(timeCounter == 0){
					Debug.Log ("Game Over");
				}
			}
		}
	}
}
