using UnityEngine;

public class moonControl : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Runs every frame the player stays inside; the flag is just set to 1.
	/// </summary>
	void OnTriggerStay(Collider other){
		if (other.tag == "Player") {
			PlayerPrefs.SetInt("hitMoon",1);

				}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
