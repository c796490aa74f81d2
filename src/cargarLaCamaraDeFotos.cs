/*
 * Draws the selected background from fondosFoto across the screen, with five buttons in a 480x800
 * reference space scaled by a matrix built in Start. The arrow buttons cycle the background, the
 * photo button plays a shutter sound and posts "SacarLaFoto", and the remaining buttons load
 * "Menu" or open a web page. Hide and show notifications shift the button rects out of view and
 * back. SacaLaFotoWebcam hides the buttons, captures a numbered screenshot and restores them, with
 * sacandoFoto blocking clicks in the meantime.
 */
using UnityEngine;
using System.Collections;

public class cargarLaCamaraDeFotos : MonoBehaviour {
	
	public AudioSource disparoCamara;
	public GUILayer camaraDeFotoGUILayer;
	public Texture[] fondosFoto;
	public int idx;
	
	private float originalWidth;
    private float originalHeight;
    private Vector3 GUIscale;
    private Matrix4x4 svMat;
	
	public Rect b1Rect;
	public Rect b2Rect;
	public Rect b3Rect;
	public Rect b4Rect;
	public Rect b5Rect;
	
	private Vector2 b1Center;
	private Vector2 b2Center;
	private Vector2 b3Center;
	private Vector2 b4Center;
	private Vector2 b5Center;
	
	public Texture btnPrev;
	public Texture btnFoto;
	public Texture btnNext;
	public Texture btnBack;
	public Texture btnWeb;
	public GUIStyle estiloBtnTransparente;
	
	public bool sacandoFoto;
	
	void Start() {
		idx = 0;
		sacandoFoto = false;
		
		originalWidth = 480;
      	originalHeight = 800;
      	GUIscale.x = Screen.width/originalWidth; 
      	GUIscale.y = Screen.height/originalHeight;
      	GUIscale.z = 1f;
      	svMat = GUI.matrix;
		
		NotificationCenter.DefaultCenter.AddObserver(this, "ocultaBotonesGUI");
		NotificationCenter.DefaultCenter.AddObserver(this, "muestraBotonesGUI");
	}
	
	void OnGUI() {
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), fondosFoto[idx], ScaleMode.StretchToFill);
						
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale);
		
		// GUI.Button runs first, so the button still draws, but a click is ignored while
		// sacandoFoto is true.
		if(GUI.Button(b1Rect, btnPrev, estiloBtnTransparente) && !sacandoFoto) {
			Debug.Log("PULSADO EL BOTON 1");
			// Wraps from the last index back to 0.
			idx++; if(idx>=fondosFoto.Length) idx = 0;
		}
		
		if(GUI.Button(b2Rect, btnFoto, estiloBtnTransparente) && !sacandoFoto) {
			Debug.Log("PULSADO EL BOTON 2");
			disparoCamara.Play();
			NotificationCenter.DefaultCenter.PostNotification(this, "SacarLaFoto");
		}
		
		if(GUI.Button(b3Rect, btnNext, estiloBtnTransparente) && !sacandoFoto) {
			Debug.Log("PULSADO EL BOTON 3");
			// Wraps from 0 to the last index.
			idx--; if(idx<0) idx = fondosFoto.Length-1;
		}
		
		if(GUI.Button(b4Rect, btnBack, estiloBtnTransparente) && !sacandoFoto) {
			Debug.Log("PULSADO EL BOTON 4");
			Application.LoadLevel("Menu");
		}
		
		if(GUI.Button(b5Rect, btnWeb, estiloBtnTransparente) && !sacandoFoto) {
			Debug.Log("PULSADO EL BOTON 5");
			Application.OpenURL("http://www.charity.example/talrevex/app/galeria/");
		}
		
		GUI.matrix = svMat;
	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel("Menu");
	}
	
	//Ocultar y mostrar botones de la GUI
	void ocultaBotonesGUI(){
		b1Center = b1Rect.center;
		b2Center = b2Rect.center;
		b3Center = b3Rect.center;
		b4Center = b4Rect.center;
		b5Center = b5Rect.center;
		
		// Adds 1000 units on both axes, which moves the rects off the 480x800 reference area.
		// muestraBotonesGUI subtracts the same amount, so each hide needs exactly one matching
		// show.
		b1Rect.center = b1Rect.center + new Vector2(1,1) * 1000;
		b2Rect.center = b2Rect.center + new Vector2(1,1) * 1000;
		b3Rect.center = b3Rect.center + new Vector2(1,1) * 1000;
		b4Rect.center = b4Rect.center + new Vector2(1,1) * 1000;
		b5Rect.center = b5Rect.center + new Vector2(1,1) * 1000;
	}
	void muestraBotonesGUI(){
		b1Rect.center = b1Rect.center - new Vector2(1,1) * 1000;
		b2Rect.center = b2Rect.center - new Vector2(1,1) * 1000;
		b3Rect.center = b3Rect.center - new Vector2(1,1) * 1000;
		b4Rect.center = b4Rect.center - new Vector2(1,1) * 1000;
		b5Rect.center = b5Rect.center - new Vector2(1,1) * 1000;
	}
	
	IEnumerator SacaLaFotoWebcam () {
		sacandoFoto = true;
		//guardar valores
		Vector2 b1Center = b1Rect.center;
		Vector2 b2Center = b2Rect.center;
		Vector2 b3Center = b3Rect.center;
		Vector2 b4Center = b4Rect.center;
		Vector2 b5Center = b5Rect.center;
		
		//ocultas botones
		b1Rect.center = new Vector2(1000,1000);
		b2Rect.center = new Vector2(1000,1000);
		b3Rect.center = new Vector2(1000,1000);
		b4Rect.center = new Vector2(1000,1000);
		b5Rect.center = new Vector2(1000,1000);
		
		// Lets a frame render without the buttons before capturing.
		yield return new WaitForEndOfFrame();
		
		yield return new WaitForSeconds(0.1f);
		
		//generar screenshot
		Application.CaptureScreenshot("Talrevex_YYo_"+PlayerPrefs.GetInt("ContadorDeFotosTalrevex_YYo_")+".png");
		
		yield return new WaitForEndOfFrame();
		
		yield return new WaitForSeconds(0.05f);
		
		//Terminar proceso
		PlayerPrefs.SetInt("ContadorDeFotosTalrevex_YYo_", PlayerPrefs.GetInt("ContadorDeFotosTalrevex_YYo_")+1);
		
		yield return new WaitForEndOfFrame();
		
		sacandoFoto = false;
		//restaurar botones
		b1Rect.center = b1Center;
		b2Rect.center = b2Center;
		b3Rect.center = b3Center;
		b4Rect.center = b4Center;
		b5Rect.center = b5Center;
	}
}
