using UnityEngine;

public class airplaneControl : MonoBehaviour {

	Vector3 startPos;
	public AudioClip thunk;
	// Use this for initialization
	void Start () {
	startPos = GameObject.Find ("aStart").transform.position ;
	}

	void OnCollisionEnter(Collision coll){
		
		if (coll.collider.tag == "Player") {

			PlayerPrefs.SetInt ("hitPlane", 1);
		
		}
		

		
	}
	
	// Update is called once per frame
	void Update () {
		// Past x 25 the plane respawns at the start point, at a random whole height from 25 to 64.
		if (transform.position.x < 25) {
						startPos.y = Random.Range (25, 65);
						transform.position  = startPos;
				}
	}
}
