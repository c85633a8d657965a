using UnityEngine;

public class destroyRocks : MonoBehaviour {

	private bool kill;
	private float killtimer =1;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Touching a "Finish" collider starts a one-second countdown before the rock is destroyed.
	/// </summary>
	void OnCollisionEnter(Collision coll){
		if (coll.collider.tag == "Finish") {
			kill = true;
				}
	}
	// Update is called once per frame
	void Update () {
		if (kill) {
			killtimer -= 1*Time.deltaTime;
			if (killtimer < 0) {
				Destroy (gameObject);
			}
				}
	}
}
