using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyParticle : MonoBehaviour {
	public float wait;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator destroyMe(){
		yield return new WaitForSeconds (wait);
		Destroy (gameObject);
	}
	/// <summary>
	/// The effect stays until the player leaves the trigger, then is removed after wait seconds.
	/// </summary>
	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "Player") {
			StartCoroutine (destroyMe ());
		}
	}
}
