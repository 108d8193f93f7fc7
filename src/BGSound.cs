/*
 * Keeps one persistent object that plays the background music and a button-click sound. Awake
 * destroys any later duplicate. The surviving object is kept across scene loads, so other scenes
 * reach it by name or through Instance.
 */
using UnityEngine;

public class BGSound : MonoBehaviour {

	private static BGSound instance = null;
	public AudioSource background;
	public AudioSource BTSound;
	public static BGSound Instance{
		get{return instance;}
	}

	void Awake(){
		if(instance != null && instance != this){
			Destroy(this.gameObject);
			return;
		}
		else{
			instance = this;
		}
		DontDestroyOnLoad (this.gameObject);
	}

	void Start () {
	}
	
	void Update () {
	
	}

	public void bgPlay(){
		background.Play ();
	}
	public void bgStop(){
		background.Stop ();
	}
	
	public void BTEffect(){
		BTSound.Play ();
	}
}
