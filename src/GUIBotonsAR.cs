/*
 * Draws the scaled on-screen controls of the AR camera scene and turns each press into a scene
 * load, a notification, a web page or a layout change. Start registers for four notifications, and
 * their handlers hide or restore the button rects or turn all drawing off or on. OnGUI reads the
 * state those handlers leave on every GUI pass. Button rects are laid out in a 480 by 800
 * reference space and stretched to the real screen through GUI.matrix. Each button draws the
 * texture at its own index, and picking a colour posts CambiaDeColor with that colour's index.
 */
using UnityEngine;
using System.Collections;

public class GUIBotonsAR : MonoBehaviour {
	public enum AccionBoton {Animacion, CargarNivel};
	
	// MUY IMPORTANTE: ordenado array botones <-> array texturas
	// boton 1 -> textura 0, boton 2 -> textura 1, boton 3 -> etc..
	
	public AudioSource disparoCamara;
	
	// array de lugares donde se ubicaran los botones en la GUI
	public Rect[] botonesGUI;	
	/// <summary>
	/// Hit areas for the colour choices. A rect's index is the id sent in CambiaDeColor and also
	/// the index into texturaDeColores that the selector box then shows.
	/// </summary>
	public Rect[] coloresGUI;	
	public Rect selectorColoresGUI;	
	
		
	// array de texturas de imagenes para cada boton
	public Texture2D[] texturaDeBotones;
	public Texture2D[] texturaDeColores;

	public GameObject piernasGO;

    public float originalWidth;
    public float originalHeight; 
    /// <summary>
    /// Screen size divided by the 480x800 reference. For example, a 960x1600 screen gives (2, 2,
    /// 1), so a rect at x 100 is drawn at pixel 200.
    /// </summary>
    private Vector3 GUIscale;
    /// <summary>
    /// GUI matrix captured in Start and put back at the end of every OnGUI, so GUI code that runs
    /// later draws unscaled.
    /// </summary>
    private Matrix4x4 svMat;
    private bool mostrandoAyuda;
	
	private bool mostrarSelectorColor;
	
	/// <summary>
	/// Centres saved by ocultaBotonesGUI and put back by muestraBotonesGUI. A restore before any
	/// hide writes the default (0, 0).
	/// </summary>
	private Vector2 b1Center;
	private Vector2 b2Center;
	private Vector2 b3Center;
	private Vector2 b4Center;
    private Vector2 b5Center;
    private Vector2 b6Center;

    private Vector2 bc1Center;
	private Vector2 bc2Center;
	private Vector2 bc3Center;
	private Vector2 bc4Center;
	private Vector2 bc5Center;
    private Vector2 bc6Center;

    private int colorActual;
	
	public Vector2 selectorColorCenter;
	public bool fotoEnabled;

	// Use this for initialization
	void Start () {
		colorActual = 0;
		NotificationCenter.DefaultCenter.AddObserver(this, "muestraBotonesGUI");
		NotificationCenter.DefaultCenter.AddObserver(this, "ocultaBotonesGUI");
		NotificationCenter.DefaultCenter.AddObserver(this, "deshabilitarFoto");
		NotificationCenter.DefaultCenter.AddObserver(this, "habilitarFoto");
		fotoEnabled = true;
		
		mostrarSelectorColor = false;
		Handheld.StopActivityIndicator();
		mostrandoAyuda = false;
 
		// A count mismatch only writes a log line; the scale and the saved matrix then keep their
		// default values.
		if (texturaDeBotones.Length != botonesGUI.Length)
		{
			Debug.Log("ERROR: DIFERENTE NUMERO DE BOTONES Y TEXTURAS");
		}
        else
        {
            originalWidth = 480f;
            originalHeight = 800f;
       // scale variable
            GUIscale.x = Screen.width / originalWidth;
            GUIscale.y = Screen.height / originalHeight;
            GUIscale.z = 1f;
 
            // svMat, = gui's original matrix 
            svMat = GUI.matrix;
        }
	}
    void deshabilitarFoto(){
		fotoEnabled = false;
	}
	void habilitarFoto(){
		fotoEnabled = true;
	}
	/// <summary>
	/// Saves the current centres, then parks the rects at (1000, 1000), past the 800-unit reference
	/// height, so they are drawn off screen. Indices up to 5 and 4 are read, so it needs at least
	/// six button rects and five colour rects.
	/// </summary>
	void ocultaBotonesGUI(){
		Debug.Log("ESCONDIENDO BOTONES");
		b1Center = botonesGUI[0].center;
		b2Center = botonesGUI[1].center;
		b3Center = botonesGUI[2].center;
		b4Center = botonesGUI[3].center;
		b6Center = botonesGUI[5].center;

		bc1Center = coloresGUI[0].center;
        bc2Center = coloresGUI[1].center;
        bc3Center = coloresGUI[2].center;
        bc4Center = coloresGUI[3].center;
        bc5Center = coloresGUI[4].center;
		
		selectorColorCenter = selectorColoresGUI.center;
		
		botonesGUI[0].center = new Vector2(1000, 1000);
		botonesGUI[1].center = new Vector2(1000, 1000);
		botonesGUI[2].center = new Vector2(1000, 1000);
		botonesGUI[3].center = new Vector2(1000, 1000);
        botonesGUI[5].center = new Vector2(1000, 1000);

        coloresGUI[0].center = new Vector2(1000, 1000);
        coloresGUI[1].center = new Vector2(1000, 1000);
        coloresGUI[2].center = new Vector2(1000, 1000);
        coloresGUI[3].center = new Vector2(1000, 1000);
        coloresGUI[4].center = new Vector2(1000, 1000);
		
		selectorColoresGUI.center = new Vector2(1000, 1000);
		
	}
	/// <summary>
	/// Puts back the centres saved by the last hide. Two hides in a row would save the parked
	/// (1000, 1000) centres and make them the restore point.
	/// </summary>
	void muestraBotonesGUI(){
		Debug.Log("RESTAURANDO BOTONES");
		botonesGUI[0].center = b1Center;
		botonesGUI[1].center = b2Center;
		botonesGUI[2].center = b3Center;
		botonesGUI[3].center = b4Center;
        botonesGUI[5].center = b6Center;
        coloresGUI[0].center  = bc1Center;
        coloresGUI[1].center  = bc2Center;
        coloresGUI[2].center  = bc3Center;
        coloresGUI[3].center  = bc4Center;
        coloresGUI[4].center  = bc5Center;
		
		selectorColoresGUI.center = selectorColorCenter;
		
	}

