/*
 * Times a bomb's blast and scores what it hits. Five seconds after start, the child object is
 * removed, the bomb prefab is spawned and the Go flag is opened. While Go is open, OnTriggerStay
 * gives each tagged object inside the trigger a Rigidbody, a mass, an explosion push and points. A
 * second coroutine waits six seconds, then adds the points gathered so far to the static score on
 * the Player's objectCollide component and shows them. Tags serve as per-object state: a scored
 * object is retagged Finish, so later physics steps only push it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BombBlast : MonoBehaviour {

	public GameObject bomb;
	/// <summary>
	/// Stays false until blasty has spawned the bomb; every block in OnTriggerStay checks it, so
	/// objects already inside the trigger before then are left alone.
	/// </summary>
	bool Go;
	/// <summary>
	/// Points gathered by this blast; it is public, so a starting value can be set, and
	/// calculateScore reads it once.
	/// </summary>
	public int score;

	public GameObject water;
	public GameObject blast;
	public GameObject leaves;
	public GameObject child;

	// Use this for initialization
	void Start () {

		// StartCoroutine runs blasty up to its first wait before returning, so setting Go to false
		// afterwards still comes before the blast.
		StartCoroutine (blasty ());
		Go = false;

		StartCoroutine (calculateScore ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator blasty(){
		yield return new WaitForSeconds (5f);
		Destroy (child);
		Instantiate (bomb, transform.position, Quaternion.identity);
		Go = true;
	}



	IEnumerator calculateScore(){
		// Six seconds puts this one second after Go turns true, so only points from that first
		// second of the blast are added here; the coroutine runs once.
		yield return new WaitForSeconds (6f);
		GameObject player = GameObject.FindWithTag ("Player");
		objectCollide playerCollide = player.GetComponent<objectCollide>();
		// Example: a tree (3) and a postbox (6) give a score of 9, shown as +9; a running total of
		// 12 becomes 21, shown as 021 in both texts.
		playerCollide.scoreAdded.text = "+" +  score.ToString ();
		objectCollide.score += score;
		playerCollide.Local_score.text = "0" + objectCollide.score.ToString ();
		playerCollide.show_score.text = "0" + objectCollide.score.ToString ();
	}


	void OnTriggerStay(Collider col){
		// OnTriggerStay repeats on every physics step for each collider inside the trigger, so
		// each block retags its object to keep it from being scored twice.
		if (col.gameObject.tag == "Tree" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 20;
			score = score + 3;
			// Force 3000 from the blast centre with radius 1000; the mass set just before decides
			// how far the object is thrown.
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);

			GameObject leavesEffect = Instantiate (leaves, col.gameObject.transform.position, Quaternion.identity);
			leavesEffect.transform.position = col.gameObject.transform.position;
			// Parenting makes the leaves follow the tree as it flies.
			leavesEffect.transform.parent = col.gameObject.transform;
			col.gameObject.tag = "Tree2";
			objectCollide.countTree++;
		}


		// Because the Tree block has just retagged the object, this block and then the Finish
		// block also run in the same step, so a tree is pushed three times and gets a second
		// leaves effect then; retagged Finish, it is only pushed on later steps.
		if(col.gameObject.tag == "Tree2" && Go == true){
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);
			GameObject leavesEffect = Instantiate (leaves, col.gameObject.transform.position, Quaternion.identity);
			leavesEffect.transform.position = col.gameObject.transform.position;
			leavesEffect.transform.parent = col.gameObject.transform;
			col.gameObject.tag = "Finish";
		}



		if (col.gameObject.tag == "streetLight" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 10;
			score = score + 4;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);
			col.gameObject.tag = "Finish";
			objectCollide.countstreetLight++;
		}



		if (col.gameObject.tag == "postbox" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody>().mass = 10;
			score = score + 6;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);
			col.gameObject.tag = "Finish";
			objectCollide.countpostbox++;
		}


		if (col.gameObject.tag == "waterpoint" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 6;
			score = score + 5;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);

			GameObject waterEffect = Instantiate (water, col.gameObject.transform.position, Quaternion.identity);
			// The water effect is not parented, so it stays where the waterpoint stood.
			waterEffect.transform.position = col.gameObject.transform.position;

			col.gameObject.tag = "Finish";
			objectCollide.countwaterpoint++;
		}



		// Buckets add a point but raise no objectCollide counter.
		if (col.gameObject.tag == "Buckets" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 4;
			score = score + 1;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);
			col.gameObject.tag = "Finish";

		}


		if (col.gameObject.tag == "Wall" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 10;
			score = score + 1;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);
			col.gameObject.tag = "Finish";
			objectCollide.countWall++;
		}

		if (col.gameObject.tag == "pipe" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 10;
			score = score + 1;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);
			col.gameObject.tag = "Finish";
			objectCollide.countpipe++;
		}


		if (col.gameObject.tag == "fance" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 8;
			score = score + 2;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);
			col.gameObject.tag = "Finish";
			objectCollide.countfance++;
		}



		if (col.gameObject.tag == "fanceM" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 8;
			score = score + 2;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);
			col.gameObject.tag = "Finish";
			objectCollide.countfanceM++;
		}


		if (col.gameObject.tag == "Tanker" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 30;
			score = score + 5;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);
			col.gameObject.tag = "Finish";
			objectCollide.counttanker++;
		}
		if (col.gameObject.tag == "entrygate" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 30;
			score = score + 7;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);
			col.gameObject.tag = "Finish";
			objectCollide.countentrygate++;
		}

		if (col.gameObject.tag == "blaster" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 30;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);


			GameObject blastEffect = Instantiate (blast, col.gameObject.transform.position, Quaternion.identity);
			// The blast effect is parented so it moves with the blaster, which gives the highest
			// score, 10.
			blastEffect.transform.parent = col.gameObject.transform;

			col.gameObject.tag = "Finish";
			score = score + 10;
			objectCollide.countblaster++;
		}

		if (col.gameObject.tag == "busstop" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 15;
			score = score + 9;
			// Bus stops use a radius of 3000 instead of 1000.
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 3000f);
			col.gameObject.tag = "Finish";
			objectCollide.countbusstop++;
		}

		if (col.gameObject.tag == "umbrella" && Go == true) {
			col.gameObject.AddComponent<Rigidbody> ();
			col.gameObject.GetComponent<Rigidbody> ().mass = 4;
			score = score + 8;
			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);
			col.gameObject.tag = "Finish";
			objectCollide.countumbrella++;
		}

		// Catches every object already scored, in this step or earlier, and keeps pushing it while
		// it stays in the trigger; it needs the Rigidbody added when the object was scored.
		if (col.gameObject.tag == "Finish" && Go == true) {

			col.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (3000f, transform.position, 1000f);

		}
	}

}
