using UnityEngine;

public class play : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void meinmenu(){

		// Loads the scene named "splash1".
		Application.LoadLevel ("splash1");
		
	}
}
