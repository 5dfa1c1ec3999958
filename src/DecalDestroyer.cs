/*
 * Destroys its own game object lifeTime seconds after the object starts, 5 seconds by default.
 */
using UnityEngine;
using System.Collections;

public class DecalDestroyer : MonoBehaviour {
	
	public float lifeTime = 5.0f;
	
	IEnumerator Start () {
	
		yield return new WaitForSeconds (lifeTime);
		
		Destroy (gameObject);
	}
}
