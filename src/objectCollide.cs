/*
 * Scores the player's collisions with scenery props, which it tells apart by tag. A prop's first
 * hit gives it a physics body, spawns an effect, adds its points to the shared static score, plays
 * the score pop-up and updates both score texts. The prop is then retagged so it cannot score
 * again. Start zeroes the score and the per-kind counters, and the Timer class reads the score for
 * its win screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class objectCollide : MonoBehaviour {
	public GameObject water;
	public GameObject leaves;
	public GameObject sparks;
	public GameObject blast;
	public GameObject concrete;
	public GameObject scoreAdd;
	public Text scoreAdded;
	public Text Local_score;
	public Text show_score;
	//count object
	public static int countWall;
	public static int countfance;
	public static int countTree;
	public static int countstreetLight;
	public static int countwaterpoint;
	public static int countpostbox;
	public static int countentrygate;
	public static int countumbrella;
	public static int countbusstop;
	public static int countblaster;
	public static int countpipe;
	public static int countfanceM;
	public static int counttanker;
	/// <summary>
	/// Running total for the level, which Timer shows when time runs out with a win.
	/// </summary>
	public static int  score;

	// Use this for initialization
	void Start () {
		// Static values outlive the scene, so they are zeroed whenever this component starts.
		score = 0;
		countWall = 0;
		countfance = 0;
		countTree = 0;
		countstreetLight = 0;
		countwaterpoint = 0;
		countpostbox = 0;
		countentrygate = 0;
		countumbrella = 0;
		countbusstop = 0;
		countblaster = 0;
		counttanker = 0;
		countpipe = 0;
		countfanceM = 0;

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// The checks are separate ifs rather than one chain, but each scoring branch ends by retagging
	/// the prop, so no later check in the same call matches it again.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		// A wall is worth 1 point and gets a body of mass 10 so physics can push it; concrete
		// debris appears at the first contact point.
		if(col.gameObject.tag == "Wall")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 10;
			ContactPoint contact = col.contacts [0];
			Instantiate(concrete, contact.point, Quaternion.identity);
			// Finish matches none of the tags below, so later hits on this prop add nothing.
			col.gameObject.tag = "Finish";
			score++;
			scoreAdded.text = "+1";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			// The score text always gets a leading zero, whatever the score's size: a score of 12
			// shows as 012.
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countWall++;
		}
		// A pipe is handled exactly like a wall but counted separately.
		if(col.gameObject.tag == "pipe")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 10;
			ContactPoint contact = col.contacts [0];
			Instantiate(concrete, contact.point, Quaternion.identity);
			col.gameObject.tag = "Finish";
			score++;
			scoreAdded.text = "+1";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countpipe++;
		}
		// A tree gives 3 points; its leaves are moved to the trunk's position and parented to it,
		// so they follow the tree as it moves.
		if (col.gameObject.tag == "Tree")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 20;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(leaves, contact.point, Quaternion.identity);
			temp.transform.position = col.gameObject.transform.position;
			temp.transform.parent = col.gameObject.transform;
			// Retagging to Tree2 rather than Finish keeps the tree reacting; because the else-if
			// is tied to this branch, the first hit never reaches it in the same call.
			col.gameObject.tag = "Tree2";
			score = score+3;
			scoreAdded.text = "+3";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countTree++;
		}
		// Later hits on a tree spawn leaves again.
		else if(col.gameObject.tag == "Tree2")
		{
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(leaves, contact.point, Quaternion.identity);
			temp.transform.position = col.gameObject.transform.position;
			temp.transform.parent = col.gameObject.transform;
		}
		// A street light gives 4 points; its sparks stay at the contact point but are parented to
		// the light, so they move with it.
		if(col.gameObject.tag == "streetLight")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 10;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(sparks, contact.point, Quaternion.identity);
			temp.transform.parent = col.gameObject.transform;
			col.gameObject.tag = "Finish";
			score = score+4;
			scoreAdded.text = "+4";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countstreetLight++;
		}
		// A water point gives 5; the water effect is moved to the prop's own position and is not
		// parented, so it stays where the prop first stood.
		if(col.gameObject.tag == "waterpoint")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 6;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(water, contact.point, Quaternion.identity);
			temp.transform.position = col.gameObject.transform.position;
			col.gameObject.tag = "Finish";
			score = score+5;
			scoreAdded.text = "+5";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countwaterpoint++;
		}
		// Buckets give 1 point and, unlike the other props, have no counter.
		if (col.gameObject.tag == "Buckets") {
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 4;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(sparks, contact.point, Quaternion.identity);
			temp.transform.position = col.gameObject.transform.position;
			col.gameObject.tag = "Finish";
			score = score+1;
			scoreAdded.text = "+1";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
		}
			
		// The two fence tags each score 2 with a mass of 8 and keep separate counters.
		if(col.gameObject.tag == "fance")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 8;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(sparks, contact.point, Quaternion.identity);
			temp.transform.position = col.gameObject.transform.position;
			col.gameObject.tag = "Finish";
			score = score+2;
			scoreAdded.text = "+2";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countfance++;
		}
		if(col.gameObject.tag == "fanceM")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 8;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(sparks, contact.point, Quaternion.identity);
			temp.transform.position = col.gameObject.transform.position;
			col.gameObject.tag = "Finish";
			score = score+2;
			scoreAdded.text = "+2";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countfanceM++;
		}
		// Tankers and entry gates share a mass of 30 and score 5 and 7.
		if(col.gameObject.tag == "Tanker")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 30;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(sparks, contact.point, Quaternion.identity);
			temp.transform.position = col.gameObject.transform.position;
			col.gameObject.tag = "Finish";
			score = score+5;
			scoreAdded.text = "+5";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			counttanker++;
		}
		if(col.gameObject.tag == "entrygate")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 30;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(sparks, contact.point, Quaternion.identity);
			temp.transform.position = col.gameObject.transform.position;
			col.gameObject.tag = "Finish";
			score = score+7;
			scoreAdded.text = "+7";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countentrygate++;
		}
		// The blaster is worth the most, 10 points, and its blast effect stays at the contact
		// point, parented to the prop.
		if(col.gameObject.tag == "blaster")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 30;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(blast, contact.point, Quaternion.identity);
			temp.transform.parent = col.gameObject.transform;
			col.gameObject.tag = "Finish";
			score = score+10;
			scoreAdded.text = "+10";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countblaster++;
		}
		// A bus stop scores 9 with a mass of 1500, by far the heaviest body here, so collisions
		// barely move it.
		if(col.gameObject.tag == "busstop")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 1500;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(sparks, contact.point, Quaternion.identity);
			temp.transform.position = col.gameObject.transform.position;
			temp.transform.parent = col.gameObject.transform;
			col.gameObject.tag = "Finish";
			score = score+9;
			scoreAdded.text = "+9";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countbusstop++;
		}
		// An umbrella scores 8 despite a mass of only 4.
		if(col.gameObject.tag == "umbrella")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 4;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(sparks, contact.point, Quaternion.identity);
			temp.transform.position = col.gameObject.transform.position;
			col.gameObject.tag = "Finish";
			score = score+8;
			scoreAdded.text = "+8";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countumbrella++;
		}
		// A postbox scores 6; as with the street light, its sparks are parented at the contact
		// point.
		if(col.gameObject.tag == "postbox")
		{
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass = 10;
			ContactPoint contact = col.contacts [0];
			GameObject temp = Instantiate(sparks, contact.point, Quaternion.identity);
			temp.transform.parent = col.gameObject.transform;
			col.gameObject.tag = "Finish";
			score = score+6;
			scoreAdded.text = "+6";
			scoreAdd.GetComponent<Animation>().Play ("Score_text_hide");
			Local_score.text= "0" + score.ToString();
			show_score.text = "0" + score.ToString();
			countpostbox++;
		}
	}
}
