/*
 * Stretches its GUITexture over the screen and, when arrancarAudio is set, starts the main
 * camera's audio. It places four stacked menu buttons scaled from a 1080x1920 layout. Each frame,
 * a released first touch on the top button loads another scene, and one on the bottom button opens
 * a web page.
 */
using UnityEngine;

public class botonesMenu : MonoBehaviour {
	
	public bool arrancarAudio;
	public GUITexture btnTalrevexVirtual;
	public GUITexture btnTalrevexReal;
	public GUITexture btnApuntate;
	public GUITexture btnWeb;
	
	void Start() {
		guiTexture.pixelInset = new Rect (Screen.width/-2f, Screen.height/-2f, Screen.width, Screen.height);
		
		if(arrancarAudio==true) Camera.main.audio.Play();
		
		Vector2 resolucionRef = new Vector2(1080, 1920);

		// Each button is 830x190 reference units, stepping down by 285 from y 1050 to y 195, which
		// leaves 95-unit gaps between them.
		btnTalrevexVirtual.pixelInset = ShadowLibrary.LibraryManager.colocarGUIBotonRelativo(130, 1050, 830, 190, resolucionRef);
		btnTalrevexReal.pixelInset = ShadowLibrary.LibraryManager.colocarGUIBotonRelativo(130, 765, 830, 190, resolucionRef);
		btnApuntate.pixelInset = ShadowLibrary.LibraryManager.colocarGUIBotonRelativo(130, 480, 830, 190, resolucionRef);
		btnWeb.pixelInset = ShadowLibrary.LibraryManager.colocarGUIBotonRelativo(130, 195, 830, 190, resolucionRef);
	}
	
	void Update() {
		//TOUCH
		if (Input.touchCount>0) {
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Ended) {
				if(btnTalrevexVirtual.HitTest(new Vector3(touch.position.x, touch.position.y, 0))) {
					Application.LoadLevel("TalrevexVirtual");
				}else if(btnTalrevexReal.HitTest(new Vector3(touch.position.x, touch.position.y, 0))) {
				}else if(btnApuntate.HitTest(new Vector3(touch.position.x, touch.position.y, 0))) {
				}else if(btnWeb.HitTest(new Vector3(touch.position.x, touch.position.y, 0))) {
					Application.OpenURL("http://www.charity.example/talrevex/");
				}
			}
		}
	}
}
