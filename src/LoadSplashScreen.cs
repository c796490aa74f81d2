/*
 * Shows a full-screen image, stretched to fit, then loads the Menu scene.
 */
using UnityEngine;
using System.Collections;

public class LoadSplashScreen : MonoBehaviour {
	
	public Texture texturaSplash;
	// Use this for initialization
	void Start () {
		StartCoroutine(SplashTimer());
	}
	
	void OnGUI () 
	{ 
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), texturaSplash,ScaleMode.StretchToFill); 
	}
	
	IEnumerator SplashTimer()
    {
        // After three seconds the menu replaces this scene.
        yield return new WaitForSeconds (3);
        Application.LoadLevel("Menu");
        
    }
	
}
