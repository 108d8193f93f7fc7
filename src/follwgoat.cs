using UnityEngine;
using System.Collections;

/// <summary>
/// Follows a target on the ground plane, running only while farther than 5 units away.
/// </summary>
public class follwgoat : MonoBehaviour {

	public Transform target;
	public Transform hittarget;
	public float speed;
	float animSpeed;

	bool animcheck;
	public bool hitCheck;
	public Animator anim;
	// Use this for initialization
	void Start ()
	{
		animSpeed = 0.8f;
		hitCheck = false;
		// Started by name, so it can be stopped with StopCoroutine("takepos").
		StartCoroutine ("takepos");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (hitCheck) {
			// Looks at the target's place at this object's own height, so LookAt turns only around
			// the vertical axis and the target itself is left where it is.
			Vector3 pos = hittarget.position;
			pos.y = transform.position.y;
			transform.LookAt (pos);
			anim.SetInteger ("run", 1);
		} else if (animcheck) {
			float step = speed * Time.deltaTime;
			Vector3 pos = target.position;
			pos.y = transform.position.y;
			transform.LookAt(pos);
			anim.SetInteger ("run", 1);
			// Move our position a step closer to the target.
			transform.position = Vector3.MoveTowards(transform.position, pos, step);
		}else{
			anim.SetInteger ("run", 0);
		}
	}

	/// <summary>
	/// Checks the distance once per second and starts itself again, so it repeats for as long as
	/// the object lives.
	/// </summary>
	IEnumerator takepos()
	{
		yield return new WaitForSeconds(1);
		float dst = (target.position - transform.position).magnitude;
		// Beyond 5 units it runs toward the target; within 5 units it stands still in idle.
		if (dst > 5) {
			animcheck = true;
		} else {
			animcheck = false;
		}
		StartCoroutine ("takepos");
	}

	IEnumerator hitRoutine()
	{
		yield return new WaitForSeconds(1f);
		hitCheck = false;
	}
	void OnCollisionEnter(Collision col)
	{
	}
}
