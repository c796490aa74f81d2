using UnityEngine;

public class AutoRotateObject : MonoBehaviour {
	
	private bool rotating;
	private float speed = 50.0f;
	
	public int dir = 1;
	
	// Use this for initialization
	void Start () {
		
        // Requires an Animation with a clip named idle1, otherwise Start throws.
        animation.GetClip("idle1").wrapMode = WrapMode.Loop;
        animation.Play("idle1");
		
		speed = speed + Random.Range(-10.0f, 10.0f);
		rotating = true;
	}
	
	// Update is called once per frame
	void Update () {
		// if model is not being clicked
		if (rotating){
			transform.Rotate(Vector3.up * speed * Time.deltaTime * dir);
		}
	}
	
	// this function changes the rotation of the model
	void OnMouseDown() {
		// One click stops the rotation; the next resumes it in the opposite direction.
		rotating = !rotating;
		if(rotating)
			dir = dir < 0 ? 1 : -1;
	}
}
