using UnityEngine;
using System.Collections;
using System;
using System.Text;
using Cryptograph;

/// <summary>
/// Helper singleton for waits, logging, renderer and collider toggles, distances, GUI placement and
/// string encoding. Reach it through LibraryManager.
/// </summary>
public class ShadowLibrary : MonoBehaviour {
	
	// INSTANCIA DEL SINGLETON
    public static ShadowLibrary ShadowLibraryManager;

    // Parametros para wait
    private float waitTime;
    private bool _notifyEndOfWait = false;

    // Parametros para debug en consola
    private bool _useLog = false;

    // PARA LLAMARLO DESDE LA CLASE
    public static ShadowLibrary LibraryManager {
        // Unity's null check also treats a destroyed instance as missing, so a new GameObject is
        // created after a scene load destroys the old one.
        get {
            // ShadowLibraryManager VA A SER UNA REFERENCIA A ESTA CLASE
            if (!ShadowLibraryManager) {
                // SI NO HAY, CREARLO A TRAVES DE UN GAMEOBJECT VACIO
                GameObject _managerObject = new GameObject("Shadow Library Manager");
                
				// AGREGAR EL COMPONENTE
                ShadowLibraryManager = _managerObject.AddComponent<ShadowLibrary>();
            }
            return ShadowLibraryManager;
        }
    }

    /// <summary>
    /// Activa/desactiva los mensajes de debug
    /// </summary>
    /// <param name="show">Si o No</param>
    public void setDebug(bool show) {
        // This sets the flag on the static instance, so call it through LibraryManager; a
        // component added by hand keeps its own flag.
        ShadowLibraryManager._useLog = show;
    }

    #region TIEMPO
    /// <summary>
    /// Esperar cierto tiempo
    /// </summary>
    /// <param name="time">Cuantos segundos esperar</param>
    /// <param name="notifyOnEnd">Enviar notificacion waitTimeEnd al terminar?</param>
    public void wait(float time, bool notifyOnEnd) {
        // The flag is read when the wait finishes, so a later call changes it for any wait still
        // pending.
        _notifyEndOfWait = notifyOnEnd;
        wait(time);
    }

    /// <summary>
    /// Esperar cierto tiempo
    /// </summary>
    /// <param name="time">Cuantos segundos esperar</param>
    private void wait(float time) {
        waitTime = time;
        // The duration is captured at the coroutine's first yield, which runs during this call.
        StartCoroutine("waitForTime");
    }

    private IEnumerator waitForTime() {
        yield return new WaitForSeconds(waitTime);

        if (_notifyEndOfWait)
            NotificationCenter.DefaultCenter.PostNotification(this, "waitTimeEnd");
    }

    #endregion

    #region DEBUG
    /// <summary>
    /// Muestra un mensaje en debug
    /// </summary>
    /// <param name="msg">El mensaje a enviar</param>
    public void debugLog(string msg){
        if(_useLog)
            Debug.Log(msg);
    }

    #endregion

    #region OBJETOS

    /// <summary>
    /// Ocultar/mostrar objetos (colocando o no sus renderer en enabled)
    /// </summary>
    /// <param name="go">El GameObject en escena</param>
    /// <param name="visible">Si o No</param>
    public void toggleVisibility(GameObject go, bool visible)
    {
        // This includes go itself; inactive children are skipped because includeInactive is not
        // passed.
        var objs = go.GetComponentsInChildren<Renderer>(); // Obtenemos todos los componentes de tipo Renderer del objeto a Ocultar
        foreach (Renderer r in objs) {
            r.enabled = visible; // Ocultamos el mesh del objeto
        }
    }

    /// <summary>
    /// Activa/desactiva los colliders de los objetos
    /// </summary>
    /// <param name="go">El GameObject en escena</param>
    /// <param name="enable">Si o No</param>
    public void toggleCollider(GameObject go, bool enable) {
        // Like toggleVisibility, this covers go and only its active children.
        var objs = go.GetComponentsInChildren<Collider>(); // Obtenemos todos los componentes de tipo Collider del objeto a Ocultar
        foreach (Collider c in objs) {
            c.enabled = enable; // Activamos/desactivamos los collider del objeto
        }
    }

