/*
 * Shows a full-screen splash texture under four invisible buttons laid out in a 480x800 reference
 * space. A GUI matrix built in Start scales that space to the real screen. Three buttons log an
 * analytics screen and open web pages. The fourth button, like the Escape key, loads the "Menu"
 * scene, and Start stops the activity indicator that buttons two and four start.
 */
using UnityEngine;

public class MenuSelection1 : MonoBehaviour {
	public Texture texturaSplash;
	
	public Rect b1Rect;
	public Rect b2Rect;
	public Rect b3Rect;
	public Rect b4Rect;
	
	private float originalWidth;
    private float originalHeight;
    private Vector3 GUIscale;
    private Matrix4x4 svMat;
	
	public GUIStyle estiloBtnTransparente;
	
	void Start () {
		originalWidth = 480;
      	originalHeight = 800;
      	// This is float division because originalWidth is a float, so on a 1080x1920 screen the
      	// scale comes out as 2.25 by 2.4.
      	GUIscale.x = Screen.width/originalWidth; 
      	GUIscale.y = Screen.height/originalHeight;
      	GUIscale.z = 1f;
      	svMat = GUI.matrix;
		Handheld.StopActivityIndicator();
	}
	
	void OnGUI() {
		// The background is drawn before the matrix is set, so it fills the real screen unscaled.
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), texturaSplash, ScaleMode.StretchToFill);
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale);
		
		if(GUI.Button(b1Rect, string.Empty, estiloBtnTransparente)) {
			if(GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen("5.1.- ver vídeo");
			Debug.Log("PULSADO EL BOTON 1");
			Application.OpenURL("http://talrevex.charity.example/2013/06/conoce-a-talrevex/"); //abrir url web;
		}
		
		if(GUI.Button(b2Rect, string.Empty, estiloBtnTransparente)) {
			if(GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen("5.2.- mas juegos");
			Debug.Log("PULSADO EL BOTON 2");
			Handheld.StartActivityIndicator ();
			if(Application.platform == RuntimePlatform.Android) {
      			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.talrevex");
			} else if(Application.platform != RuntimePlatform.IPhonePlayer) {
      			Application.OpenURL("http://www.charity.example/talrevex?utm_source=app&utm_medium=android&utm_campaign=talrevex");
			}
		}

		if(GUI.Button(b3Rect, string.Empty, estiloBtnTransparente)) {
			if(GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen("5.3.- apuntate al weduclub");
			Debug.Log("PULSADO EL BOTON 3");
			Application.OpenURL("http://www.charity.example/talrevex");
		}
		
		if(GUI.Button(b4Rect, string.Empty, estiloBtnTransparente)) {
			Debug.Log("PULSADO EL BOTON 4");
			Handheld.StartActivityIndicator ();
			Application.LoadLevel("Menu");
		}
		
		// Restores the matrix saved in Start so that later GUI drawing is not scaled.
		GUI.matrix = svMat;
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel("Menu");
	}

}
