/*
 * Stretches its GUITexture over the whole screen, then loads the "Menu" scene after one second.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	
	void Start() {
		guiTexture.pixelInset = new Rect (Screen.width/-2f, Screen.height/-2f, Screen.width, Screen.height);
      	StartCoroutine(cargaPrimeraEscena());
	}

	IEnumerator cargaPrimeraEscena() {
		yield return new WaitForSeconds(1);
    	Application.LoadLevel("Menu");
	}
}