    #endregion

    #region ANIMACIONES

    public void setAnimationSpeed(Animation ani, float velocidad) {
        // Only the default clip's speed changes; other clips keep theirs. A missing default clip
        // throws.
        ani[ani.clip.name].speed = velocidad;
    }

    public void setAnimationSpeedInGameObject(GameObject go, float velocidad) {
        // This searches go only, not its children.
        Animation[] animaciones = go.GetComponents<Animation>();

        foreach (Animation ani in animaciones) {
            ani[ani.clip.name].speed = velocidad;
        }
    }

    #endregion

    #region DISTANCES

    /// <summary>
    /// Obtiene la distancia 2D entre 2 vectores con sus Ejes definidos
    /// </summary>
    /// <param name="referencia">El objeto referencia</param>
    /// <param name="objeto">El objeto a medir distancia desde la referencia</param>
    /// <param name="Eje1">El primer eje para medir la distancia</param>
    /// <param name="Eje2">El segundo eje para medir la distancia</param>
    /// <returns>La distancia o -1 si hay un error con los ejes</returns>
    public float get2DDistanceBetween(GameObject referencia, GameObject objeto, char Eje1, char Eje2) {
        // Axis letters are case-insensitive. Example: reference (1,2,9) and object (4,6,0) with
        // 'x','y' compare (1,2) and (4,6), giving 5.
        float val1 = 0, val2 = 0, val3 = 0, val4 = 0;

        if (Eje1 == 'x' || Eje1 == 'X') {
            val1 = referencia.transform.position.x;
            val3 = objeto.transform.position.x;
        } else
            if (Eje1 == 'y' || Eje1 == 'Y') {
                val1 = referencia.transform.position.y;
                val3 = objeto.transform.position.y;
            } else
            if (Eje1 == 'z' || Eje1 == 'Z') {
                val1 = referencia.transform.position.z;
                val3 = objeto.transform.position.z;
            } else {
                // -1 cannot be a real distance, so callers can test for it.
                Debug.LogError("EJE 1 NO VALIDO");
                return -1;
            }

        if (Eje2 == 'x' || Eje2 == 'X') {
            val2 = referencia.transform.position.x;
            val4 = objeto.transform.position.x;
        } else
            if (Eje2 == 'y' || Eje2 == 'Y') {
                val2 = referencia.transform.position.y;
                val4 = objeto.transform.position.y;
            } else
            if (Eje2 == 'z' || Eje2 == 'Z') {
                val2 = referencia.transform.position.z;
                val4 = objeto.transform.position.z;
            } else {
                Debug.LogError("EJE 2 NO VALIDO");
                return -1;
            }

        Vector2 v1 = new Vector2(val1, val2);
        Vector2 v2 = new Vector2(val3, val4);

        return Vector2.Distance(v1, v2);
    }

    /// <summary>
    /// Calcular la distancia 3D entre 2 posiciones de 2 objetos
    /// </summary>
    /// <param name="referencia">El objeto referencia</param>
    /// <param name="objeto">El objeto a medir distancia desde la referencia</param>
    /// <returns>La distancia 3D</returns>
    public float get3DDistanceBetween(GameObject referencia, GameObject objeto) {
        return Vector3.Distance(referencia.transform.position, objeto.transform.position);
    }

    #endregion

    #region IF SIMULADOS
    /// <summary>
    /// Se supone que comparar puede ser igual a varios resultados
    /// </summary>
    /// <param name="comparar">El elemento a comparar</param>
    /// <param name="resultados">Los posibles resultados del element a comparar</param>
    /// <returns>si se cumple alguna de las condiciones o no</returns>
    public bool multiIf(System.Object comparar, params System.Object[] resultados) {
        bool resultado = false;
        int conteo = 0;

        foreach (System.Object o in resultados) {
            // Types must match exactly: comparing int 3 with 3L throws instead of returning false.
            // Every element is checked even after a match; an empty list returns false; a null
            // element or null comparar throws.
            if (o.GetType() == comparar.GetType()) {
                if (o.Equals(comparar)) {
                    resultado = true;
                }
                conteo++;
            } else {
                // The index in the message counts from 1.
                throw new Exception("Error en el tipo de datos a comparar! " + comparar.GetType() + " - " + o.GetType() + " [" + (conteo + 1) + "]");
            }
        }

        return resultado;
    }
    #endregion

