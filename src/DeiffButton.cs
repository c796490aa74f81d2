/*
 * GUI texture button that loads build index targetLevel when tapped or clicked.
 */
using UnityEngine;

public class DeiffButton : MonoBehaviour {
	
	public int targetLevel;
	public float screeWRel = 10;
	
	// Use this for initialization
	void Start () {
		// Square with side Screen.width / screeWRel, centred on the anchor: width 800 and
		// screeWRel 10 give an 80-pixel square at offset -40.
		guiTexture.pixelInset = new Rect(-Screen.width / (screeWRel * 2), -Screen.width / (screeWRel * 2), Screen.width / screeWRel, Screen.width / screeWRel);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0)
    	 {
				// Only the first touch counts, and the level loads when it ends over the button.
				Touch touch = Input.touches[0];
				if(guiTexture.HitTest(new Vector3(touch.position.x, touch.position.y, 0 )))
				{
					switch (touch.phase) {
						case TouchPhase.Ended:
							Application.LoadLevel(targetLevel);
							break;
					}
				}
    	 }else if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)){
		 	Application.LoadLevel(targetLevel);	// Si es PC
		 }
	}
}
