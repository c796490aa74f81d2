/*
 * Runs the main menu: a full-screen background, invisible buttons and, in a second state, a
 * message with two choices. estado 0 shows the main buttons and estado 1 shows the message. Button
 * presses log screens to Google Analytics when an instance exists and start async scene loads.
 * While a load runs, OnGUI draws a progress bar from the operation stored by LoadALevel. The sound
 * state is read in Start from the BGSound object and toggled through it.
 */
using UnityEngine;
using System.Collections;

public class MenuSelection : MonoBehaviour {

    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;
    /// <summary>
    /// Set by LoadALevel. Once it is non-null, OnGUI draws the progress bar.
    /// </summary>
    AsyncOperation async;
	
	public Texture texturaSplash;
	public Texture texturaMsgMarcador;
	public Texture texturaSoundOff;
	public Texture fondo;
    public Rect b0Rect;
    public Rect b1Rect;
    public Rect b2Rect;
    public Rect b3Rect;
    public Rect b4Rect;
	public Rect bSoundRect;
	public Rect bSoundOffRect;
	public Rect msgMarcadorRect;
    public Rect msgMarcadorB1;
    public Rect msgMarcadorB2;
    /// <summary>
    /// Menu state: 0 shows the main buttons, 1 shows the marker message reached through button 1.
    /// </summary>
    private int estado;
    private float originalWidth;
    private float originalHeight;
    private Vector3 GUIscale;
    private Matrix4x4 svMat;
    public GUIStyle estiloBtnTransparente;
    /// <summary>
    /// Overwritten in Start with the 480 reference width.
    /// </summary>
    private float anchoProgressBar = 100;
    private float altoProgressBar = 10;
    private bool soundOn = true;

    void Start () {
		// Requires a BGSound object with a noRemove component in the scene.
		soundOn = GameObject.Find ("BGSound").GetComponent<noRemove>().getSoundOn();
        estado = 0;
        originalWidth = 480f;
        originalHeight = 800f;
        anchoProgressBar = originalWidth;
        // The reference space is 480x800. For example, a 1080x1920 screen scales by 2.25 and 2.4.
        GUIscale.x = Screen.width / originalWidth;
        GUIscale.y = Screen.height / originalHeight;
        GUIscale.z = 1f;
 
        // svMat, = gui's original matrix
        svMat = GUI.matrix;
        Handheld.StopActivityIndicator();

		if(GoogleAnalytics.instance) {     
            GoogleAnalytics.instance.LogScreen("1.- acceso a la app");
            } 
    }

    void OnGUI (){	
		
		// Drawn before any matrix change, so it always covers the real screen in pixels.
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), texturaSplash, ScaleMode.StretchToFill);
        if (estado == 0)
        {
            
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale); 	
			
			if (GUI.Button(b0Rect,string.Empty,estiloBtnTransparente))
            {
                Application.OpenURL("http://www.charity.example/talrevex?utm_source=app&utm_medium=android&utm_campaign=talrevex");
            }
			
			// Switches to the message state instead of loading a scene.
			if (GUI.Button(b1Rect,string.Empty,estiloBtnTransparente))
            {
                Debug.Log("PULSADO EL BOTON 1");
		        estado=1;
            }
            if (GUI.Button(b2Rect,string.Empty, estiloBtnTransparente))
            {
				Debug.Log("PULSADO EL BOTON 2");
				
				if(GoogleAnalytics.instance) {     
            		GoogleAnalytics.instance.LogScreen("3.- ColoreaATalrevex - acceso");
            	}
				StartCoroutine(LoadALevel("ColoreaATalrevex"));
            } 
             //"ColoreaATalrevex" = 3.- ColoreaATalrevex
            if (GUI.Button(b3Rect,string.Empty, estiloBtnTransparente))
            {
				Debug.Log("PULSADO EL BOTON 3");
				
				if(GoogleAnalytics.instance) {     
            		GoogleAnalytics.instance.LogScreen("4.- TalrevexYYo - acceso");
            	}
				
				StartCoroutine(LoadALevel("TalrevexYYo"));
            }
			 //"TalrevexYYo" = 4.- TalrevexYYo
            if (GUI.Button(b4Rect,string.Empty, estiloBtnTransparente))
            {
				Debug.Log("PULSADO EL BOTON 4");
				
				if(GoogleAnalytics.instance) {     
            		GoogleAnalytics.instance.LogScreen("5.- quien es talrevex - acceso");
            	}
				
				StartCoroutine(LoadALevel("QuienEsTalrevex"));
            }
			
			if (GUI.Button(bSoundRect,string.Empty,estiloBtnTransparente))
            {
				// The local flag only decides whether the sound-off overlay is drawn.
				soundOn = !soundOn;
                Debug.Log("PULSADO SOUND ON/OFF");
				GameObject.Find ("BGSound").GetComponent<noRemove>().soundOnOff();
            }
			
			if(!soundOn){
				GUI.Box(bSoundOffRect, texturaSoundOff, string.Empty);
			}

            GUI.matrix = svMat;
        }
        else if (estado == 1)
        {
			
			 GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), fondo, ScaleMode.StretchToFill);
            
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale); 
            GUI.Box(msgMarcadorRect,texturaMsgMarcador, string.Empty);
            if (GUI.Button(msgMarcadorB1, string.Empty, estiloBtnTransparente))
            {
                Application.OpenURL("http://www.charity.example/talrevex/app");
                // Both choices store descargarMarcador as 1 in PlayerPrefs.
                PlayerPrefs.SetInt("descargarMarcador", 1);
            }
            if (GUI.Button(msgMarcadorB2, string.Empty, estiloBtnTransparente))
            {
                StartCoroutine(LoadALevel("TalrevexVirtual"));
                PlayerPrefs.SetInt("descargarMarcador", 1);
            }
            GUI.matrix = svMat;
        }
        // Drawn after the matrix is restored, so it is measured in raw pixels and is 480 wide. For
        // example, progress 0.5 fills 240 pixels.
        if (async != null)
        {
            GUI.DrawTexture(new Rect(0, 10, anchoProgressBar, altoProgressBar), emptyProgressBar);
            GUI.DrawTexture(new Rect(0, 10, anchoProgressBar * async.progress, altoProgressBar), fullProgressBar);
        }
    }
	
	void Update () {
    if(Input.GetKeyDown(KeyCode.Escape)) 
    { 
      // Escape exits the app from the menu.
      Application.Quit(); 
    }
}

    IEnumerator cargarNivel(string nivel){
		AsyncOperation async=Application.LoadLevelAsync (nivel);	
		
		yield return async;
		Debug.Log("Loading complete");
	}
	
	/// <summary>
	/// Keeps the operation in the field so that OnGUI can read its progress while the load runs.
	/// </summary>
	IEnumerator LoadALevel( string levelName ) {
        async = Application.LoadLevelAsync( levelName );
        yield return async;
    }
}
