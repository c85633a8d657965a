/*
 * Launches a ragdoll in two taps: the first freezes the vertical bar and turns its sprite name
 * into yForce, the second does the same with the horizontal bar for xForce. The next frame frees
 * the body, pushes the root, each limb and the spine with that force and the seat's parent with
 * half, then counts the throw and the play. Every tenth play asks the ad manager for an
 * interstitial and fades the Blocker out.
 */
using UnityEngine;

public class throwRagdoll : MonoBehaviour {


	Vector3 startPos;
	Quaternion startRot;
	public GameObject arm1;
	public GameObject arm2;
	public GameObject arm3;
	public GameObject arm4;
	public GameObject leg1;
	public GameObject leg2;
	public GameObject leg3;
	public GameObject leg4;
	public GameObject Spine;
	bool shot;
	float xForce = 25;
	float yForce = 10;

	public GameObject wait;
	public GameObject hBar;
	public GameObject vBar;

	bool first;
	bool second;

	bool fire;

	public AudioClip boop;

	public GameObject Cam ;

	public GameObject rope1;
	public GameObject rope2;

	public GameObject seat;

	public Texture restart;

	GameObject Blocker;
	

	GameObject gameBoost;
	bool fadeAway;
	Color fader;
	
	// Use this for initialization
	void Start () {

		fader.a = 1;
		Blocker = GameObject.Find("Blocker");
		gameBoost = GameObject.Find("ChartBoostManager");
		// Both bodies stay kinematic until launch, so the ragdoll holds its pose.
		Spine.rigidbody.isKinematic = true;
		rigidbody.isKinematic =true;
		startPos = new Vector3 (7, 2.3f, 0);
		
		startRot = transform.rotation;
		
		// These match the "15" entries below and stay if a sprite name matches no case.
		xForce = 2500;
		yForce = 1000;
		vBar.GetComponent<Animator> ().SetBool ("Power", true);
	first = true;


		if (!PlayerPrefs.HasKey ("Plays")) {
			
			PlayerPrefs.SetInt("Plays",0);
			
		}



		// Plays rises by one per launch, so the tenth load after a reset shows the ad and sets the
		// count back to 0.
		if (PlayerPrefs.GetInt ("Plays") >= 10) {
			Blocker .GetComponent <MeshRenderer>().enabled = true;
			
			
			gameBoost .GetComponent <gameBoost>().gameAd = true ;
			
			PlayerPrefs.SetInt ("Plays", 0);
			fadeAway = true;


		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		if (fadeAway) {
			
			
			
			// Alpha drops 0.01 per frame, not per second: fader starts black and opaque and clears
			// in about 100 frames.
			fader.a -= .01f;
			Blocker .renderer.materials[0].color = fader;
			
			
			if(fader.a <= 0){
				fadeAway = false;
			}
			
		}

		if (shot) {

			// After launch, one finger's drag times 20 pushes arm1; a move of (3, -2) gives (60,
			// -40).
			if(Input.touchCount == 1){

				arm1.rigidbody.AddForce (new Vector3(Input.GetTouch(0).deltaPosition.x *20,Input.GetTouch(0).deltaPosition.y *20,0));

							}
				}

		rope1.GetComponent <LineRenderer>().SetPosition (0,seat.transform.position);
		rope2.GetComponent <LineRenderer>().SetPosition (0,seat.transform.position);
		// Touches are ignored while an ad impression is visible.
		if (first &&!Chartboost.CBBinding.isImpressionVisible() ) {
			if(Input.touchCount >0){
			if( Input.GetTouch(0).phase == TouchPhase.Ended){
							AudioSource.PlayClipAtPoint(boop, transform.position);

				// The bar animation cycles sprites; the frame showing at the tap picks the force.
				// "15" gives 1000 and each step down adds 150, so "10" gives 1750; "Full" gives
				// 3200.
				string powerLevel = vBar.GetComponent <SpriteRenderer>().sprite.name;
				vBar.GetComponent<Animator>().enabled = false;
				second = true;
				hBar.GetComponent <Animator>().SetBool ("Power", true);
				first = false;
				if(powerLevel == "15"){
					yForce = 1000;
				}

				if(powerLevel == "14"){
					yForce = 1150;
				}

				if(powerLevel == "13"){
					yForce = 1300;
				}

				if(powerLevel == "12"){
					yForce = 1450;
				}

				if(powerLevel == "11"){
					yForce = 1600;
				}

				if(powerLevel == "10"){
					yForce = 1750;
				}

				if(powerLevel == "9"){
					yForce = 1900;
				}

				if(powerLevel == "8"){
					yForce = 2050;
				}

				if(powerLevel == "7"){
					yForce = 2200;
				}

				if(powerLevel == "6"){
					yForce = 2350;
				}

				if(powerLevel == "5"){
					yForce = 2500;
				}

				if(powerLevel == "4"){
					yForce = 2650;
				}

				if(powerLevel == "3"){
					yForce = 2800;
				}

				if(powerLevel == "2"){
					yForce = 2950;
				}

				if(powerLevel == "1"){
					yForce = 3100;
				}

				if(powerLevel == "Full"){
					yForce = 3200;
				}
				// Ending the frame here keeps this touch from also being read by the horizontal
				// bar.
				return;
			
						}
				}
						}

		if(second && !Chartboost.CBBinding.isImpressionVisible() ){
			if(Input.touchCount>0){
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
							AudioSource.PlayClipAtPoint(boop, transform.position);

			// Same scheme for x: 2500 at "15", 225 more per step, so "10" gives 3625; "Full" gives
			// 6000.
			string pLevel = hBar.GetComponent <SpriteRenderer>().sprite.name;
			hBar.GetComponent<Animator>().enabled = false;
			 second = false;
			 fire = true;

				if(pLevel == "15"){
					xForce = 2500;
				}

				if(pLevel == "14"){
					xForce = 2725;
				}

				if(pLevel == "13"){
					xForce = 2950;
				}

				if(pLevel == "12"){
					xForce = 3175;
				}

				if(pLevel == "11"){
					xForce = 3400;
				}

				if(pLevel == "10"){
					xForce = 3625;
				}

				if(pLevel == "9"){
					xForce = 3850;
				}

				if(pLevel == "8"){
					xForce = 4075;
				}

				if(pLevel == "7"){
					xForce = 4300;
				}

				if(pLevel == "6"){
					xForce = 4525;
				}

				if(pLevel == "5"){
					xForce = 4750;
				}

				if(pLevel == "4"){
					xForce = 4975;
				}

				if(pLevel == "3"){
					xForce = 5200;
				}

				if(pLevel == "2"){
					xForce = 5425;
				}

				if(pLevel == "1"){
					xForce = 5650;
				}

				if(pLevel == "Full"){
					xForce = 6000;
				}

				fire = true;
				return;
			}
		}
			}
		// Until launch the ragdoll is pinned to startPos and its start rotation every frame.
		if (!shot) {
						transform.position = startPos;
						transform.rotation = startRot;
				}
		if (fire && !shot) {
			Spine.rigidbody.isKinematic = false;
			rigidbody.isKinematic =false;
						rigidbody.AddForce (new Vector3 (xForce, yForce, 0));
						arm1 .rigidbody.AddForce (new Vector3 (xForce, yForce, 0));
						arm2 .rigidbody.AddForce (new Vector3 (xForce, yForce, 0));
						arm3 .rigidbody.AddForce (new Vector3 (xForce, yForce, 0));
						arm4 .rigidbody.AddForce (new Vector3 (xForce, yForce, 0));
						leg1 .rigidbody.AddForce (new Vector3 (xForce, yForce, 0));
						leg2 .rigidbody.AddForce (new Vector3 (xForce, yForce, 0));
						leg3 .rigidbody.AddForce (new Vector3 (xForce, yForce, 0));
						leg4 .rigidbody.AddForce (new Vector3 (xForce, yForce, 0));
						Spine.rigidbody.AddForce (new Vector3 (xForce, yForce, 0));
			// The seat's parent gets half, e.g. (1500, 700) for a force of (3000, 1400).
			seat.transform.parent.rigidbody.AddForce(new Vector3 (xForce/2, yForce/2, 0));
						fire = false;
						shot = true;




						// A missing key starts at 1, otherwise the saved value rises by one per
						// launch.
						if (PlayerPrefs.HasKey ("Throws")) {
								
								PlayerPrefs.SetInt ("Throws", PlayerPrefs.GetInt ("Throws") + 1);
						
						}
						if (!PlayerPrefs.HasKey ("Throws")) {
								
								PlayerPrefs.SetInt ("Throws", 1);
								
						}

					if (PlayerPrefs.HasKey ("Plays")) {
							
							PlayerPrefs.SetInt ("Plays", PlayerPrefs.GetInt ("Plays") + 1);
							
					}
					if (!PlayerPrefs.HasKey ("Plays")) {
							
							PlayerPrefs.SetInt ("Plays", 1);
							
					}


				}
	}
	void OnGUI(){

		// A top-right button a tenth of the screen wide and tall reloads the current scene.
		if (GUI.Button (new Rect (Screen.width * 0.9f, 0, Screen.width * .1f, Screen.height * .1f), restart)) {
			
			Application.LoadLevel (Application.loadedLevelName);
			
		}
	
	}
}
