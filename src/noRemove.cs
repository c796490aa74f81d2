using UnityEngine;

/// <summary>
/// Keeps the background music object alive across scene loads and toggles global volume.
/// </summary>
public class noRemove : MonoBehaviour {
	private bool soundOn = true;
	void Awake () {
		DontDestroyOnLoad (transform);
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("BGSound");
		// Another BGSound is the one kept from an earlier scene, so this new copy goes.
		if (objs.Length > 1) 
		{
			Destroy(gameObject);
	    }
	}
	public void soundOnOff(){
		soundOn = !soundOn;
		if(soundOn == false){
			AudioListener.volume = 0.0f;
		}else{
			// AudioListener.volume runs from 0 to 1; 1 is full volume.
			AudioListener.volume = 1.0f;
		}
	}
	public bool getSoundOn(){
		return soundOn;
	}
}
