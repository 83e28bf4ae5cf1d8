using UnityEngine;
using UnityEngine.UI;
//script creada para manejar la distancia de cada juego
public class DistanceManager : MonoBehaviour {
	public int distanceCounter;
	public float timeRemaining;
	//pausado
	int pausado;
	public int spaceelapsed;
	Text text;

	void Awake () {

		text = GetComponent<Text>();
		text.text = ("DISTANCE: " + distanceCounter + " M");
	}

	void Start () {
		
	}

	void Update () {
		pausado = PlayerPrefs.GetInt ("PAUSA");
		//se pone la cuenta de la dita en 0 cuando se gana
		if(PlayerPrefs.GetInt ("WIN") == 1){
			// After a win this label is overwritten every frame, but the counter keeps its value.
			text.text = ("DISTANCE: 0M");
		}
		//no corre la cuenta cuando esta pausado
		if (pausado == 0) {
			timeRemaining -= Time.deltaTime;
			//restar distancia recorrida cada 1 segundo
			if (timeRemaining < 0 && distanceCounter > 0) {
				// With spaceelapsed 10 and 300 to start, the label reads 290, 280, ... once per
				// second, and stops at 0 even if the last step is larger than what is left.
				distanceCounter = Mathf.Max(0, distanceCounter - spaceelapsed);
				text.text = ("DISTANCE: "+distanceCounter+" M");
				timeRemaining =1;
				
				if(distanceCounter == 0){
					Debug.Log ("Game Over");
				}
			}
		}
	}
}
