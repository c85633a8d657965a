using UnityEngine;

public class timedKill : MonoBehaviour {

	public float killTimer =1;
	GameObject folder;
	// Use this for initialization
	void Start () {

		folder =  GameObject.Find("_Blood");
		// Parents itself under "_Blood" and destroys itself once killTimer seconds have passed.
		transform.parent = folder.transform;

	}

	// Update is called once per frame
	void Update () {
		killTimer-= 1*Time.deltaTime;
		if (killTimer <= 0) {
						Destroy (gameObject);
				}
	}
}
