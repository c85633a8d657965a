/*
 * A collision faster than 25 starts bleeding for good: it saves the "blood" flag, then spawns the
 * blood prefab at the neck every physics step.
 */
using UnityEngine;

public class bloodControl : MonoBehaviour {

	public GameObject blood;
	public GameObject neck;
	private bool bleeding;
	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision coll){
		if (coll.relativeVelocity.magnitude > 25) {
			bleeding = true;
			PlayerPrefs.SetInt ("blood", 1);
				}

		
	}
	void FixedUpdate () {
				if (bleeding) {
						Instantiate (blood, neck.transform.position, transform.rotation);
				}
	}
}
