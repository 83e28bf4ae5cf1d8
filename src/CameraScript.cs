using UnityEngine;
using UnityEngine.UI;
using System;
// script creado para cargar la siguiente escena

public class CameraScript : MonoBehaviour {

	public Transform[] destiny;
	public GameObject[] prefab;
	private int destiny_num;
	private int prefab_num;
	public float timeRemaining = 2;

	void Start () {

	}
	
	void FixedUpdate () {
		

	}


	

	void Update () {
		this.timeRemaining -= Time.deltaTime;
		//generar carros en la primera escena
		if (this.timeRemaining < 0){
			// Random.Range with ints excludes the upper bound, so destiny needs at least 3 entries
			// and prefab at least 5, indexes 0-2 and 0-4.
			destiny_num = UnityEngine.Random.Range(0,3);
			prefab_num = UnityEngine.Random.Range(0,5);
			Instantiate(prefab[prefab_num], destiny[destiny_num].position, destiny[destiny_num].rotation);
			// Resetting to 2 makes one car spawn roughly every two seconds; overshoot past zero is
			// dropped, not carried over.
			this.timeRemaining = 2;
		}
		//obtiene la posicion del mouse cuando se hace click y lo transforma a sistema coordenado de cámara
		if(Input.GetMouseButtonDown(0)){
			Debug.Log("Clicked");
			Vector2 mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			// A zero-length ray only hits a 2D collider lying under the tapped point, so cars
			// without a Collider2D cannot be selected.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePosition), Vector2.zero);

			if(hit){
				//obtener el game object seleccionado y hacer pruebas con el
				Debug.Log(hit.transform.gameObject.name);
				// The tag picks the scene name; an unmatched tag leaves the menu as it is.
				if(hit.transform.gameObject.tag == "fastcar"){
					//cargar el game play 2
					Application.LoadLevel ("GP2");
				}
				else if(hit.transform.gameObject.tag == "easycar"){
					//cargar el game play 1
					Application.LoadLevel ("GP1");
				}
				else if(hit.transform.gameObject.tag == "crazycar"){
					//cargar el game play 3
					Application.LoadLevel ("GP3");
				}
			}
		}
		if (Input.GetKey("escape")) {
			//cerrar la aplicacion
			Application.Quit();
		}
	}
}