	void OnGUI () 
	{ 
        // Matrix4x4.TRS = Transformation matrix representing translation, rotation and scale 
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale); 

		// While deshabilitarFoto is in effect nothing is drawn, so no button can be pressed.
		if(fotoEnabled){
			if(mostrarSelectorColor)
			{
				// The selector box shows the texture of the last colour picked; colorActual starts
				// at 0.
				GUIStyle estiloCol=new GUIStyle();
				estiloCol.normal.background = texturaDeColores[colorActual];
				GUI.Box(selectorColoresGUI, string.Empty, estiloCol);
				for (int i=0; i<coloresGUI.Length; i++)
				{
					// An empty style draws nothing, so each colour rect is an invisible hit area
					// over the selector art.
					GUIStyle estiloCol2=new GUIStyle();
					if(GUI.Button (coloresGUI[i], string.Empty ,estiloCol2))
					{
						Debug.Log("color:"+i);
						colorActual = i;
						
						// Listeners read the picked index from the "id" key.
						Hashtable varsCol = new Hashtable();
						varsCol.Add("id",i);
						NotificationCenter.DefaultCenter.PostNotification(this, "CambiaDeColor",varsCol);
						
					}
				}
			}
			
			for (int i=0; i<botonesGUI.Length; i++)
			{
				GUIStyle estilo=new GUIStyle();
				estilo.normal.background = texturaDeBotones[i];
				if(GUI.Button (botonesGUI[i], string.Empty ,estilo))
				{
					if (i==0){
						Debug.Log("PULSADO EL BOTON ATRAS");
						// The activity indicator started here is stopped again by Start in the
						// menu scene and in this one.
						Application.LoadLevel("Menu");
						Handheld.StartActivityIndicator();
                    }
                    if (i==1)
                    {
						Debug.Log("PULSADO EL BOTON CAMBIO DE COLOR");
						// The collider helper gets the flag's value before it is flipped, that is,
						// true when the selector is about to close.
						ShadowLibrary.LibraryManager.toggleCollider(piernasGO, mostrarSelectorColor);
						mostrarSelectorColor = !mostrarSelectorColor;
						
					}
					if (i==2)
					{
						Debug.Log("PULSADO EL BOTON FOTO");
						disparoCamara.Play();
						NotificationCenter.DefaultCenter.PostNotification(this, "SacarLaFoto");
					}
					if (i==3)
					{	
						Debug.Log("PULSADO EL BOTON MOSTRAR AYUDA");
						mostrandoAyuda = true;
						// Shifting every rect by 1000 on both axes moves all buttons, this one
						// included, out of view while the help is shown.
						for (int j=0; j<botonesGUI.Length; j++)
						{
							botonesGUI[j].x += 1000;
							botonesGUI[j].y += 1000;
						}
					}
					if (i==4)
					{	
                        Debug.Log("DESCARGAR MARCADOR");
                        Application.OpenURL("http://www.charity.example/talrevex/app/");
					}
					else if (i==6)
					{
						Debug.Log("PULSADO EL BOTON CERRAR AYUDA");
						mostrandoAyuda = false;
						// Subtracting the same offset puts each rect back where it was before the
						// help button shifted it.
						for (int j=0; j<botonesGUI.Length; j++)
						{
							botonesGUI[j].x -= 1000;
							botonesGUI[j].y -= 1000;
						}
					}
					if (i==5)
					{	
						Debug.Log("WEB GALERIA");
						Application.OpenURL("http://www.charity.example/talrevex/app/galeria/");
					}
				}
			}
		}
        // restore the original gui matrix 
        GUI.matrix = svMat; 
	}
	
	void Update () {
    // Escape, which is the back key on Android, also returns to the menu.
    if(Input.GetKeyDown(KeyCode.Escape)) 
    { 
      Application.LoadLevel("Menu");
    }
}}
