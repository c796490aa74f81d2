/*
 * Runs a photo-sharing screen that is hidden until a muestraGUIShare notification arrives, then
 * lets the user send the last saved photo to a web form, Facebook or Twitter. OnGUI reads
 * estadoShare on every call and draws the panel for that value, while the button handlers and
 * three publishing coroutines write new values into it. The coroutines load the photo file named
 * by the rutaUltimaFoto preference and report their result only by changing estadoShare.
 * NotificationCenter messages posted on opening and closing let other objects disable or restore
 * the photo view and the main buttons.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Net.Sockets;
using System.Text.RegularExpressions;

/// <summary>
/// Share screen driven by estadoShare: 0 intro, 1 pick channel, 2 web form, 21 sending, 22 invalid
/// form, 3/4 start Facebook/Twitter, 5 web done, 6 posted, 7 login or send failed. OnGUI only draws
/// while mostrarShare is true.
/// </summary>
public class guiCompartir : MonoBehaviour
{
    public float logTime;
    /// <summary>
    /// Current screen of the share flow. Besides the values in the class summary, 31 and 41 mean a
    /// Facebook or Twitter coroutine is running; no OnGUI block draws them, so the screen stays
    /// blank until that coroutine moves it on.
    /// </summary>
    public int estadoShare;
    public Texture fondo, advertencia1, advertencia2, advertencia3, advertencia4, advertencia5, advertencia6, advertencia7,
    texMsgEnviando, texMsgErrorEnviando, texPreloader, checkboxTexture ;
    public Texture2D bAceptarTexture;
    public Rect b1Rect, b2Rect, b3Rect, b4Rect, b5Rect, b6Rect, bPRect, bCheckBoxRect, bCheckBoxRect2, advertencia1Rect,
    msgCompartida, msgCompartida_b1, msgCompartida_b2, rectMsgEnviando, rectMsgErrorEnviando, rectPreloader;
    
    Texture2D lastResponseTexture;
	string lastResponse = string.Empty;
	public string ApiQuery = string.Empty;
    /// <summary>
    /// Acceptance checkbox on the web form; the web submit button only works while it is ticked and
    /// validarFormulario passes.
    /// </summary>
    bool aceptarCheckBox =  false;
    /// <summary>
    /// Second form checkbox; it is sent unchanged as the no_recibir_info field and does not gate
    /// submission.
    /// </summary>
    bool aceptarCheckBox2 = false;

    public Rect b7Rect, b8Rect, positionNombre, positionApellido, positionMail, positionTelefono, positionDNI,positionTitulo;

    /// <summary>
    /// Master switch for OnGUI. The close buttons clear it, and muestraGUIShare sets it again.
    /// </summary>
    public bool mostrarShare = false;
    float originalWidth;
    float originalHeight;
    /// <summary>
    /// Per-axis factor from the 480 x 800 design layout to the real screen, used so every Rect
    /// field can be written in design units.
    /// </summary>
    private Vector3 GUIscale;
    /// <summary>
    /// GUI matrix captured in Start, restored after each scaled block so later drawing in the same
    /// call uses raw screen pixels.
    /// </summary>
    private Matrix4x4 svMat;

    public GUIStyle estiloBtnTransparente, estiloCajasTexto;

    /// <summary>
    /// The underscored fields hold the placeholder texts; the form code tells an untouched field
    /// from a typed one by comparing its value with them.
    /// </summary>
    private string nombre, apellido, mail, telefono, dni, titulo,
    _nombre,_apellido,_mail,_telefono,_dni,_titulo;

    bool isInit = false;

    /// <summary>
    /// Prefills the form from earlier submissions, fixes the GUI scale and registers for the
    /// notification that opens the screen.
    /// </summary>
    void Start()
    {
        _nombre = "Nombre";
        _apellido = "Apellidos";
        _mail = "Email";
        _telefono = "Telefono";
        _dni = "DNI";
        _titulo = "Título de la foto";
        // GetString returns an empty string for a missing key, so a first run or an empty saved
        // value falls back to the placeholder text.
        nombre = PlayerPrefs.GetString("form_nombre");
        if(nombre == string.Empty)
        {
            nombre = _nombre;
        }
        apellido = PlayerPrefs.GetString("form_apellido");
        if (apellido == string.Empty)
        {
            apellido = _apellido;
        }
        mail = PlayerPrefs.GetString("form_mail");
        if (mail == string.Empty)
        {
            mail = _mail;
        }
        telefono = PlayerPrefs.GetString("form_telefono");
        if (telefono == string.Empty)
        {
            telefono = _telefono;
        }
        dni = PlayerPrefs.GetString("form_dni");
        if (dni == string.Empty)
        {
            dni = _dni;
        }
        titulo = PlayerPrefs.GetString("form_titulo");
        if (titulo == string.Empty)
        {
            titulo = _titulo;
        }
        originalWidth = 480f;
        originalHeight = 800f;

        // Worked example: a 1080 x 1920 screen gives a scale of 2.25 by 2.4. The factor is
        // computed once here, so it reflects the resolution at Start.
        GUIscale.x = Screen.width / originalWidth;
        GUIscale.y = Screen.height / originalHeight;
        GUIscale.z = 1f;

        svMat = GUI.matrix;
        estadoShare = 0;
        mostrarShare = false;
        aceptarCheckBox = false;
        // The observer is registered under the name of the private method below, which is what
        // makes mostrarShare true and shows the screen.
        NotificationCenter.DefaultCenter.AddObserver(this, "muestraGUIShare");
    }

    /// <summary>
    /// Opens the share screen and tells other objects to freeze the photo and hide their buttons;
    /// the close buttons in states 0 and 1 post the matching habilitarFoto and muestraBotonesGUI
    /// messages.
    /// </summary>
    private void muestraGUIShare()
    {
        mostrarShare = true;
        NotificationCenter.DefaultCenter.PostNotification(this, "deshabilitarFoto");
        NotificationCenter.DefaultCenter.PostNotification(this, "ocultaBotonesGUI");
    }

    /// <summary>
    /// Rejects the form when a required field is empty or still shows its placeholder, so text such
    /// as Email can never be submitted. Telefono and DNI are not checked. The email format test
    /// runs last, after the cheap checks.
    /// </summary>
    private bool validarFormulario()
    {
        if (nombre == _nombre || nombre == string.Empty)
        {
            return false;
        }
        if (apellido == _apellido || apellido == string.Empty)
        {
            return false;
        }
        if (mail == _mail || mail == string.Empty)
        {
            return false;
        }
        if (titulo == _titulo || titulo == string.Empty)
        {
            return false;
        }
        if (!emailIsValid(mail))
        {
            return false;
        }
        return true;
    }

    public static bool emailIsValid(string email)
    {
        // The pattern is not anchored, so IsMatch alone would accept any text that merely contains
        // an address; the Replace check below closes that gap.
        string expresion = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
        if (Regex.IsMatch(email, expresion))
        {
            if (Regex.Replace(email, expresion, String.Empty).Length == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }

    }


    /// <summary>
    /// The state checks are separate ifs rather than else-ifs, so a button that moves to a later
    /// state has that state drawn in the same call; pressing button 1 in state 0, for example,
    /// draws the channel picker immediately.
    /// </summary>
    void OnGUI()
    {
        if (mostrarShare)
        {
            if (estadoShare == 0)
            {
                // Rects such as advertencia1Rect are in 480 x 800 design units; this matrix
                // stretches them to the screen and svMat undoes it at the end of the block.
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale);

                GUI.Box(advertencia1Rect, advertencia1, "");
                if (GUI.Button(b1Rect, string.Empty, estiloBtnTransparente))
                {
                    Debug.Log("PULSADO EL BOTON 1");
                    estadoShare = 1;
                    NotificationCenter.DefaultCenter.PostNotification(this, "HacerCopiaDeFoto");
                }
                // Closing from the intro posts the same restoring messages as the channel screen,
                // plus HacerCopiaDeFoto, which the forward button also posts.
                if (GUI.Button(b2Rect, string.Empty, estiloBtnTransparente))
                {
                    Debug.Log("PULSADO EL BOTON 2");
                    mostrarShare = false;
                    estadoShare = 0;
                    NotificationCenter.DefaultCenter.PostNotification(this, "habilitarFoto");
                    NotificationCenter.DefaultCenter.PostNotification(this, "muestraBotonesGUI");
                    NotificationCenter.DefaultCenter.PostNotification(this, "HacerCopiaDeFoto");
                    NotificationCenter.DefaultCenter.PostNotification(this, "ocultaFoto");
                }
                GUI.matrix = svMat;
            }
            if (estadoShare == 1)
            {
                // Full-screen backgrounds are drawn before the scale matrix is applied, because
                // they use Screen.width and Screen.height in real pixels.
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), advertencia2);
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale);
                if (GUI.Button(b3Rect, string.Empty, estiloBtnTransparente))
                {
                    Debug.Log("PULSADO EL BOTON 3");
                    // The Unity object check skips logging when no analytics instance exists.
                    // Example: level 2 named Foto logs 2.4.- Foto - shareWeb.
                    if(GoogleAnalytics.instance){
                        GoogleAnalytics.instance.LogScreen(Application.loadedLevel+".4.- "+Application.loadedLevelName + " - shareWeb");
                    }
                    estadoShare = 2;
                }
                if (GUI.Button(b4Rect, string.Empty, estiloBtnTransparente))
                {
                    Debug.Log("PULSADO EL BOTON 4");
                    if(GoogleAnalytics.instance){
                        GoogleAnalytics.instance.LogScreen(Application.loadedLevel+".3.- "+Application.loadedLevelName + " - shareFaceBook");
                    }
                    estadoShare = 3;
                }
                if (GUI.Button(b5Rect, string.Empty, estiloBtnTransparente))
                {
                    Debug.Log("PULSADO EL BOTON 5");
                    if(GoogleAnalytics.instance){
                        GoogleAnalytics.instance.LogScreen(Application.loadedLevel+".2.- "+Application.loadedLevelName + " - shareTwitter");
                    }
                    estadoShare = 4;
                }
                if (GUI.Button(b6Rect, string.Empty, estiloBtnTransparente))
                {
                    Debug.Log("PULSADO EL BOTON 6");
                    mostrarShare = false;
                    estadoShare = 0;
                    NotificationCenter.DefaultCenter.PostNotification(this, "habilitarFoto");
                    NotificationCenter.DefaultCenter.PostNotification(this, "muestraBotonesGUI");
                    NotificationCenter.DefaultCenter.PostNotification(this, "ocultaFoto");
                }
                GUI.matrix = svMat;
            }

            // Web form. Each text field is named so that the focus checks below can tell which one
            // is being edited.
            if (estadoShare == 2)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), advertencia3);
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale);
            
                GUI.SetNextControlName("nombre"); 
                nombre = GUI.TextField(positionNombre,nombre ,estiloCajasTexto);

                GUI.SetNextControlName("apellido"); 
                apellido = GUI.TextField(positionApellido,apellido ,estiloCajasTexto);

                GUI.SetNextControlName("mail"); 
                mail = GUI.TextField(positionMail,mail ,estiloCajasTexto);

                GUI.SetNextControlName("titulo"); 
                titulo = GUI.TextField(positionTitulo,titulo ,estiloCajasTexto);
                // Placeholder handling runs only on Repaint, after the fields have consumed this
                // event. A focused field still showing its placeholder is cleared for typing, and
                // an unfocused empty field gets its placeholder back; for example, tapping Nombre
                // empties it and leaving it blank restores Nombre.
                if(Event.current.type == EventType.Repaint)
                {
                    if(GUI.GetNameOfFocusedControl() == "nombre"){
                        if(nombre == _nombre){
                            nombre = string.Empty;
                        }
                    }else{
                        if(nombre == string.Empty) {
                            nombre = _nombre;
                        }
                    }
                    if(GUI.GetNameOfFocusedControl() == "apellido"){
                        if(apellido == _apellido){
                            apellido = string.Empty;
                        }
                    }else{
                        if(apellido == string.Empty) {
                            apellido = _apellido;
                        }
                    }
                    if(GUI.GetNameOfFocusedControl() == "mail"){
                        if(mail == _mail){
                            mail = string.Empty;
                        }
                    }else{
                        if(mail == string.Empty) {
                            mail = _mail;
                        }
                    }
                    if(GUI.GetNameOfFocusedControl() == "telefono"){
                        if(telefono == _telefono){
                            telefono = string.Empty;
                        }
                    }else{
                        if(telefono == string.Empty) {
                            telefono = _telefono;
                        }
                    }
                    if(GUI.GetNameOfFocusedControl() == "dni"){
                        if(dni == _dni){
                            dni = string.Empty;
                        }
                    }else{
                        if(dni == string.Empty) {
                            dni = _dni;
                        }
                    }
                    if(GUI.GetNameOfFocusedControl() == "titulo"){
                        if(titulo == _titulo){
                            titulo = string.Empty;
                        }
                    }else{
                        if(titulo == string.Empty) {
                            titulo = _titulo;
                        }
                    }
                }
               
                // The checkbox is a transparent button that flips the flag; the tick texture is
                // drawn over the same Rect only while the flag is set.
                if (GUI.Button(bCheckBoxRect, string.Empty, estiloBtnTransparente))
                {
                    aceptarCheckBox = !aceptarCheckBox;
                    Debug.Log("PULSADO EL BOTON CechBox");
                }
                if(aceptarCheckBox){
                    GUI.DrawTexture(bCheckBoxRect,checkboxTexture);
                }
                if (GUI.Button(bCheckBoxRect2, string.Empty, estiloBtnTransparente))
                {
                    aceptarCheckBox2 = !aceptarCheckBox2;
                    Debug.Log("PULSADO EL BOTON CechBox2");
                }
                if(aceptarCheckBox2){
                    GUI.DrawTexture(bCheckBoxRect2,checkboxTexture);
                }
                
                if (GUI.Button(bPRect, string.Empty, estiloBtnTransparente))
                {
                    Debug.Log("PULSADO EL BOTON ACUERDO");
                    Application.OpenURL("http://www.ongejemplo.example/talrevex/condiciones-de-publicacion-de-fotos-en-la-web-de-ongejemplo/");
                }
                // The submit button keeps the same Rect in both branches: when the form is valid
                // and accepted it starts the upload, and otherwise it shows the bAceptarTexture
                // image and leads to the invalid-form notice, state 22.
                if (validarFormulario() && aceptarCheckBox)
                {
                    if (GUI.Button(b7Rect, string.Empty, estiloBtnTransparente))
                    {
                        Debug.Log("PULSADO EL BOTON 7");
                        // WebPublish sets state 5, or 7 on an error, when the request finishes; 21
                        // shows the sending screen until then.
                        StartCoroutine(WebPublish());
                        estadoShare = 21;
                    }
                }
                else
                {
                    // Built on each OnGUI call so that the invalid-state button shows
                    // bAceptarTexture instead of being transparent.
                    GUIStyle estiloBtnTransparenteBONITO = new GUIStyle();
                    estiloBtnTransparenteBONITO.normal.background = bAceptarTexture;
                    if (GUI.Button(b7Rect, string.Empty, estiloBtnTransparenteBONITO))
                    {
                        Debug.Log("PULSADO EL BOTON 7");
                        estadoShare = 22;
                    }
                }
                
                // Back returns to the channel picker without clearing what was typed.
                if (GUI.Button(b8Rect, string.Empty, estiloBtnTransparente))
                {
                    Debug.Log("PULSADO EL BOTON 8");
                    estadoShare = 1;

                }
                GUI.matrix = svMat;
            }

            // Sending overlay only; it has no buttons, so the screen leaves state 21 only when a
            // coroutine or callback changes estadoShare.
            if(estadoShare == 21){
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale);
                GUI.Box(rectMsgEnviando, texMsgEnviando, "");
                GUI.Box(rectPreloader, texPreloader, "");
                GUI.matrix = svMat;
            }
            if(estadoShare == 22){
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fondo);
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale);
                GUI.Box(advertencia1Rect, advertencia4, "");
                GUI.matrix = svMat;
                // This dismiss button is created after svMat is restored, so it covers the whole
                // real screen and any tap returns to the form with its contents kept.
                if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, estiloBtnTransparente)){
                    estadoShare = 2;
                }
            }
            // The state moves to 31 in the same call that starts the coroutine; OnGUI runs several
            // times per frame, so staying at 3 would start a new login attempt on every call.
            if (estadoShare == 3)
            {
                Debug.Log("INICIANDO FB");
                StartCoroutine(FacebookPublish());
                estadoShare = 31;
            }

            if (estadoShare == 4)
            {
                Debug.Log("INICIANDO TW");
                StartCoroutine(TwitterPublish());
                estadoShare = 41;
            }

            // Shown after a successful web upload; the first button returns to the channel picker
            // and the second opens the gallery page in the browser.
            if (estadoShare == 5)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fondo);
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale);
                GUI.Box(msgCompartida, advertencia5, "");
                if (GUI.Button(msgCompartida_b1, string.Empty, estiloBtnTransparente))
                {
                    estadoShare = 1;
                    mostrarShare = true;
                }
                if (GUI.Button(msgCompartida_b2, string.Empty, estiloBtnTransparente))
                {
                    Application.OpenURL("http://www.ongejemplo.example/talrevex/app/galeria/");
                }
                GUI.matrix = svMat;
            }

            // Shared success notice; a tap anywhere goes back to the channel picker.
            if (estadoShare == 6)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fondo);
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale);
                GUI.Box(advertencia1Rect, advertencia6, "");
                GUI.matrix = svMat;
                if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, estiloBtnTransparente))
                {
                    estadoShare = 1;
                }
            }

            // Shared failure notice for logins, web uploads and Facebook errors; a tap anywhere
            // goes back to the channel picker.
            if (estadoShare == 7)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fondo);
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GUIscale);
                GUI.Box(advertencia1Rect, advertencia7, "");
                GUI.matrix = svMat;
                if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, estiloBtnTransparente))
                {
                    estadoShare = 1;
                }
            }
        }
    }

    /// <summary>
    /// Logs in to Facebook on Android, re-encodes the saved photo as JPEG and posts it with a fixed
    /// promotional text. A failed login leaves through state 7; an error reported to
    /// completionHandler also sets state 7.
    /// </summary>
    IEnumerator FacebookPublish()
    {
        // Waits for the end of the current frame before touching the SDK, so the coroutine starts
        // after the frame that set state 31.
        yield return new WaitForEndOfFrame();
        float logTime = 0;
        Debug.Log("InitFB");
        FacebookAndroid.init(true);

        // sleep to make sure the fb SDK is init'd
        yield return new WaitForSeconds(1);

        //Hacemos login
        FacebookAndroid.setSessionLoginBehavior(FacebookSessionLoginBehavior.SSOOnly);
        Debug.Log("Login FB: " + FacebookAndroid.getAppLaunchUrl());
        // Only read permissions are requested at login; the publish permissions come from the
        // reauthorize call further down.
        FacebookAndroid.loginWithReadPermissions(new string[] { "email", "user_birthday" });

        Boolean isSessionValid = FacebookAndroid.isSessionValid();
        // Polls the session once per frame, adding up frame times; the loop ends as soon as the
        // session is valid or after about 5 seconds, which at 60 frames per second is roughly 300
        // polls.
        while (logTime < 5.0f && !isSessionValid)
        {
            yield return new WaitForEndOfFrame();
            logTime += Time.deltaTime;
            isSessionValid = FacebookAndroid.isSessionValid();
        }
        Debug.Log("Is session valid?: " + isSessionValid);
        // An invalid session ends the coroutine with the failure screen before the photo file is
        // read.
        if (isSessionValid == false || logTime >= 6)
        {
            Debug.LogError("NO SE HA PODIDO HACER LOGGIN EN FACEBOOK");
            estadoShare = 7;
            yield break;
        }
        // Posting an image needs publish permissions on top of the read permissions granted at
        // login.
        FacebookAndroid.reauthorizeWithPublishPermissions(new string[] { "publish_actions", "manage_friendlists" }, FacebookSessionDefaultAudience.Everyone);
        logTime = 0.0f;
        while (logTime < 10.0f && !isSessionValid)
        {
            yield return new WaitForEndOfFrame();
            logTime += Time.deltaTime;
        }
        Debug.Log("Is session valid?: " + isSessionValid);
        if (isSessionValid == false || logTime >= 10)
        {
            Debug.LogError("NO SE HA PODIDO HACER LOGGIN EN FACEBOOK");
            estadoShare = 7;
            yield break;
        }
        String token = FacebookAndroid.getAccessToken();
        Debug.Log("session token obtained: " + !String.IsNullOrEmpty(token));

        Debug.Log("************* MOSTRANDO DIALOGO FB *********************** ");

        string pathToImage = PlayerPrefs.GetString("rutaUltimaFoto");
        // The preference holds a path relative to persistentDataPath. File.ReadAllBytes throws if
        // the file is missing, which stops the coroutine at this point.
        byte[] bytes = System.IO.File.ReadAllBytes(Application.persistentDataPath + "/" + pathToImage);
        // The size given here is only a starting value; LoadImage resizes the texture to the
        // stored image.
        Texture2D texJPG = new Texture2D(Screen.width, Screen.height);
        texJPG.LoadImage(bytes);
        // Quality 75 on a 0 to 100 scale. The loop yields once per frame until the encoder reports
        // isDone, so the GUI keeps drawing meanwhile.
        JPGEncoder jpgenc = new JPGEncoder(texJPG, 75);
        while (!jpgenc.isDone)
        {
            yield return new WaitForEndOfFrame();
        }
        byte[] bytesJPG = jpgenc.GetBytes();
        // The texture is only needed for encoding, so it is destroyed once the bytes have been
        // taken.
        Destroy(texJPG);

        string mensaje = "¡Éste es #TALREVEX en acción! ¿Aún no le conoces? Descarga gratis la app de ONG Ejemplo en http://short.example/talrevexAndroid";
        mensaje += " Podrás rascarle la barriga, hacerle saltar, cambiarle de color o sacar un montón de fotos divertidas y compartirlas con tus amigos.";
        mensaje += " ¡La app de #TALREVEX tiene también muchas sorpresas en 3D!";
        mensaje += " ¿A qué esperas para unirte a la panda solidaria?";
        mensaje += " ¡Entra en www.talrevex.example y descubre El Mundo de TALREVEX!";

        // Shows the sending overlay while the post is handed to the SDK.
        estadoShare = 21;
        // completionHandler receives the SDK result; on error it switches the screen to state 7.
        Facebook.instance.postImage(bytesJPG, mensaje, completionHandler);
        Debug.Log("************* FOTO ENVIADA *********************** ");
        estadoShare = 6;
    }

    /// <summary>
    /// Logs in to Twitter on Android and posts the saved photo, re-encoded as JPEG, with a shorter
    /// fixed message.
    /// </summary>
    IEnumerator TwitterPublish()
    {

        // The file is read before any login, so a missing photo ends the coroutine before a login
        // dialog is shown.
        string pathToImage = PlayerPrefs.GetString("rutaUltimaFoto");
        byte[] bytes = System.IO.File.ReadAllBytes(Application.persistentDataPath + "/" + pathToImage);

        TwitterAndroid.init("TWITTER_CONSUMER_KEY", "TWITTER_CONSUMER_SECRET");

        // The login dialog is shown only when no session exists, so a user who is already logged
        // in goes straight to posting.
        if (!TwitterAndroid.isLoggedIn())
        {
            TwitterAndroid.showLoginDialog();
        }
        yield return new WaitForSeconds(1);

        // Waits frame by frame for the login to finish, for up to 30 seconds of summed frame time
        // after the first second.
        float i = 0f;
        while (!TwitterAndroid.isLoggedIn() && i < 30f)
        {
            i += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        // A timeout or a login that never completed leads to the failure screen without encoding
        // the photo.
        if (i >= 30f || !TwitterAndroid.isLoggedIn())
        {
            Debug.Log("TIMEOUT");
            estadoShare = 7;
            yield break;
        }
        // The encoding and cleanup follow the same steps as the Facebook path.
        Texture2D texJPG = new Texture2D(Screen.width, Screen.height);
        texJPG.LoadImage(bytes);
        JPGEncoder jpgenc = new JPGEncoder(texJPG, 75);
        while (!jpgenc.isDone)
        {
            yield return new WaitForEndOfFrame();
        }
        byte[] bytesJPG = jpgenc.GetBytes();
        Destroy(texJPG);

        string mensaje = "¡Éste es #TALREVEX en acción! ¿Aún no le conoces? Descarga gratis la app de @ongejemplo en  http://short.example/talrevexAndroid";

        // The sending overlay is shown for the frame in which the status update is handed to the
        // plugin.
        estadoShare = 21;
        TwitterAndroid.postStatusUpdate(mensaje, bytesJPG);
        yield return new WaitForEndOfFrame();
        estadoShare = 6;
    }

    /// <summary>
    /// Uploads the form fields and the raw photo file as a multipart POST and sets state 5 or 7
    /// from the outcome.
    /// </summary>
    IEnumerator WebPublish()
    {
        WWWForm serv = new WWWForm();
        string serverAddress = "https://www.ongejemplo.example/talrevex/wsapp/app/uploadfromapp";

        // The fields are saved before the request is sent, so Start prefills them next time even
        // if the upload fails.
        PlayerPrefs.SetString("form_nombre", nombre);
        PlayerPrefs.SetString("form_apellido", apellido);
        PlayerPrefs.SetString("form_mail", mail);
        PlayerPrefs.SetString("form_telefono", telefono);
        PlayerPrefs.SetString("form_titulo", titulo);
        PlayerPrefs.SetString("form_dni", dni);

        string pathToImage = PlayerPrefs.GetString("rutaUltimaFoto");
        // The file is sent as stored, without the JPEG re-encoding the social paths use.
        byte[] bytes = System.IO.File.ReadAllBytes(Application.persistentDataPath + "/" + pathToImage);
        Debug.Log(pathToImage);
        serv.AddField("nombre", nombre);
        serv.AddField("apellido", apellido);
        serv.AddField("email", mail);
        serv.AddField("telefono", telefono);
        serv.AddField("titulo", titulo);
        serv.AddField("dni", dni);
        serv.AddBinaryData("foto", bytes);
        // The orientation goes as the enum name, for example Portrait or LandscapeLeft.
        serv.AddField("orientacion_camara", Input.deviceOrientation.ToString());
        // bool.ToString gives True or False, so the server receives True when the second checkbox
        // is ticked.
        serv.AddField("no_recibir_info", aceptarCheckBox2.ToString());
        
        // The form is POSTed because it carries data; yielding the WWW object suspends the
        // coroutine until the request completes.
        WWW webservice = new WWW(serverAddress, serv);
        // Once the request ends, state 5 shows it shared and state 7 that it failed.
        yield return webservice;
        Debug.Log("RESPUESTA DEL SERVIDOR: " + webservice.text);
        // An empty or null error counts as success, whatever text the server returned.
        estadoShare = String.IsNullOrEmpty(webservice.error) ? 5 : 7;
    }


    /// <summary>
    /// Logs the Facebook result; an error shows the failure screen (state 7).
    /// </summary>
    private void completionHandler(string error, object result)
    {
        // A null error means the SDK reported success, and the result object is only logged.
        if (error != null)
        {
            Debug.LogError(error);
            estadoShare = 7;
        }
        else
        {
            Prime31.Utils.logObject(result);
        }
    }
}
