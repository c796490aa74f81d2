using UnityEngine;
using System.Collections;

public class Fotomaton : MonoBehaviour {
    
    public GameObject planoFoto;	// el plano a mostrar y desactivar
    public GUILayer camaraDeFotoGUILayer;	// la camara a por su guilayer y desactivar
    public GUITexture gt;	// resultado de la foto
    private Texture2D m_Texture;	// la ultima foto
    
	// Use this for initialization
	void Start () {
        // Each observed name matches a method of this class.
        NotificationCenter.DefaultCenter.AddObserver(this, "SacarLaFoto");
        NotificationCenter.DefaultCenter.AddObserver(this, "SacarLaFotoSinFlash");
        NotificationCenter.DefaultCenter.AddObserver(this, "HacerCopiaDeFoto");
		
		NotificationCenter.DefaultCenter.AddObserver(this, "muestraFoto");
		NotificationCenter.DefaultCenter.AddObserver(this, "ocultaFoto");
		
		planoFoto.renderer.enabled = false;	// desactivar por defecto
	}
	
	public void muestraFoto(){
		gt.enabled = true;
		gt.pixelInset = new Rect(0, 0, 0, 0);
	}
	
	public void ocultaFoto(){
		planoFoto.renderer.enabled = false;
		gt.enabled = false;
	}
	
	public void FinishedSaving()
	{
	    Debug.Log("FIN DE GUARDARFOTO");
	    ScreenshotManager.ScreenshotFinishedSaving -= FinishedSaving;
	}
	
	
	/// <summary>
	/// Order: log, hide buttons, count, capture after the frame ends, show the photo, restore
	/// buttons, offer sharing. The counter reads 0 when unset, so the first photo stores 1.
	/// </summary>
	IEnumerator SacarLaFoto() {
		Debug.Log("SacarLaFoto:" + Application.loadedLevel + "." + Application.loadedLevelName);
		
		// Registros para GA
		if(GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen(Application.loadedLevel + ".1.- " + Application.loadedLevelName + " - sacarfoto");
		
		// Ocultar los botones
		NotificationCenter.DefaultCenter.PostNotification(this, "ocultaBotonesGUI");
		
		// Aumentar el contador de fotos
		PlayerPrefs.SetInt("ContadorDeFotos", PlayerPrefs.GetInt("ContadorDeFotos") + 1);

        string nombre_foto = "Talrevex_Virtual";
		
        // ReadPixels must run after the frame is rendered; waiting also gives the hide request
        // above one rendered frame before the capture.
        yield return new WaitForEndOfFrame();
		
		// Full-screen ARGB32 with mipmaps; the final true in ReadPixels recalculates them.
		if (m_Texture) Destroy(m_Texture);
		m_Texture = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, true);
		m_Texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
		// Apply uploads the pixels so the plane and the GUITexture can show them.
		m_Texture.Apply();
		
		planoFoto.renderer.material.mainTexture = m_Texture;		
		gt.texture = m_Texture;
		
        ScreenshotManager.ScreenshotFinishedSaving += FinishedSaving;
        StartCoroutine(ScreenshotManager.Save(nombre_foto, "Talrevex", true));
		
		// Muestra el plano con la foto
		NotificationCenter.DefaultCenter.PostNotification(this, "muestraFoto");

		// Pausa para que la textura Gt se actualice
		yield return new WaitForFixedUpdate();
		// The buttons come back only after the shown photo has been drawn for a frame.
		yield return new WaitForEndOfFrame();
		
		// Muestra todos los botones de nuevo
		NotificationCenter.DefaultCenter.PostNotification(this, "muestraBotonesGUI");
		
		// Mostrar el GUI de Share
		NotificationCenter.DefaultCenter.PostNotification(this, "muestraGUIShare");
    }

    IEnumerator SacarLaFotoSinFlash() {
        // Runs the same capture as SacarLaFoto; only the name differs.
        StartCoroutine(SacarLaFoto());
        yield return new WaitForEndOfFrame();
	}
    
    IEnumerator HacerCopiaDeFoto() {
        
        yield return new WaitForEndOfFrame();
        
    }
}
