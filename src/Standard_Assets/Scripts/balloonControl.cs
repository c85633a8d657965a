/*
 * On a trigger entry by anything whose name lacks both "Clone" and "airplane", pushes the
 * "metarig" body upward, adds one to the saved "popped" count, plays a sound and removes the
 * balloon.
 */
using UnityEngine;

public class balloonControl : MonoBehaviour {

	private GameObject meta;

	public AudioClip pop;
	// Use this for initialization
	void Start () {

		meta = GameObject.Find ("metarig");

	}
	
	void OnTriggerEnter(Collider other){
		if (!other.name.Contains ("Clone")) {
			if (!other.name.Contains ("airplane")) {
				meta.rigidbody.AddForce (Vector3.up * 2500);
				PlayerPrefs.SetInt ("popped", PlayerPrefs.GetInt ("popped") + 1);
				AudioSource.PlayClipAtPoint (pop, transform.position);
				Destroy (gameObject);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
