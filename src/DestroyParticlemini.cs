using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyParticlemini : MonoBehaviour {
	public float wait;

	// Use this for initialization
	void Start () {
		// The object removes itself wait seconds after it appears.
		StartCoroutine (destroyMe ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator destroyMe(){
		yield return new WaitForSeconds (wait);
		Destroy (gameObject);
	}
}
