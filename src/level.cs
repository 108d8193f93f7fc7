/*
 * Builds the level-select screen for the map stored under selectedmap. Start reads lives, a
 * one-time no-lives flag, the unlock index and per-level star counts from PlayerPrefs. It unlocks
 * buttons up to that index and sets star textures on ten fixed slots. Half a second later a
 * coroutine swaps the ad banners through the object named addMaster. Each button handler plays the
 * click effect when the sound setting is 1, writes the choice to PlayerPrefs and loads another
 * scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;

public class level : MonoBehaviour {
	/// <summary>
	/// Read once in Start. The handlers play the click only when it equals 1, so a missing key,
	/// which reads as 0, means silence.
	/// </summary>
	private int sound;
	/// <summary>
	/// Zero-based index of the highest playable button. With a value of 2, buttons 0, 1 and 2 are
	/// open and the rest are locked. A missing key reads as 0, which still leaves the first button
	/// open.
	/// </summary>
	private int levelUnlock;
	/// <summary>
	/// Paired by index with imglvl. The unlock loop indexes both arrays with btnlvl's index, so
	/// imglvl must be at least as long as btnlvl.
	/// </summary>
	public Button[] btnlvl;
	public RawImage[] imglvl;
	/// <summary>
	/// Star slots for the ten levels on screen. The same ten slots are reused for every map; only
	/// the PlayerPrefs keys they read change.
	/// </summary>
	public RawImage imgstar1;
	public RawImage imgstar2;
	public RawImage imgstar3;
	public RawImage imgstar4;
	public RawImage imgstar5;
	public RawImage imgstar6;
	public RawImage imgstar7;
	public RawImage imgstar8;
	public RawImage imgstar9;
	public RawImage imgstar10;
	/// <summary>
	/// star1, star2 and star3 are the textures for ratings of one, two and three stars.
	/// </summary>
	public Texture star1;
	public Texture star2;
	public Texture star3;
	/// <summary>
	/// Hidden by default and shown only on the visit right after the fool flag is raised.
	/// </summary>
	public Text nolife;
	public Text life;
	private int livesLeft;

	void Start () {
		sound = PlayerPrefs.GetInt ("sound");
		livesLeft = PlayerPrefs.GetInt ("lifeleft");
		// Shows the saved lives count as stored, with no bounds check, so a missing key shows 0.
		life.text = " Lifes left : " + livesLeft.ToString();
		// One-time flag: when it is 1, the message is shown and the flag is reset to 0, so
		// returning to this screen later does not show it again.
		int fool = PlayerPrefs.GetInt ("fool");
		nolife.enabled = false;
		if(fool == 1){
			nolife.enabled = true;
			nolife.text = " No Lives Left ";
			PlayerPrefs.SetInt("fool",0);
		}
		// All lock images start hidden. If selectedmap is anything other than 0, 1 or 2, no branch
		// runs: locks stay hidden and the buttons keep their scene settings.
		for (int i = 0; i < imglvl.Length; i++) {
			imglvl[i].enabled = false;
		}
		// Maps 0, 1 and 2 read levelUnlock1, levelUnlock2 and levelUnlock3, and star keys
		// level1–10, level11–20 and level21–30. For example, map 1 slot 3 reads level13star.
		int selectedMap = PlayerPrefs.GetInt ("selectedmap");
		if(selectedMap == 0){
			levelUnlock = PlayerPrefs.GetInt ("levelUnlock1");
			for (int i = 0; i < btnlvl.Length; i++) {
				// i is zero-based while the stored value is compared inclusively, so a stored
				// value of n opens n + 1 buttons.
				if(i<= levelUnlock) {
					btnlvl [i].interactable = true;
					imglvl[i].enabled = false;
				}
				else{
					btnlvl[i].interactable = false;
					imglvl[i].enabled = true;
				}
			}
			// A stored 3, 2 or 1 picks the matching texture. Any other value, including 0 for a
			// missing key, leaves the slot's texture as set in the scene.
			int star1val = PlayerPrefs.GetInt("level1star");
			if(star1val == 3){ //3star
				imgstar1.texture = star3;
			}
			else if(star1val == 2){//2star
				imgstar1.texture = star2;
			}
			else if(star1val == 1){//1star
				imgstar1.texture = star1;
			}

			int star2val = PlayerPrefs.GetInt("level2star");
			if(star2val == 3){ //3star
				imgstar2.texture = star3;
			}
			else if(star2val == 2){//2star
				imgstar2.texture = star2;
			}
			else if(star2val == 1){//1star
				imgstar2.texture = star1;
			}

			int star3val = PlayerPrefs.GetInt("level3star");
			if(star3val == 3){ //3star
				imgstar3.texture = star3;
			}
			else if(star3val == 2){//2star
				imgstar3.texture = star2;
			}
			else if(star3val == 1){//1star
				imgstar3.texture = star1;
			}

			int star4val = PlayerPrefs.GetInt("level4star");
			if(star4val == 3){ //3star
				imgstar4.texture = star3;
			}
			else if(star4val == 2){//2star
				imgstar4.texture = star2;
			}
			else if(star4val == 1){//1star
				imgstar4.texture = star1;
			}

			int star5val = PlayerPrefs.GetInt("level5star");
			if(star5val == 3){ //3star
				imgstar5.texture = star3;
			}
			else if(star5val == 2){//2star
				imgstar5.texture = star2;
			}
			else if(star5val == 1){//1star
				imgstar5.texture = star1;
			}

			int star6val = PlayerPrefs.GetInt("level6star");
			if(star6val == 3){ //3star
				imgstar6.texture = star3;
			}
			else if(star6val == 2){//2star
				imgstar6.texture = star2;
			}
			else if(star6val == 1){//1star
				imgstar6.texture = star1;
			}

			int star7val = PlayerPrefs.GetInt("level7star");
			if(star7val == 3){ //3star
				imgstar7.texture = star3;
			}
			else if(star7val == 2){//2star
				imgstar7.texture = star2;
			}
			else if(star7val == 1){//1star
				imgstar7.texture = star1;
			}

			int star8val = PlayerPrefs.GetInt("level8star");
			if(star8val == 3){ //3star
				imgstar8.texture = star3;
			}
			else if(star8val == 2){//2star
				imgstar8.texture = star2;
			}
			else if(star8val == 1){//1star
				imgstar8.texture = star1;
			}

			int star9val = PlayerPrefs.GetInt("level9star");
			if(star9val == 3){ //3star
				imgstar9.texture = star3;
			}
			else if(star9val == 2){//2star
				imgstar9.texture = star2;
			}
			else if(star9val == 1){//1star
				imgstar9.texture = star1;
			}

			int star10val = PlayerPrefs.GetInt("level10star");
			if(star10val == 3){ //3star
				imgstar10.texture = star3;
			}
			else if(star10val == 2){//2star
				imgstar10.texture = star2;
			}
			else if(star10val == 1){//1star
				imgstar10.texture = star1;
			}
		}
		else if(selectedMap == 1){
			// Same unlock rule as map 0, using map 1's own counter.
			levelUnlock = PlayerPrefs.GetInt ("levelUnlock2");
			for (int i = 0; i < btnlvl.Length; i++) {
				if(i<= levelUnlock) {
					btnlvl [i].interactable = true;
					imglvl[i].enabled = false;
				}
				else{
					btnlvl[i].interactable = false;
					imglvl[i].enabled = true;
				}
			}
			// Star keys for map 1 are offset by ten, so slot 1 reads level11star.
			int star1val = PlayerPrefs.GetInt("level11star");
			if(star1val == 3){ //3star
				imgstar1.texture = star3;
			}
			else if(star1val == 2){//2star
				imgstar1.texture = star2;
			}
			else if(star1val == 1){//1star
				imgstar1.texture = star1;
			}
			
			int star2val = PlayerPrefs.GetInt("level12star");
			if(star2val == 3){ //3star
				imgstar2.texture = star3;
			}
			else if(star2val == 2){//2star
				imgstar2.texture = star2;
			}
			else if(star2val == 1){//1star
				imgstar2.texture = star1;
			}
			
			int star3val = PlayerPrefs.GetInt("level13star");
			if(star3val == 3){ //3star
				imgstar3.texture = star3;
			}
			else if(star3val == 2){//2star
				imgstar3.texture = star2;
			}
			else if(star3val == 1){//1star
				imgstar3.texture = star1;
			}
			
			int star4val = PlayerPrefs.GetInt("level14star");
			if(star4val == 3){ //3star
				imgstar4.texture = star3;
			}
			else if(star4val == 2){//2star
				imgstar4.texture = star2;
			}
			else if(star4val == 1){//1star
				imgstar4.texture = star1;
			}
			
			int star5val = PlayerPrefs.GetInt("level15star");
			if(star5val == 3){ //3star
				imgstar5.texture = star3;
			}
			else if(star5val == 2){//2star
				imgstar5.texture = star2;
			}
			else if(star5val == 1){//1star
				imgstar5.texture = star1;
			}
			
			int star6val = PlayerPrefs.GetInt("level16star");
			if(star6val == 3){ //3star
				imgstar6.texture = star3;
			}
			else if(star6val == 2){//2star
				imgstar6.texture = star2;
			}
			else if(star6val == 1){//1star
				imgstar6.texture = star1;
			}
			
			int star7val = PlayerPrefs.GetInt("level17star");
			if(star7val == 3){ //3star
				imgstar7.texture = star3;
			}
			else if(star7val == 2){//2star
				imgstar7.texture = star2;
			}
			else if(star7val == 1){//1star
				imgstar7.texture = star1;
			}
			
			int star8val = PlayerPrefs.GetInt("level18star");
			if(star8val == 3){ //3star
				imgstar8.texture = star3;
			}
			else if(star8val == 2){//2star
				imgstar8.texture = star2;
			}
			else if(star8val == 1){//1star
				imgstar8.texture = star1;
			}
			
			int star9val = PlayerPrefs.GetInt("level19star");
			if(star9val == 3){ //3star
				imgstar9.texture = star3;
			}
			else if(star9val == 2){//2star
				imgstar9.texture = star2;
			}
			else if(star9val == 1){//1star
				imgstar9.texture = star1;
			}
			
			int star10val = PlayerPrefs.GetInt("level20star");
			if(star10val == 3){ //3star
				imgstar10.texture = star3;
			}
			else if(star10val == 2){//2star
				imgstar10.texture = star2;
			}
			else if(star10val == 1){//1star
				imgstar10.texture = star1;
			}
		}
		else if(selectedMap == 2){
			// Same unlock rule, using map 2's counter.
			levelUnlock = PlayerPrefs.GetInt ("levelUnlock3");
			for (int i = 0; i < btnlvl.Length; i++) {
				if(i<= levelUnlock) {
					btnlvl [i].interactable = true;
					imglvl[i].enabled = false;
				}
				else{
					btnlvl[i].interactable = false;
					imglvl[i].enabled = true;
				}
			}
			// Star keys for map 2 are offset by twenty, so slot 1 reads level21star.
			int star1val = PlayerPrefs.GetInt("level21star");
			if(star1val == 3){ //3star
				imgstar1.texture = star3;
			}
			else if(star1val == 2){//2star
				imgstar1.texture = star2;
			}
			else if(star1val == 1){//1star
				imgstar1.texture = star1;
			}
			
			int star2val = PlayerPrefs.GetInt("level22star");
			if(star2val == 3){ //3star
				imgstar2.texture = star3;
			}
			else if(star2val == 2){//2star
				imgstar2.texture = star2;
			}
			else if(star2val == 1){//1star
				imgstar2.texture = star1;
			}
			
			int star3val = PlayerPrefs.GetInt("level23star");
			if(star3val == 3){ //3star
				imgstar3.texture = star3;
			}
			else if(star3val == 2){//2star
				imgstar3.texture = star2;
			}
			else if(star3val == 1){//1star
				imgstar3.texture = star1;
			}
			
			int star4val = PlayerPrefs.GetInt("level24star");
			if(star4val == 3){ //3star
				imgstar4.texture = star3;
			}
			else if(star4val == 2){//2star
				imgstar4.texture = star2;
			}
			else if(star4val == 1){//1star
				imgstar4.texture = star1;
			}
			
			int star5val = PlayerPrefs.GetInt("level25star");
			if(star5val == 3){ //3star
				imgstar5.texture = star3;
			}
			else if(star5val == 2){//2star
				imgstar5.texture = star2;
			}
			else if(star5val == 1){//1star
				imgstar5.texture = star1;
			}
			
			int star6val = PlayerPrefs.GetInt("level26star");
			if(star6val == 3){ //3star
				imgstar6.texture = star3;
			}
			else if(star6val == 2){//2star
				imgstar6.texture = star2;
			}
			else if(star6val == 1){//1star
				imgstar6.texture = star1;
			}
			
			int star7val = PlayerPrefs.GetInt("level27star");
			if(star7val == 3){ //3star
				imgstar7.texture = star3;
			}
			else if(star7val == 2){//2star
				imgstar7.texture = star2;
			}
			else if(star7val == 1){//1star
				imgstar7.texture = star1;
			}
			
			int star8val = PlayerPrefs.GetInt("level28star");
			if(star8val == 3){ //3star
				imgstar8.texture = star3;
			}
			else if(star8val == 2){//2star
				imgstar8.texture = star2;
			}
			else if(star8val == 1){//1star
				imgstar8.texture = star1;
			}
			
			int star9val = PlayerPrefs.GetInt("level29star");
			if(star9val == 3){ //3star
				imgstar9.texture = star3;
			}
			else if(star9val == 2){//2star
				imgstar9.texture = star2;
			}
			else if(star9val == 1){//1star
				imgstar9.texture = star1;
			}
			
			int star10val = PlayerPrefs.GetInt("level30star");
			if(star10val == 3){ //3star
				imgstar10.texture = star3;
			}
			else if(star10val == 2){//2star
				imgstar10.texture = star2;
			}
			else if(star10val == 1){//1star
				imgstar10.texture = star1;
			}
		}
		// The banner swap runs after Start returns rather than here, delayed by the coroutine's
		// wait.
		StartCoroutine (addCall ());
	}
	/// <summary>
	/// Waits half a second of scaled game time, then finds the ad object by its exact name
	/// addMaster. It hides the top banner and shows the bottom one. The return value of showB is
	/// not used.
	/// </summary>
	IEnumerator addCall(){
		yield return new WaitForSeconds (.5f);
		GameObject adMaster = GameObject.Find ("addMaster");
		GoogleMobileAdsDemoScript demo = adMaster.GetComponent<GoogleMobileAdsDemoScript> ();
		demo.HideBannerAds1 ();
		demo.showB ();
	}
	
	void Update () {
	
	}
	/// <summary>
	/// The click is started before the scene load. The sound object's Awake marks it to survive
	/// scene loads, so the effect can keep playing after the switch.
	/// </summary>
	public void back(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		Application.LoadLevel ("choosemap1");
	}
	/// <summary>
	/// Stores the slot number within the current map, not a global level number. The first level of
	/// map 1 is still saved as 1, and selectedmap is left as it is.
	/// </summary>
	public void level1(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedlevel", 1);
		Application.LoadLevel ("Loading");
	}
	/// <summary>
	/// Same as level1, with slot 2.
	/// </summary>
	public void level2(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedlevel", 2);
		Application.LoadLevel ("Loading");
	}
	/// <summary>
	/// Same as level1, with slot 3.
	/// </summary>
	public void level3(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedlevel", 3);
		Application.LoadLevel ("Loading");
	}

	/// <summary>
	/// Same as level1, with slot 4.
	/// </summary>
	public void level4(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedlevel", 4);
		Application.LoadLevel ("Loading");
	}

	/// <summary>
	/// Same as level1, with slot 5.
	/// </summary>
	public void level5(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedlevel", 5);
		Application.LoadLevel ("Loading");
	}

	/// <summary>
	/// Same as level1, with slot 6.
	/// </summary>
	public void level6(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedlevel", 6);
		Application.LoadLevel ("Loading");
	}
	
	/// <summary>
	/// Same as level1, with slot 7.
	/// </summary>
	public void level7(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedlevel", 7);
		Application.LoadLevel ("Loading");
	}

	/// <summary>
	/// Same as level1, with slot 8.
	/// </summary>
	public void level8(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedlevel", 8);
		Application.LoadLevel ("Loading");
	}

	/// <summary>
	/// Same as level1, with slot 9.
	/// </summary>
	public void level9(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedlevel", 9);
		Application.LoadLevel ("Loading");
	}

	/// <summary>
	/// Same as level1, with slot 10, the last slot. It matches the ten star slots read in Start.
	/// </summary>
	public void level10(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedlevel", 10);
		Application.LoadLevel ("Loading");
	}
}
