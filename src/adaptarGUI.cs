/*
 * Fills the screen with this object's GUITexture and places four button textures taken from a
 * 1080x1920 reference layout. Each frame it acts on the first touch when that touch ends: Back
 * loads "Menu", and the photo button captures a screenshot under the next unused numbered name.
 */
using UnityEngine;

public class adaptarGUI : MonoBehaviour {
	
	public GUITexture botonBack;
	public GUITexture botonColor;
	public GUITexture botonFoto;
	public GUITexture botonAyuda;
	public GUIText log;
	private int screenshotCount;
	
	void Start() {
		guiTexture.pixelInset = new Rect (Screen.width/-2f, Screen.height/-2f, Screen.width, Screen.height);
		
		Vector2 resolucionRef = new Vector2(1080, 1920);

		botonBack.pixelInset = ShadowLibrary.LibraryManager.colocarGUIBotonRelativo(830, 1680, 200, 200, resolucionRef);
		botonColor.pixelInset = ShadowLibrary.LibraryManager.colocarGUIBotonRelativo(160, 100, 200, 200, resolucionRef);
		botonFoto.pixelInset = ShadowLibrary.LibraryManager.colocarGUIBotonRelativo(410, 90, 270, 270, resolucionRef);
		botonAyuda.pixelInset = ShadowLibrary.LibraryManager.colocarGUIBotonRelativo(700, 100, 200, 200, resolucionRef);
	}
	
	void Update() {
		//TOUCH
		if (Input.touchCount>0) {
			Touch touch = Input.touches[0];
			// Only a released first touch counts, and the else-if chain lets just the first
			// matching button act.
			if(touch.phase == TouchPhase.Ended) {
				if(botonBack.HitTest(new Vector3(touch.position.x, touch.position.y, 0))) {
					Application.LoadLevel("Menu");
				}else if(botonColor.HitTest(new Vector3(touch.position.x, touch.position.y, 0))) {
				}else if(botonFoto.HitTest(new Vector3(touch.position.x, touch.position.y, 0))) {
					log.text = Application.persistentDataPath; Debug.Log(Application.persistentDataPath);
					string screenshotFilename;
   					// Skips names already saved in persistentDataPath: with screenshot1.png and
   					// screenshot2.png present, the count reaches 3 and screenshot3.png is
   					// captured.
   					do {
      					screenshotCount++;
      					screenshotFilename = "screenshot" + screenshotCount + ".png";
   					} while (System.IO.File.Exists(Application.persistentDataPath + "/" + screenshotFilename));
      				Application.CaptureScreenshot(screenshotFilename);
					
				}else if(botonAyuda.HitTest(new Vector3(touch.position.x, touch.position.y, 0))) {
				}
			}
		}
	}
}
