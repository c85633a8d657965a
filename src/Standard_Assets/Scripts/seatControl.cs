using UnityEngine;

public class seatControl : MonoBehaviour {

	bool goBack;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reverses velocity once past x 25; below x 5 it freezes as kinematic.
		if (transform.position.x >25 &&  !goBack  ) {
			rigidbody.velocity = rigidbody.velocity * -1;
			goBack = true;

				}
		if (transform.position.x < 5) {

			rigidbody.isKinematic = true;
				}
	}
}
