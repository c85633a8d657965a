/*
 * Runs a stick figure. After the Ready button, a three-second countdown shows texture two, then
 * one (removing info), then removes the counter and sets speed 6. While running, a touch starts a
 * flip that pushes up until the "Height" object's y is reached, then pushes down until the start
 * y; only after that can a new jump begin. Escape reloads the scene.
 */
using UnityEngine;

public class stickMan : MonoBehaviour {
	Animator anim;



	bool Running;
	float speed;

	public Texture two;
	public Texture one;
	
	public GameObject counter;
	public GameObject info;

	bool start;
	float runTimer = 3;

	Vector3 startPos;
	bool jump;
	GameObject height;
	bool fall;

	void Start () {
		height = GameObject.Find("Height");
		startPos = transform.position;
		anim = GetComponent <Animator>();
		speed = 3;
	}
	void OnGUI(){
				if (!start) {
						if (GUI.Button (new Rect (Screen.width*.3f, Screen.height*.25f, Screen.width*.4f, Screen.height*.1f), "Ready")) {
								start = true;
						}
				}
		}
	// Update is called once per frame
	void Update () {
		// Cleared every frame, so the animator sees Flip true only in the frame a jump starts.
		anim.SetBool ("Flip", false);
		if (!Running) {
			if(start){			runTimer -=1*Time.deltaTime;
			}
			if(runTimer <2){
				
				counter.GetComponent<GUITexture>().texture =  two;
			}
			if(runTimer <1){
				counter.GetComponent<GUITexture>().texture =  one;
				Destroy (info);
			}
			if(runTimer <0){

				Destroy (counter);
			
			 Running = true;
			}
				}
				
		if (Running) {
						anim.SetBool ("Run", true);
						speed =6;
				}
		
		if(Input.touchCount >0 && !jump && !fall && Running){
			anim.SetBool("Flip", true);
			jump = true;
		
		}
		if (fall) {
			rigidbody.AddForce(Vector3.up *-2000, ForceMode.Force);
			if(transform.position.y <= startPos.y){
				fall = false;
					}
				}
				
		if (jump) {
			rigidbody.AddForce(Vector3.up * 2000, ForceMode.Force);

			if(transform.position.y >= height.transform.position.y){
				jump = false;
				fall = true;
					}

						}
				
				if (start ) {
						rigidbody.velocity = Vector3.right * speed;
						anim.SetBool ("Walk", true);
				}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel(Application.loadedLevelName);
				}
	}
}
