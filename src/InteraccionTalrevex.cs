/*
 * Animates a character that reacts to drags, touches and idleness. Update rotates it with a
 * one-finger drag, picks a looping clip whenever Base is playing, and handles sleep and wake-up.
 * The controlIdle coroutine counts idle seconds and starts the sleep. Notifications from other
 * scripts report touched body parts and turn reactions off or on while the photo controls are
 * disabled.
 */
using UnityEngine;
using System.Collections;

public class InteraccionTalrevex : MonoBehaviour {
    public GameObject vis;
	public AudioSource audio_saltar;
	public AudioSource audio_reir;
	public AudioSource audio_dormir;
	
    private bool rotado;
    private float tiempoIDLE;
    /// <summary>
    /// Seconds of idleness before the character falls asleep.
    /// </summary>
    public float inactividad = 10;
    private bool dormido;
	private bool despertando;
	
	/// <summary>
	/// True while the photo controls are disabled; touch notifications are ignored then.
	/// </summary>
	private bool guiActiva;

    // Use this for initialization
    void Start()
    {
		guiActiva = false;
		dormido = false;
        rotado = false;
        despertando = false;
		
		NotificationCenter.DefaultCenter.AddObserver(this, "somethingTouched");
		NotificationCenter.DefaultCenter.AddObserver(this, "fotoSacada");
		
		NotificationCenter.DefaultCenter.AddObserver(this, "habilitarFoto");
		NotificationCenter.DefaultCenter.AddObserver(this, "deshabilitarFoto");

        animation["Mirar"].wrapMode = WrapMode.Loop;
        animation["Bailar"].wrapMode = WrapMode.Loop;
		
        tiempoIDLE = 0;
		
		StartCoroutine("controlIdle");
		animation.Play("Base");
    }
	
	void habilitarFoto(){
		Debug.Log("habilitarFoto");
		guiActiva = false;
		dormido = false;
		tiempoIDLE = 0;
		// Started by name so that StopCoroutine("controlIdle") can stop it.
		StartCoroutine("controlIdle");
	}
	
	void deshabilitarFoto(){
		Debug.Log("deshabilitarFotoooo");
		guiActiva=true;
		// Setting dormido also ends the idle loop and lets Update queue the Dormido clip, without
		// the sleep sound.
		dormido = true;
		StopCoroutine("controlIdle");
		tiempoIDLE = 0;
	}

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            // rotar sobre el eje y
            if (touch.phase == TouchPhase.Moved)
            {
                rotado = true;
                // A drag across one full screen width turns the model -360 degrees. For example,
                // on a 1080-pixel screen a 270-pixel drag turns it -90.
                gameObject.transform.Rotate(0, touch.deltaPosition.x / Screen.width * -360, 0);
            }
        }

        if (animation.IsPlaying("Base"))
        {
            // Rounding a value in -1..1 gives -1, 0 or 1, and only values above 0.5 reach 1. Mirar
            // is therefore chosen about a quarter of the time and Bailar otherwise.
            float r = Mathf.Round(Random.Range(-1f, 1f));
            if (r>0){
			animation.CrossFade("Mirar");
            }else{
            	animation.CrossFade("Bailar");
			}
		}
		
        // Once the Dormir clip has ended, Dormido is queued and the counter is stopped so that it
        // cannot trigger again.
        if (!animation.IsPlaying("Dormir") && dormido)
        {
            animation.CrossFadeQueued("Dormido");
			StopCoroutine ("controlIdle");
		}
		
		 if (animation.IsPlaying("Dormido") && Input.touchCount>0 && dormido)
		{
            dormido = false;
			audio_dormir.Stop();
			Debug.Log("audio_dormir.Stop()");
			
			tiempoIDLE = 0;
			// Stopping before starting keeps a single counter running; two counters would each add
			// deltaTime and halve the wait.
			StopCoroutine("controlIdle");
			StartCoroutine("controlIdle");
			animation.CrossFade("Base");
        }
    }

    /// <summary>
    /// Counts frame time until the inactivity limit is passed; a wake-up or touch stops the running
    /// count and starts a new one from tiempoIDLE 0.
    /// </summary>
    IEnumerator controlIdle()
    {
        while (tiempoIDLE <= inactividad && !dormido)
        {
            // Time is added after each frame ends, so with the default of 10 the character sleeps
            // after just over ten seconds without a reset.
            yield return new WaitForEndOfFrame();
            tiempoIDLE += Time.deltaTime;
        }

        //when time is up, do something
        if (tiempoIDLE > inactividad && !dormido)
        {
            dormido = true;
			audio_dormir.Play();
			animation.CrossFade("Dormir");
        }
    }
	
	void somethingTouched(NotificationCenter.Notification n){
		if (!guiActiva){
			// Expects the notification data to hold an "objName" entry. Unknown names still reset
			// the idle count but play no reaction.
			string nomtocado = n.data["objName"].ToString();
			dormido = false;
			audio_dormir.Stop();
			tiempoIDLE = 0;
			StopCoroutine("controlIdle");
			StartCoroutine("controlIdle");
			if (nomtocado == "Cabeza") {
	            animation.CrossFade("Tocar_cabeza");
	            // Queuing Base makes Update pick Mirar or Bailar again after the reaction.
	            animation.CrossFadeQueued("Base");
	        }
	        else if (nomtocado == "Tronco") {
	            animation.CrossFade("Tocar_barriga");
				audio_reir.Play();
	            animation.CrossFadeQueued("Base");
	        }
	        else if (nomtocado == "Piernas") {
	            animation.CrossFade("Tocar_pies");
				audio_saltar.Play();
	            animation.CrossFadeQueued("Base");
	        }
		}
	}
}
