/*
 * Copies the texture, shader and colour of one entry of ListaDeMateriales into a shared material,
 * starting with entry 0. The copy is repeated on each "CambiaDeColor" notification, picking either
 * a random different entry or the id sent with the notification.
 */
using UnityEngine;
using System.Collections;

public class cambiarColor : MonoBehaviour {
	public Material MaterialBaseACambiar;
	public Material[] ListaDeMateriales;
	private int idx;
	public bool random;
	
	void Start() {
		NotificationCenter.DefaultCenter.AddObserver(this, "CambiaDeColor");
		idx = 0;
		MaterialBaseACambiar.mainTexture = ListaDeMateriales[idx].mainTexture;
		MaterialBaseACambiar.shader = ListaDeMateriales[idx].shader;
		MaterialBaseACambiar.color = ListaDeMateriales[idx].color;
	}
	
	IEnumerator CambiaDeColor(NotificationCenter.Notification n) {
		// The id is parsed even in random mode, so the notification must carry a numeric id.
		int id = int.Parse (""+n.data["id"]);
		
		if(random)
		{
			int idx2 = Random.Range(0, ListaDeMateriales.Length);
			// Random.Range excludes its upper bound, and the loop rerolls, one try per frame,
			// until the pick differs from the current entry.
			while(idx==idx2)
			{
				idx2 = Random.Range(0, ListaDeMateriales.Length);
				yield return new WaitForEndOfFrame();
			}
			idx = idx2;
		}else{
			idx = id;
		}
		MaterialBaseACambiar.mainTexture = ListaDeMateriales[idx].mainTexture;
		MaterialBaseACambiar.shader = ListaDeMateriales[idx].shader;
		MaterialBaseACambiar.color = ListaDeMateriales[idx].color;
		
		yield return new WaitForEndOfFrame();
	}
}
