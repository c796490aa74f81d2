using System.Collections;
using UnityEngine;

/// <summary>
/// Raycasts from hitCamera on a click or a touch and posts "somethingTouched" with objName, trigger
/// and hitPos for the object that was hit.
/// </summary>
public class RayCastManager : MonoBehaviour {
    // Instancia de la camara a usar para el RayCast (si no hay, blanquear la referencia)
	public Camera hitCamera;
	
	// El rayo a enviar
	private GameObject ray;
	
	// Se quiere mostrar los log?
    public bool useLog;
	
	// Solo usar el mouse?
	public bool useMouse;
	
	// Solo usar la pantalla tactil?
	public bool useTouch;

	// Trigger del evento a usar
	public bool onMouseDown;
	public bool onMouseUp;

    // enviar por notificacion el evento o por SendMessage convencional?
    public bool useNotification;
	
    // que tipo de toque interesa?
    public TouchPhase tipoTouch;
	
	// Parametros necesarios
	
	// La posicion del mouse
	// Como en movil no funciona, envio la pos del toque igual
	private Vector3 mousePos;
    private Hashtable datos;
	
	// Un toque en pantalla
	private Touch toque;
	
	// Tipo de toque en pantalla
	public static TouchPhase ModoTouch;
	
	// Es multitoque?
	public static bool isMultitouch;
	
	// Objeto golpeado
	public static GameObject ObjetoGolpeado;
	
    // Use this for initialization
    private void Start () {
		// Forces logging on, whatever the inspector says.
		useLog = true;
		// These statics are shared by every instance, and each instance resets them when it
		// starts.
		ObjetoGolpeado = null;
        ModoTouch = TouchPhase.Ended;
        isMultitouch = false;
		
		// Por si no esta la referencia
		if (hitCamera == null) {
			// hitCamera must resolve to a camera before Update runs, because every raycast below
			// goes through it.
			hitCamera = Camera.main;
		}
		
		// Si la plataforma es el editor, forzar el uso por mouse
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
			// In the editor, mouse-down input is switched on only when nothing was configured; any
			// choice made in the inspector is kept.
			if (!useMouse && !useTouch && !onMouseDown && !onMouseUp) {
				useMouse = true;
                onMouseDown = true;
			}
		}
		
    }
    // Update is called once per frame
    void Update () {
		
        // Si se quiere usar el mouse...
        if(useMouse){

            isMultitouch = false;	// Mouse siempre es no multitoque

            // Down and up are checked separately, so both can post in the same frame when both
            // flags are set.
            if (onMouseDown)if (Input.GetMouseButtonDown(0)) { // Si toca botón izq de mouse
                mousePos = Input.mousePosition;	// Tomar la posicion actual del mouse

				// revisar si hay un elemento en ese toque
                RaycastHit hit = new RaycastHit();
				
                Ray tocado = hitCamera.ScreenPointToRay(mousePos);
				
                // Only the nearest collider is reported, and disabled colliders are never hit.
                if (Physics.Raycast (tocado.origin, tocado.direction * 10, out hit)) {
                    ObjetoGolpeado = hit.transform.gameObject;	// tomar su objeto gameObject

                    datos = new Hashtable();
                    datos.Add("objName", ObjetoGolpeado.name);
                    datos.Add("trigger", "MouseDown");
					datos.Add("hitPos", mousePos);
					
                    Debug.Log("ObjetoGolpeado.name: " + ObjetoGolpeado.name);
					
                    // avisar de lo ocurrido
                    NotificationCenter.DefaultCenter.PostNotification(this, "somethingTouched", datos);
                }
            }

            if (onMouseUp) if (Input.GetMouseButtonUp(0)) { // Si toca botón izq de mouse
                mousePos = Input.mousePosition;	// Tomar la posicion actual del mouse

					// revisar si hay un elemento en ese toque
					RaycastHit hit = new RaycastHit();
					
					Ray tocado = hitCamera.ScreenPointToRay(mousePos);
					
					if (Physics.Raycast (tocado.origin, tocado.direction * 10, out hit)) {
						ObjetoGolpeado = hit.transform.gameObject;	// tomar su objeto gameObject

                        datos = new Hashtable();
                        datos.Add("objName", ObjetoGolpeado.name);
                        datos.Add("trigger", "MouseUp");
                        datos.Add("hitPos", mousePos);
						
                        Debug.Log("ObjetoGolpeado.name: " + ObjetoGolpeado.name);

                        // avisar de lo ocurrido
                        NotificationCenter.DefaultCenter.PostNotification(this, "somethingTouched", datos);
					}
            }
			
            if(!onMouseDown && !onMouseUp)
                Debug.LogWarning("NO SE HA ELEGIDO NINGUN EVENTO DE MOUSE");
        }
        else

        // Si se quiere usar la pantalla tactil
        // solo un nivel soportado
        if(useTouch){

            // Ver si es multitoque
            isMultitouch = Input.touchCount > 1;

            // This branch is reached only when useMouse is false. Only the first touch is
            // examined; extra touches only set isMultitouch.
            if(Input.touchCount > 0) {	// si se ha seleccionado un toque
                toque = Input.touches[0];	// la posicion del toque
                // ModoTouch follows the first touch every frame, even when its phase does not
                // match or nothing is hit.
                ModoTouch = toque.phase;

                // With Began or Ended this fires once per touch; Moved or Stationary can fire
                // every frame.
                if(toque.phase == tipoTouch){
					// revisar si hay un elemento en ese toque
					RaycastHit hit = new RaycastHit();
					
					Ray tocado = hitCamera.ScreenPointToRay(toque.position);
					
					if (Physics.Raycast (tocado.origin, tocado.direction * 10, out hit)) {
						ObjetoGolpeado = hit.transform.gameObject;	// tomar su objeto gameObject

                        datos = new Hashtable();
                        datos.Add("objName", ObjetoGolpeado.name);
                        datos.Add("trigger", "Touch");
						// Touch hitPos carries z = 0, like Input.mousePosition, so receivers can
						// treat both sources alike.
						datos.Add("hitPos", new Vector3(toque.position.x, toque.position.y, 0));
						
                        Debug.Log("ObjetoGolpeado.name: " + ObjetoGolpeado.name);

                        // avisar de lo ocurrido
                        NotificationCenter.DefaultCenter.PostNotification(this, "somethingTouched", datos);
					}

                }
            }

		}
		else
            Debug.LogWarning("NO SE HA ELEGIDO NINGUN DISPOSITIVO DE ENTRADA");
    }
}
