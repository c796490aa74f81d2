/*
 * Plays the first listed webcam as this renderer's main texture, stopping it when destroyed.
 */
using UnityEngine;

public class AbrirCamaraFondo : MonoBehaviour {
	
	private WebCamTexture wct;
	
	
	// Use this for initialization
	void Start () {
		wct = new WebCamTexture(WebCamTexture.devices[0].name);
		wct.Play();
		
		renderer.material.mainTexture = wct;
	}
	
	void OnDestroy () {
		if (wct) wct.Stop();
	}
}
