/*
 * While anything stays in its trigger, the devil laughs, plays its magic particles, starts the
 * throw animation and saves the "Devil" flag, all once. After a 1.5-second countdown, Update plays
 * a blast sound and pushes each limb and the spine with one force chosen at Start.
 */
using UnityEngine;

public class devilThrow : MonoBehaviour {
	Animator dAnim;
	bool shooting ;
	private float waitTimer = 1.5f;
	private bool shot;
	private float xForce;
	private float yForce;
	private GameObject victim;

	public GUI restart;
	public GameObject arm1;
	public GameObject arm2;
	public GameObject arm3;
	public GameObject arm4;
	public GameObject leg1;
	public GameObject leg2;
	public GameObject leg3;
	public GameObject leg4;
	public GameObject Spine;

	public AudioClip haha;
	public AudioClip boom;
	// Use this for initialization
	void Start () {
		dAnim = GetComponent<Animator> ();
		// Int arguments make Random.Range return an int below the upper bound, so x is 4000 to
		// 5999 and y 3000 to 4999; every part gets the same push.
		xForce = Random.Range (4000, 6000);
		yForce = Random.Range (3000, 5000);
	
	}
	void OnTriggerStay(Collider other){
				if (!shooting) {
			AudioSource.PlayClipAtPoint (haha, transform.position);
						transform.FindChild ("Magic").GetComponent<ParticleSystem> ().Play ();
						dAnim.SetBool ("Throw", true);
			PlayerPrefs.SetInt("Devil",1);
						shooting = true;



			
								
				}
		}

	// Update is called once per frame
	void Update () {
		if (shooting) {
			waitTimer -=1* Time.deltaTime;
		
		
			
		}
		// waitTimer only falls once shooting is set, and shot limits the blast to one frame.
		if(waitTimer < 0 && !shot){
			AudioSource.PlayClipAtPoint (boom, transform.position);
			arm1 .rigidbody.AddForce(new Vector3(xForce,yForce,0));
			arm2 .rigidbody.AddForce(new Vector3(xForce,yForce,0));
			arm3 .rigidbody.AddForce(new Vector3(xForce,yForce,0));
			arm4 .rigidbody.AddForce(new Vector3(xForce,yForce,0));
			leg1 .rigidbody.AddForce(new Vector3(xForce,yForce,0));
			leg2 .rigidbody.AddForce(new Vector3(xForce,yForce,0));
			leg3 .rigidbody.AddForce(new Vector3(xForce,yForce,0));
			leg4 .rigidbody.AddForce(new Vector3(xForce,yForce,0));
			Spine.rigidbody.AddForce(new Vector3(xForce,yForce,0));
			shot = true;
		}
	}
}
