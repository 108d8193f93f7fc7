/*
 * Loads the Main scene in the background with activation held back, fills LevelSCR with the
 * progress, then activates the scene 0.1 seconds after loading is nearly done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Loader : MonoBehaviour {
	public Image LevelSCR;

	private AsyncOperation ASY;
	// Use this for initialization

	void Start()
	{
		StartCoroutine (LevelCoroutine ());
	}

	IEnumerator LevelCoroutine()
	{
		ASY = Application.LoadLevelAsync ("Main");
		ASY.allowSceneActivation = false;
		while (true) {
			// While activation is held, progress stops at 0.9, so dividing by 0.9 fills the bar to
			// 1.
			LevelSCR.fillAmount = ASY.progress / 0.9f;
			if(ASY.progress >= 0.9f)
			{
				StartCoroutine(CallScene());
			}
			yield return null;

		}

	}
	IEnumerator CallScene(){
		yield return new WaitForSeconds (0.1f);
		ASY.allowSceneActivation = true;
	}
}