    #region GUI iPhone

    /// <summary>
    /// Acomodar posicion de los objetos de GUI
    /// </summary>
    /// <param name="posLeft">Posicion izq</param>
    /// <param name="posUp">Posicion superior</param>
    /// <param name="ancho">Ancho del recuadro a colocar</param>
    /// <param name="alto">Alto del recuadro a colocar</param>
    /// <param name="resolucionImagenesGUI">Resolucion original de las imagenes (820,480 para iPhone4)</param>
    /// <returns></returns>
    public Rect colocarGUIBotonRelativo(float posLeft, float posUp, float ancho, float alto, Vector2 resolucionImagenesGUI){
        // The *100 and /100 cancel, so each value is a fraction of the design resolution. Example:
        // design 800x480, screen 1600x960, posLeft 400, ancho 80 give x = -800 + 0.5*1600 = 0 and
        // width 160.
        float left = ((posLeft * 100) / resolucionImagenesGUI.x) / 100;
        float top = ((posUp * 100) / resolucionImagenesGUI.y) / 100;
        float width = ((ancho * 100) / resolucionImagenesGUI.x) / 100;
        float height = ((alto * 100) / resolucionImagenesGUI.y) / 100;

        // The origin is shifted by half the screen, so the rectangle is measured from the screen
        // centre.
        return new Rect(Screen.width / -2f + left * Screen.width, Screen.height / -2f + top * Screen.height, width * Screen.width, height * Screen.height);
    }
    #endregion
    #region CODIFICACION
    /// <summary>
    /// Codificar un String a AES256
    /// </summary>
    /// <param name="texto">El string a codificar</param>
    /// <param name="sharedSecretKey">La key compartida</param>
    /// <returns></returns>
    public string codificar(string texto, string sharedSecretKey) {
        // Output format and key handling depend entirely on Crypto; descodificar needs the same
        // key to reverse it.
        return Crypto.EncryptStringAES(texto, sharedSecretKey);
    }

    /// <summary>
    /// Descodificar un String de AES256
    /// </summary>
    /// <param name="codigo">El string a descodificar</param>
    /// <param name="sharedSecretKey">La key compartida</param>
    /// <returns></returns>
    public string descodificar(string codigo, string sharedSecretKey) {
        return Crypto.DecryptStringAES(codigo, sharedSecretKey);
    }

    /// <summary>
    /// Codificar un string a base64
    /// </summary>
    /// <param name="text">El string a codificar</param>
    /// <returns></returns>
    public string codeStringToBASE64string(string text) {
        // A null text throws ArgumentNullException.
        byte[] textBytes = System.Text.Encoding.UTF8.GetBytes(text);
        return System.Convert.ToBase64String(textBytes);
    }
    /// <summary>
    /// Codificar un string a base64 a bytes
    /// </summary>
    /// <param name="text">El string a codificar</param>
    /// <returns></returns>
    public byte[] codeStringToBASE64bytes(string text) {
        // Returns plain UTF-8 bytes with no Base64 step; decodeStringFromBASE64(byte[]) reverses
        // it.
        return System.Text.Encoding.UTF8.GetBytes(text);
    }

    /// <summary>
    /// Descodificar un string codificado a base64
    /// </summary>
    /// <param name="B64text">El string codificado</param>
    /// <returns></returns>
    public string decodeStringFromBASE64(string B64text)
    {
        // Throws FormatException when the input is not valid Base64.
        byte[] base64Bytes = System.Convert.FromBase64String(B64text);
        return System.Text.Encoding.UTF8.GetString(base64Bytes);
    }

    /// <summary>
    /// Descodificar un string pasado en bytes
    /// </summary>
    /// <param name="B64bytes">El string codificado</param>
    /// <returns></returns>
    public string decodeStringFromBASE64(byte[] B64bytes){
        return System.Text.Encoding.UTF8.GetString(B64bytes);
    }

    #endregion

}
