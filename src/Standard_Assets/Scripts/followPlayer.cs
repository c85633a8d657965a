using UnityEngine;

public class followPlayer : MonoBehaviour {

	public GameObject Player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Tracks the player in x and y but keeps its own depth.
		transform.position = new Vector3 (Player.transform.position.x, Player.transform.position.y, transform.position.z);
	}
}
