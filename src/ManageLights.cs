using UnityEngine;
using System.Collections;

//script creada para manejar los flash cuando se chocar con el traffic car
public class ManageLights : MonoBehaviour {

	LensFlare lens;
	private float timeRemaining = 1;

	// Use this for initialization
	void Start () {
		lens =gameObject.GetComponent<LensFlare> ();
		lens.brightness =12f;

	}
	
	// Update is called once per frame
	void Update () {
		timeRemaining -= Time.deltaTime;
		// Brightness is forced back to 12 every frame, so the 0 set below lasts only until the
		// next frame.
		lens.brightness =12f;
		//pone las luzs apagadas y las prende cada un tiempo
		if (this.timeRemaining < 0) {
			// A new coroutine starts each second while the previous one may still be running its
			// final wait.
			StartCoroutine(flash());
			lens.brightness =0f;
			timeRemaining =1;
		}
	}
	/// <summary>
	/// Turns the flare on for half a second then off; enabling and disabling both read the
	/// component again each time.
	/// </summary>
	public IEnumerator flash()
	{

		GetComponent<LensFlare>().enabled=true;
		yield return new WaitForSeconds(.5f);
		GetComponent<LensFlare>().enabled=false;
		yield return new WaitForSeconds(.5f);
	}
}
