using UnityEngine;

public class hitGround : MonoBehaviour {

	public AudioClip ground;
	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision coll){
		// Plays the landing sound only for colliders tagged "Player".
		if (coll.collider.tag == "Player") {
			AudioSource.PlayClipAtPoint(ground , transform.position );
				}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
