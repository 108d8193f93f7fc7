/*
 * Runs one gameplay scene from stored preferences. It reads the chosen player, map, level, sound
 * flag and mode from PlayerPrefs, switches on the matching map and player, hands that player to
 * the joystick, and either uses up a life or resets to the start scenes when none remain. In mode
 * 0 it fills an objective panel and freezes time until OnokClick. It then polls static destruction
 * counters on objectCollide every two seconds, and when the level's target is met it stores unlock
 * progress and a one-to-three star grade taken from Timer.timer. Meanwhile, timed coroutines drop
 * smoke effects at a per-player point, and OnbombClick spends a stock of bombs at that same point.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Manager : MonoBehaviour {

	/// <summary>
	/// Candidate player objects. The entry at the stored selectedplayer index is given to the
	/// joystick in Awake and activated in Start, so this array, anims and forbombpoint must keep
	/// the same order.
	/// </summary>
	public GameObject[] player;
	/// <summary>
	/// Animators in the same order as player. Only the selected one is handed to the joystick.
	/// </summary>
	public Animator[] anims;
	/// <summary>
	/// Index into player, anims and forbombpoint. It is read from the selectedplayer preference in
	/// both Awake and Start, and an unset key reads as 0, the first entry.
	/// </summary>
	int selectedPlayer;
	/// <summary>
	/// Bombs left. Start resets it to 10, replacing any Inspector value, and OnbombClick counts it
	/// down to zero but not below.
	/// </summary>
	public int  noOfBomb;
	/// <summary>
	/// Prefab placed by each successful OnbombClick.
	/// </summary>
	public GameObject bomb;
	/// <summary>
	/// Prefab spawned five seconds after each bomb, as a child of bombpoint.
	/// </summary>
	public GameObject boom;

	/// <summary>
	/// Four smoke prefabs that forParticle spawns one after another, in the order p1, p2, p3, p4.
	/// </summary>
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	public GameObject p4;

	/// <summary>
	/// Scene roots for the three maps. Start turns on the one matching selectedmap 0, 1 or 2 and
	/// turns off the other two.
	/// </summary>
	public GameObject map1;
	public GameObject map2;
	public GameObject map3;

	/// <summary>
	/// One spawn point per player, indexed like player. Start copies the selected entry into
	/// bombpoint.
	/// </summary>
	public Transform[] forbombpoint;

	/// <summary>
	/// Objective panel texts, filled by level1 to level10 from the current map.
	/// </summary>
	public Text lvlname;
	public Text lvlmsg;

	/// <summary>
	/// Objective panel. Start hides it at once and shows it again only in mode 0, while time is
	/// frozen.
	/// </summary>
	public GameObject panel;

	public RawImage imageHeading;
	public RawImage imageItem;

	/// <summary>
	/// imageHeadings is indexed by level minus one, so level 4 shows imageHeadings[3]. imageItems
	/// is picked through a per-map table in Start: for example, level 3 shows item 2 on map 0, item
	/// 10 on map 1 and item 13 on map 2.
	/// </summary>
	public Texture[] imageHeadings;
	public Texture[] imageItems;

	/// <summary>
	/// Point where smoke and boom effects appear and where bombs are placed relative to. It is set
	/// near the end of Start from forbombpoint.
	/// </summary>
	Transform bombpoint;
	public Text bombtext;

	/// <summary>
	/// Cached preferences: the sound flag, the selected level (1 to 10) and the selected map (0 to
	/// 2). Start reads them, and forlevelscoreCheck and level1 to level10 branch on them.
	/// </summary>
	int music;
	int level;
	int map;
	/// <summary>
	/// Value of Timer.timer captured at the moment a target is met. It decides the star grade.
	/// </summary>
	float lasttimer;

	/// <summary>
	/// Shows the objectCollide.countWall total on each poll for level 1 of every map.
	/// </summary>
	public Text temptext;
	/// <summary>
	/// Set to star1, star2 or star3 when a target is met, matching the grade of the current run.
	/// </summary>
	public RawImage finalstar;
	public Texture star1,star2,star3;

	/// <summary>
	/// Hands the joystick component on the object named CNJoystick both the selected player object
	/// and its animator. Movement input then drives whichever character Start activates from the
	/// same index.
	/// </summary>
	void Awake()
	{
		// accessing the chosen player from stored playerprefs
		selectedPlayer=PlayerPrefs.GetInt("selectedplayer");

		GameObject joystick=GameObject.Find("CNJoystick");
		CNJoystick cj=joystick.GetComponent<CNJoystick>();
		cj.bullObject = player[selectedPlayer];
		cj.trexAnimation = anims[selectedPlayer];

	}

	/// <summary>
	/// Sets up the scene in a fixed order: map, player, panel, life check, music, the mode-0
	/// objective, then the smoke timeline, bomb point and bomb count. The early return on zero
	/// lives skips every step after the life check.
	/// </summary>
	void Start () {

		// selecting selected map by comparing to 0,1,2 
		map=PlayerPrefs.GetInt("selectedmap");
		// Any stored map value other than 0, 1 or 2 leaves all three map objects as they are in
		// the scene. The level texts, images and score checks below also match only these three
		// values.
		if(map==0)
		{
			map1.SetActive(true);
			map2.SetActive(false);
			map3.SetActive(false);
		}
		else if(map==1)
		{
			map1.SetActive(false);
			map2.SetActive(true);
			map3.SetActive(false);
		}
		else if(map==2)
		{
			map1.SetActive(false);
			map2.SetActive(false);
			map3.SetActive(true);
		}
//activating the selected player and deactivating the not chosen player
		selectedPlayer=PlayerPrefs.GetInt("selectedplayer");
		// Only the selected player is activated and tagged Dino, and every other entry is
		// deactivated. So when selectedPlayer is a valid index, exactly one character is in play.
		for(int i=0;i<player.Length;i++)
		{
			if(i==selectedPlayer)
			{
				player[i].SetActive(true);
				player[i].tag="Dino";
			}
			else
			{
				player[i].SetActive(false);
			}
		}
	// Hidden here so that modes other than 0 never show the objective panel. Mode 0 turns it back
	// on further down.
	panel.SetActive(false);
				
		GameObject soundMaster=GameObject.Find("soundMaster");
		// making the soundmaster a child of main camera
		GameObject mainCamera=GameObject.Find("Main Camera");
		// The sound object is first moved to the camera's position and then parented to the
		// camera, so it stays with the camera for the rest of the scene.
		soundMaster.transform.position=mainCamera.transform.position;
		soundMaster.transform.parent=mainCamera.transform;
		// checking for remaining lifes 
		LIfebar lifebar=soundMaster.GetComponent<LIfebar>();
		int livesLeft=lifebar.getAmountOfLives();
		// With one or more lives, the scene starts and uses up one life. At zero, the game is
		// reset instead of played.
		if(livesLeft>0)
		{ 
			lifebar.decreaseLifebar(); 
		}
		else  // if no life left it will start from first level
		{
			// Sets the fool preference to 1, requests the scene loads, and returns so that music,
			// the objective, the smoke timeline and the bomb setup are never reached in this
			// scene.
			PlayerPrefs.SetInt("fool",1);
			Application.LoadLevel("Splash");
			Application.LoadLevel("level1");
			return;
		}
		// Expected to be 1 to 10. In mode 0 any other value matches no branch, so the texts and
		// images keep their current contents but the panel is still shown and time still frozen.
		level=PlayerPrefs.GetInt("selectedlevel");

		music=PlayerPrefs.GetInt("sound");

		// A sound preference of 1 plays background audio through BGSound. Any other value,
		// including 0 from an unset key, stops it.
		if(music==1)
		{
				GameObject temp = GameObject.Find("soundMaster");
				BGSound play =temp.GetComponent<BGSound>();
				play.bgPlay ();
		}

		else
		{

				GameObject temp = GameObject.Find("soundMaster");
				BGSound play =temp.GetComponent<BGSound>();
				play.bgStop ();
		}

		// checking the mode (mode 0: levels with objectives)
		int mode=PlayerPrefs.GetInt("mode");
		// Mode 0 is the objective mode. The objective is set up for the level, then time is frozen
		// and polling for the win begins. Other modes skip all of this, so no target is ever
		// checked.
		if(mode==0)
		{

				// Each level branch writes the objective texts through levelN, then picks the
				// heading by level and the item image by map through its own index table.
				if(level==1)    // selecting the level 
				{
					level1();      // giving the level objective in level initialize
						
				imageHeading.texture=imageHeadings[0];
					// Map 0 uses item N-1 for level N for every level: level 1 shows imageItems[0]
					// and level 10 shows imageItems[9].
					if(map==0)
					{
						imageItem.texture=imageItems[0];
					}
					else if(map==1)
					{
						imageItem.texture=imageItems[1];
					}
					else if(map==2)
					{
						imageItem.texture=imageItems[4];
					}
					
				}
				else if(level==2)
				{
					level2();

					imageHeading.texture=imageHeadings[1];
					if(map==0)
					{
						imageItem.texture=imageItems[1];
					}
					else if(map==1)
					{
						imageItem.texture=imageItems[0];
					}
					else if(map==2)
					{
						imageItem.texture=imageItems[9];
					}
					
					
				}  
				else if(level==3)
				{
					level3();
					imageHeading.texture=imageHeadings[2];
					if(map==0)
					{
						imageItem.texture=imageItems[2];
					}
					else if(map==1)
					{
						imageItem.texture=imageItems[10];
					}
					else if(map==2)
					{
						imageItem.texture=imageItems[13];
					}

				}
				else if(level==4)
				{
					level4();
					imageHeading.texture=imageHeadings[3];
					if(map==0)
					{
						imageItem.texture=imageItems[3];
					}
					else if(map==1)
					{
						imageItem.texture=imageItems[2];
					}
					else if(map==2)
					{
						imageItem.texture=imageItems[3];
					}
				}
				else if(level==5)
				{
					level5();
					imageHeading.texture=imageHeadings[4];
					if(map==0)
					{
						imageItem.texture=imageItems[4];
					}
					else if(map==1)
					{
						imageItem.texture=imageItems[11];
					}
					else if(map==2)
					{
						imageItem.texture=imageItems[12];
					}
				}
				else if(level==6)
				{
					level6();
					imageHeading.texture=imageHeadings[5];
					if(map==0)
					{
						imageItem.texture=imageItems[5];
					}
					else if(map==1)
					{
						imageItem.texture=imageItems[12];
					}
					else if(map==2)
					{
						imageItem.texture=imageItems[11];
					}
				}
				else if(level==7)
				{
					level7();
					imageHeading.texture=imageHeadings[6];
					if(map==0)
					{
						imageItem.texture=imageItems[6];
					}
					else if(map==1)
					{
						imageItem.texture=imageItems[9];
					}
					else if(map==2)
					{
						imageItem.texture=imageItems[10];
					}
				}
				else if(level==8)
				{
					level8();
					imageHeading.texture=imageHeadings[7];
					if(map==0)
					{
						imageItem.texture=imageItems[7];
					}
					else if(map==1)
					{
						imageItem.texture=imageItems[3];
					}
					else if(map==2)
					{
						imageItem.texture=imageItems[0];
					}
					
				}
				else if(level==9)
				{
					level9();
					imageHeading.texture=imageHeadings[8];
					if(map==0)
					{
						imageItem.texture=imageItems[8];
					}
					else if(map==1)
					{
						imageItem.texture=imageItems[7];
					}
					else if(map==2)
					{
						imageItem.texture=imageItems[2];
					}
				}
				else if(level==10)
				{
					level10();
					imageHeading.texture=imageHeadings[9];
					if(map==0)
					{
						imageItem.texture=imageItems[9];
					}
					else if(map==1)
					{
						imageItem.texture=imageItems[4];
					}
					else if(map==2)
					{
						imageItem.texture=imageItems[1];
					}
				}

				panel.SetActive(true);
				// A time scale of 0 pauses gameplay under the panel. WaitForSeconds runs on scaled
				// time, so neither the first score poll nor the smoke timer advances until
				// OnokClick restores a scale of 1.
				Time.timeScale=0;
				// Started by its name so that the coroutine can start itself again the same way
				// when it finishes.
				StartCoroutine("forlevelscoreCheck");
		}
		// The smoke timeline runs in every mode, not only in mode 0.
		StartCoroutine(forParticle());

		// setting the bombpoint as the same place as envirement smoke effect
		bombpoint=forbombpoint[selectedPlayer];
		// setting the no of bomb
		noOfBomb=10;

		// bombpoint and noOfBomb are set after forParticle has started. That is still in time,
		// because forParticle first waits thirty seconds before it touches bombpoint.
		bombtext.text=noOfBomb.ToString();
	}

	// initial objective panel activity when ok clicked
	public void OnokClick()
	{
			// Puts back the normal time scale that Start set to 0 in mode 0, which lets the score
			// poll, the smoke delays and gameplay proceed, and hides the panel.
			Time.timeScale=1;
			panel.SetActive(false);
	}

//-------------- for checking level Score ------------------


	IEnumerator forlevelscoreCheck()
	{
			// Waits two seconds of scaled time, checks one objectCollide counter for the current
			// map and level against that level's target, and then restarts itself by name at the
			// end. Polling therefore continues for the life of this component.
			yield return new WaitForSeconds(2);

			// Each map has its own unlock key (levelUnlock1, levelUnlock2 or levelUnlock3), which
			// stores the number of the level just won. The star key number is map times ten plus
			// the level: map 0 level 1 writes level1star, and map 1 level 3 writes level13star.
			if(map==0)            // checking for highway map
			{
	
						if(level==1)   // --------------------------------------------------------------------
						{

							temptext.text=""+objectCollide.countWall;
							// This is a strict comparison, so 181 walls are needed here. Levels 6
							// to 10 on this map use >= instead: 15 postboxes already qualify at
							// level 6.
							if(objectCollide.countWall>180)         
							{

									// Records level 1 under this map's unlock key. Each later
									// branch writes its own level number to the same key, so the
									// key holds the number of the most recent level won.
									PlayerPrefs.SetInt("levelUnlock1",1);
									// The current Timer.timer is kept before that field is
									// overwritten with 1 and Timer.win is raised, so the grade
									// below uses the value from the moment of winning.
									lasttimer=Timer.timer;
									Timer.timer=1f;                    // some code so that it stops counting timer when he win level
									Timer.win=true;
									// The grade comes from lasttimer: 20 or more gives three
									// stars, at least 10 but under 20 gives two, and under 10
									// gives one. For example, 25 gives 3, 12.5 gives 2 and 4 gives
									// 1. The stored grade is overwritten only when it is not
									// already above the new one, so a better earlier result is
									// kept, while finalstar always shows this run's grade.
									int temp=PlayerPrefs.GetInt("level1star");

									if(lasttimer>=20f)
									{
										if(temp<=3)
										{
											PlayerPrefs.SetInt("level1star",3);
										}
										
										finalstar.texture=star3;
									}
									else if(lasttimer>=10f)
									{
										if(temp<=2)
										{
											PlayerPrefs.SetInt("level1star",2);
										}

										finalstar.texture=star2;
									}
									else
									{
										if(temp<=1)
										{
											PlayerPrefs.SetInt("level1star",1);
										}

										finalstar.texture=star1;
									}
							}
						}
						else if(level==2)
						{
							// Same pattern as level 1, using the fence counter with a target above
							// 150. From here on, the branches differ only in the counter, the
							// threshold, the comparison and the keys.
							if(objectCollide.countfance>150)
							{
									PlayerPrefs.SetInt("levelUnlock1",2);
									lasttimer=Timer.timer;
									Timer.timer=1f;
									Timer.win=true;
									int temp=PlayerPrefs.GetInt("level2star");

									if(lasttimer>=20f)
									{
										if(temp<=3)
										{
											PlayerPrefs.SetInt("level2star",3);
										}

										finalstar.texture=star3;
									}
									else if(lasttimer>=10f)
									{
										if(temp<=2)
										{
											PlayerPrefs.SetInt("level2star",2);
										}

										finalstar.texture=star2;
									}
									else
									{
										if(temp<=1)
										{
											PlayerPrefs.SetInt("level2star",1);
										}

										finalstar.texture=star1;
									}


							}
						}
						else if(level==3)
						{
							if(objectCollide.countTree>75)
							{
									PlayerPrefs.SetInt("levelUnlock1",3);
									lasttimer=Timer.timer;
									Timer.timer=1f;
									Timer.win=true;
									int temp=PlayerPrefs.GetInt("level3star");
									if(lasttimer>=20f)
									{
										if(temp<=3)
										{
											PlayerPrefs.SetInt("level3star",3);
										}
										
										finalstar.texture=star3;
									}
									else if(lasttimer>=10f)
									{
										if(temp<=2)
										{
											PlayerPrefs.SetInt("level3star",2);
										}
										
										finalstar.texture=star2;
									}
									else
									{
										if(temp<=1)
										{
											PlayerPrefs.SetInt("level3star",1);
										}

										finalstar.texture=star1;
									}
							}
						}
						else if(level==4)
						{
							// Street lights: 46 or more are needed, because the comparison is
							// strict.
							if(objectCollide.countstreetLight>45)
							{
									PlayerPrefs.SetInt("levelUnlock1",4);
									lasttimer=Timer.timer;
									Timer.timer=1f;
									Timer.win=true;
									int temp=PlayerPrefs.GetInt("level4star");
									if(lasttimer>=20f)
									{
										if(temp<=3)
										{
											PlayerPrefs.SetInt("level4star",3);
										}
										
										finalstar.texture=star3;
									}
									else if(lasttimer>=10f)
									{
										if(temp<=2)
										{
											PlayerPrefs.SetInt("level4star",2);
										}
										
										finalstar.texture=star2;
									}
									else
									{
										if(temp<=1)
										{
											PlayerPrefs.SetInt("level4star",1);
										}

										finalstar.texture=star1;
									}
							}
						}
						else if(level==5)
						{
							if(objectCollide.countwaterpoint>40)
							{
									PlayerPrefs.SetInt("levelUnlock1",5);
									lasttimer=Timer.timer;
									Timer.timer=1f;
									Timer.win=true;
									int temp=PlayerPrefs.GetInt("level5star");

									if(lasttimer>=20f)
									{
										if(temp<=3)
										{
											PlayerPrefs.SetInt("level5star",3);
										}
										
										finalstar.texture=star3;
									}
									else if(lasttimer>=10f)
									{
										if(temp<=2)
										{
											PlayerPrefs.SetInt("level5star",2);
										}
										
										finalstar.texture=star2;
									}
									else
									{
										if(temp<=1)
										{
											PlayerPrefs.SetInt("level5star",1);
										}

										finalstar.texture=star1;
									}
							}
						}
						else if(level==6)
						{
							// From this level to level 10 on map 0, reaching the threshold exactly
							// is enough.
							if(objectCollide.countpostbox>=15)
							{
								PlayerPrefs.SetInt("levelUnlock1",6);
								lasttimer=Timer.timer;
								Timer.timer=1f;
								Timer.win=true;
								int temp=PlayerPrefs.GetInt("level6star");
								if(lasttimer>=20f)
								{
									if(temp<=3)
									{
										PlayerPrefs.SetInt("level6star",3);
									}
									
									finalstar.texture=star3;
								}
								else if(lasttimer>=10f)
								{
									if(temp<=2)
									{
										PlayerPrefs.SetInt("level6star",2);
									}
									
									finalstar.texture=star2;
								}
								else
								{
									if(temp<=1)
									{
										PlayerPrefs.SetInt("level6star",1);
									}
									finalstar.texture=star1;
								}
							}
						}
						else if(level==7)
						{
							if(objectCollide.countentrygate>=10)
							{
								PlayerPrefs.SetInt("levelUnlock1",7);
								lasttimer=Timer.timer;
								Timer.timer=1f;
								Timer.win=true;
								int temp=PlayerPrefs.GetInt("level7star");
								if(lasttimer>=20f)
								{
									if(temp<=3)
									{
										PlayerPrefs.SetInt("level7star",3);
									}
									
									finalstar.texture=star3;
								}
								else if(lasttimer>=10f)
								{
									if(temp<=2)
									{
										PlayerPrefs.SetInt("level7star",2);
									}
									
									finalstar.texture=star2;
								}
								else
								{
									if(temp<=1)
									{
										PlayerPrefs.SetInt("level7star",1);
									}

									finalstar.texture=star1;
								}
							}
						}
						else if(level==8)
						{
							// Umbrellas: a count of 5 already satisfies this check.
							if(objectCollide.countumbrella>=5)
							{
								PlayerPrefs.SetInt("levelUnlock1",8);
								lasttimer=Timer.timer;
								Timer.timer=1f;
								Timer.win=true;
								int temp=PlayerPrefs.GetInt("level8star");
								if(lasttimer>=20f)
								{
									if(temp<=3)
									{
										PlayerPrefs.SetInt("level8star",3);
									}
									
									finalstar.texture=star3;
								}
								else if(lasttimer>=10f)
								{
									if(temp<=2)
									{
										PlayerPrefs.SetInt("level8star",2);
									}
									
									finalstar.texture=star2;
								}
								else
								{
									if(temp<=1)
									{
										PlayerPrefs.SetInt("level8star",1);
									}

									finalstar.texture=star1;
								}
							}
						}
						else if(level==9)
						{
							if(objectCollide.countbusstop>=5)
							{
								PlayerPrefs.SetInt("levelUnlock1",9);
								lasttimer=Timer.timer;
								Timer.timer=1f;
								Timer.win=true;
								int temp=PlayerPrefs.GetInt("level9star");
								if(lasttimer>=20f)
								{
									if(temp<=3)
									{
										PlayerPrefs.SetInt("level9star",3);
									}
									
									finalstar.texture=star3;
								}
								else if(lasttimer>=10f)
								{
									if(temp<=2)
									{
										PlayerPrefs.SetInt("level9star",2);
									}
									
									finalstar.texture=star2;
								}
								else
								{
									if(temp<=1)
									{
										PlayerPrefs.SetInt("level9star",1);
									}
									finalstar.texture=star1;
								}
							}
						}
						else if(level==10)
						{
							// Last map-0 level. It writes the value 10 to levelUnlock1 and the
							// grade to level10star.
							if(objectCollide.countblaster>=5)
							{
								PlayerPrefs.SetInt("levelUnlock1",10);
								lasttimer=Timer.timer;
								Timer.timer=1f;
								Timer.win=true;
								int temp=PlayerPrefs.GetInt("level10star");
								if(lasttimer>=20f)
								{
									if(temp<=3)
									{
										PlayerPrefs.SetInt("level10star",3);
									}
									
									finalstar.texture=star3;
								}
								else if(lasttimer>=10f)
								{
									if(temp<=2)
									{
										PlayerPrefs.SetInt("level10star",2);
									}
									
									finalstar.texture=star2;
								}
								else
								{
									if(temp<=1)
									{
										PlayerPrefs.SetInt("level10star",1);
									}

									finalstar.texture=star1;
								}

							}
						}
			}
			else if(map==1)
			{
					// Map 1 uses the same structure, with levelUnlock2 and star keys from
					// level11star to level20star. Level 1 needs more than 200 on the fence
					// counter.
					if(level==1)
					{
							temptext.text=""+objectCollide.countWall;
							if(objectCollide.countfance>200)
							{
									PlayerPrefs.SetInt("levelUnlock2",1);
									lasttimer=Timer.timer;
									Timer.timer=1f;
									Timer.win=true;
									int temp=PlayerPrefs.GetInt("level11star");
									if(lasttimer>=20f)
									{
										if(temp<=3)
										{
											PlayerPrefs.SetInt("level11star",3);
										}
										
										finalstar.texture=star3;
									}
									else if(lasttimer>=10f)
									{
										if(temp<=2)
										{
											PlayerPrefs.SetInt("level11star",2);
										}
										
										finalstar.texture=star2;
									}
									else
									{
										if(temp<=1)
										{
											PlayerPrefs.SetInt("level11star",1);
										}
										
										finalstar.texture=star1;
									}
									
							}
					}
					else if(level==2)
					{
						// Level 2 here needs 171 walls.
						if(objectCollide.countWall>170)
						{
							PlayerPrefs.SetInt("levelUnlock2",2);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level12star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level12star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level12star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level12star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
					else if(level==3)
					{
						if(objectCollide.countpipe>150)
						{
							PlayerPrefs.SetInt("levelUnlock2",3);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level13star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level13star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level13star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level13star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
					else if(level==4)
					{
						if(objectCollide.countTree>150)
						{
							PlayerPrefs.SetInt("levelUnlock2",4);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level14star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level14star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level14star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level14star",1);
								}
								finalstar.texture=star1;
							}
						}
					}
					else if(level==5)
					{
						// The metal-fence counter is a separate field from countfance, and it is
						// used only by map 1 level 5 and map 2 level 6.
						if(objectCollide.countfanceM>100)
						{
							PlayerPrefs.SetInt("levelUnlock2",5);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level15star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level15star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level15star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level15star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
					else if(level==6)
					{
						// From level 6 on this map, the comparisons are >= again: 40 on the tanker
						// counter qualifies.
						if(objectCollide.counttanker>=40)
						{
							PlayerPrefs.SetInt("levelUnlock2",6);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level16star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level16star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level16star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level16star",1);
								}
								finalstar.texture=star1;
							}

						}
					}
					else if(level==7)
					{
						if(objectCollide.countblaster>=30)
						{
							PlayerPrefs.SetInt("levelUnlock2",7);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level17star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level17star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level17star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level17star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
					else if(level==8)
					{
						if(objectCollide.countstreetLight>=20)
						{
							PlayerPrefs.SetInt("levelUnlock2",8);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level18star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level18star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level18star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level18star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
					else if(level==9)
					{
						if(objectCollide.countumbrella>=20)
						{
							PlayerPrefs.SetInt("levelUnlock2",9);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level19star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level19star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level19star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level19star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
					else if(level==10)
					{
						// Last map-1 level. It writes the value 10 to levelUnlock2 and the grade
						// to level20star.
						if(objectCollide.countwaterpoint>=20)
						{
							PlayerPrefs.SetInt("levelUnlock2",10);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level20star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level20star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level20star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level20star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
			}
			else if(map==2)
			{
					// Map 2 uses levelUnlock3 and star keys from level21star to level30star. Every
					// comparison on this map is strict: level 1 needs 16 on the water-outlet
					// counter.
					if(level==1)
					{
							temptext.text=""+objectCollide.countWall;
							if(objectCollide.countwaterpoint>15)
							{
								PlayerPrefs.SetInt("levelUnlock3",1);
								lasttimer=Timer.timer;
								Timer.timer=1f;
								Timer.win=true;
								int temp=PlayerPrefs.GetInt("level21star");
								if(lasttimer>=20f)
								{
									if(temp<=3)
									{
										PlayerPrefs.SetInt("level21star",3);
									}
									
									finalstar.texture=star3;
								}
								else if(lasttimer>=10f)
								{
									if(temp<=2)
									{
										PlayerPrefs.SetInt("level21star",2);
									}
									
									finalstar.texture=star2;
								}
								else
								{
									if(temp<=1)
									{
										PlayerPrefs.SetInt("level21star",1);
									}
									
									finalstar.texture=star1;
								}

							}
					}
					else if(level==2)
					{
						if(objectCollide.countblaster>30)
						{
							PlayerPrefs.SetInt("levelUnlock3",2);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level22star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level22star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level22star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level22star",1);
								}
								
								finalstar.texture=star1;
							}

						}
					}
					else if(level==3)
					{
						// The bus-stop counter must exceed 30, so 31 is the first count that wins.
						if(objectCollide.countbusstop>30)
						{
							PlayerPrefs.SetInt("levelUnlock3",3);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level23star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level23star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level23star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level23star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
					else if(level==4)
					{
						if(objectCollide.countstreetLight>60)
						{
							PlayerPrefs.SetInt("levelUnlock3",4);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level24star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level24star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level24star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level24star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
					else if(level==5)
					{
						if(objectCollide.counttanker>60)
						{
							PlayerPrefs.SetInt("levelUnlock3",5);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level25star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level25star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level25star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level25star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
					else if(level==6)
					{
						if(objectCollide.countfanceM>80)
						{
							PlayerPrefs.SetInt("levelUnlock3",6);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level26star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level26star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level26star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level26star",1);
								}
								finalstar.texture=star1;
							}
						}
					}
					else if(level==7)
					{
						if(objectCollide.countpipe>120)
						{
							PlayerPrefs.SetInt("levelUnlock3",7);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level27star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level27star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level27star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level27star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
					else if(level==8)
					{
						if(objectCollide.countWall>130)
						{
							PlayerPrefs.SetInt("levelUnlock3",8);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level28star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level28star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level28star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level28star",1);
								}
								
								finalstar.texture=star1;
							}

						}
					}
					else if(level==9)
					{
						// The highest threshold in the file along with level 10 below: 251 trees.
						if(objectCollide.countTree>250)
						{
							PlayerPrefs.SetInt("levelUnlock3",9);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level29star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level29star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level29star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level29star",1);
								}
								
								finalstar.texture=star1;
							}

						}
					}
					else if(level==10)
					{
						// Last map-2 level. It writes the value 10 to levelUnlock3 and the grade
						// to level30star.
						if(objectCollide.countfance>250)
						{
							PlayerPrefs.SetInt("levelUnlock3",10);
							lasttimer=Timer.timer;
							Timer.timer=1f;
							Timer.win=true;
							int temp=PlayerPrefs.GetInt("level30star");
							if(lasttimer>=20f)
							{
								if(temp<=3)
								{
									PlayerPrefs.SetInt("level30star",3);
								}
								
								finalstar.texture=star3;
							}
							else if(lasttimer>=10f)
							{
								if(temp<=2)
								{
									PlayerPrefs.SetInt("level30star",2);
								}
								
								finalstar.texture=star2;
							}
							else
							{
								if(temp<=1)
								{
									PlayerPrefs.SetInt("level30star",1);
								}
								
								finalstar.texture=star1;
							}
						}
					}
			}
			// Because the check restarts whatever the outcome, it runs again every two seconds
			// after a win too, repeating its writes for as long as the counter stays at or past
			// the target.
			StartCoroutine ("forlevelscoreCheck");
	}


	//---------------- Environment smokes -----------------------


	IEnumerator forParticle()
	{

		// Smoke appears at 30, 70, 110 and 150 seconds of scaled time after Start, because each
		// wait follows the previous one. Each effect is parented to bombpoint so that it moves
		// with that point.
		yield return new WaitForSeconds(30);
		GameObject temp=Instantiate(p1,bombpoint.transform.position,Quaternion.identity);
		temp.transform.parent=bombpoint;
		yield return new WaitForSeconds(40);
		GameObject temp1=Instantiate(p2,bombpoint.transform.position,Quaternion.identity);
		temp1.transform.parent=bombpoint;
		yield return new WaitForSeconds(40);
		GameObject temp2=Instantiate(p3,bombpoint.transform.position,Quaternion.identity);
		temp2.transform.parent=bombpoint;
		yield return new WaitForSeconds(40);
		GameObject temp3=Instantiate(p4,bombpoint.transform.position,Quaternion.identity);
		temp3.transform.parent=bombpoint;
	}

	public void OnbombClick()
	{
		// At zero bombs the click does nothing: no bomb, no count change and no boom.
		if(noOfBomb>0)
		{
				Vector3 temp=bombpoint.transform.position;
				// The bomb is placed one unit left of and one unit below the point, while the
				// later boom appears at the point itself.
				temp.x=temp.x-1;
				temp.y=temp.y-1;
				Instantiate(bomb,temp,Quaternion.identity);
				noOfBomb--;
				bombtext.text=noOfBomb.ToString();
				// Each click starts its own delayed effect, so three quick clicks give three
				// booms, each five seconds after its own click.
				StartCoroutine(bombParticleEffect());
		}
	}

	IEnumerator bombParticleEffect()
	{
		// The delay uses scaled time, so a frozen time scale also holds back the boom.
		yield return new WaitForSeconds(5);
		GameObject temp=Instantiate(boom,bombpoint.transform.position,Quaternion.identity);
		temp.transform.parent=bombpoint;
	}

	void Update () {

	}

	/// <summary>
	/// Writes the name and target message for level 1 on the current map. A map outside 0 to 2
	/// leaves both texts unchanged. level2 to level10 follow the same form, and the matching
	/// comparisons live in forlevelscoreCheck.
	/// </summary>
	void level1()
	{
			if(map==0)
			{
					lvlname.text="Level : 01";
					lvlmsg.text="Broke 180 wall";
			}
			else if(map==1)
			{
					lvlname.text="Level : 01 ";
					lvlmsg.text="Broke 200 Garden Fancing";
			}
			else if(map==2)
			{
					lvlname.text="Level : 01 ";
					lvlmsg.text="Broke 15 Water outlet";
			}
	}
	/// <summary>
	/// Level 2 targets: fences on map 0, walls on map 1 and the blaster counter on map 2, as
	/// checked in forlevelscoreCheck.
	/// </summary>
	void level2()
	{
			if(map==0)
			{
					lvlname.text="Level : 02 ";
					lvlmsg.text="Broke 150 Garden Fancing";
			}
			else if(map==1)
			{
					lvlname.text="Level : 02 ";
					lvlmsg.text="Broke 170 wall";
			}
			else if(map==2)
			{
					lvlname.text="Level : 02 ";
					lvlmsg.text="Broke 30 Gas tank";
			}
	}
	void level3()
	{
			if(map==0)
			{
					lvlname.text="Level : 03 ";
					lvlmsg.text="Broke 75 Tree";
			}
			else if(map==1)
			{
					lvlname.text="Level : 03 ";
					lvlmsg.text="Broke 150 Big pipe";
			}
			else if(map==2)
			{
					lvlname.text="Level : 03 ";
					lvlmsg.text="Broke 30 car";
			}
	}
	/// <summary>
	/// Level 4 texts. Map 0 and map 2 both describe street lights and signs, which
	/// forlevelscoreCheck counts through countstreetLight.
	/// </summary>
	void level4()
	{
			if(map==0)
			{
					lvlname.text="Level : 04 ";
					lvlmsg.text="Broke 45 streetlight & streetsign";
			}
			else if(map==1)
			{
					lvlname.text="Level : 04 ";
					lvlmsg.text="Broke 150 Tree";
			}
			else if(map==2)
			{
					lvlname.text="Level : 04 ";
					lvlmsg.text="Broke 60 streetlight & streetsign";
			}
	}
	void level5()
	{
			if(map==0)
			{
					lvlname.text="Level : 05 ";
					lvlmsg.text="Broke 40 water outlet";
			}
			else if(map==1)
			{
					lvlname.text="Level : 05 ";
					lvlmsg.text="Broke 100 metal Fancing";
			}
			else if(map==2)
			{
					lvlname.text="Level : 05 ";
					lvlmsg.text="Broke 60 Container";
			}
	}
	void level6()
	{
			if(map==0)
			{
					lvlname.text="Level : 06 ";
					lvlmsg.text="Broke 15 Postbox";
			}
			else if(map==1)
			{
					lvlname.text="Level : 06 ";
					lvlmsg.text="Broke 40 Container";
			}
			else if(map==2)
			{
					lvlname.text="Level : 06 ";
					lvlmsg.text="Broke 80 Metal Fancing";
			}

	}
	void level7()
	{
			if(map==0)
			{
					lvlname.text="Level : 07 ";
					lvlmsg.text="Broke 10 Highway direction board";
			}
			else if(map==1)
			{
					lvlname.text="Level : 07 ";
					lvlmsg.text="Broke 30 Gastank";
			}
			else if(map==2)
			{
					lvlname.text="Level : 07 ";
					lvlmsg.text="Broke 120 Big pipe";
			}
	}
	/// <summary>
	/// Level 8 texts. The targets for map 1 and map 2 are checked against countstreetLight and
	/// countWall.
	/// </summary>
	void level8()
	{
			if(map==0)
			{
					lvlname.text="Level : 08 ";
					lvlmsg.text="Broke 6 Garden umbrella";
			}
			else if(map==1)
			{
					lvlname.text="Level : 08 ";
					lvlmsg.text="Broke 20 Streetlight & Streetsign";
			}
			else if(map==2)
			{
					lvlname.text="Level : 08 ";
					lvlmsg.text="Broke 150 Wall";
			}
	}
	void level9()
	{
			if(map==0)
			{
					lvlname.text="Level : 09 ";
					lvlmsg.text="Broke 6 Busstop ";
			}
			else if(map==1)
			{
					lvlname.text="Level : 09 ";
					lvlmsg.text="Broke 20 Garden umbrella";
			}
			else if(map==2)
			{
					lvlname.text="Level : 09 ";
					lvlmsg.text="Broke 250 Tree";
			}
	}
	/// <summary>
	/// Level 10 texts, the last of the per-level writers called from Start.
	/// </summary>
	void level10()
	{
			if(map==0)
			{
					lvlname.text="Level : 10 ";
					lvlmsg.text="Broke 6 Gastank";
			}
			else if(map==1)
			{
					lvlname.text="Level : 10 ";
					lvlmsg.text="Broke 20 water outlet";
			}
			else if(map==2)
			{
					lvlname.text="Level : 10 ";
					lvlmsg.text="Broke 250 Garden Fancing";
			}
	}

	public void score_update()
	{

	}
}
