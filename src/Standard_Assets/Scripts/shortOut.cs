using UnityEngine;

public class shortOut : MonoBehaviour {
	ConstantForce cf;

	public AudioClip soft;
	// Use this for initialization
	void Start () {

		cf = GetComponent<ConstantForce>();

	}
	void OnCollisionEnter(Collision coll){
		if (coll.collider.tag == "Player") {
			AudioSource.PlayClipAtPoint(soft , transform.position );

			// A player hit sets z torque to 15000 only while it is under 4000, so repeated hits
			// never raise it further.
			if(cf.torque.z <4000){
				cf.torque = new Vector3(0,0,15000);
			}
			
				}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
