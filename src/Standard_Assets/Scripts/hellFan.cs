using UnityEngine;

public class hellFan : MonoBehaviour {
	public AudioClip hard;

	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision coll){
		// Only the player triggers the sound; other collisions stay silent.
		if (coll.collider.tag == "Player") {
			AudioSource.PlayClipAtPoint(hard , transform.position );
				}

	}
	// Update is called once per frame
	void Update () {
	
	}
}
