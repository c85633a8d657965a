/*
 * Shows progress on six saved goals: at Start, each check sprite whose goal is met gets sorting
 * order 0, and the pop and throw counts are written against 1000 and 5000. The first touch that
 * ends sets the ad manager's gameAd flag, which its own Update turns into one interstitial. Four
 * seconds later the blocker is shown and level 1 is loaded.
 */
using UnityEngine;

public class goalControl : MonoBehaviour {

	public GameObject check1;
	public GameObject check2;
	public GameObject check3;
	public GameObject check4;
	public GameObject check5;
	public GameObject check6;
	public GameObject blocker;
	public GameObject A3;
	public GameObject A5;
	bool pressed;
	GameObject boost;
	private float waitTimer = 4;
	// Use this for initialization
	void Start () {
		boost = GameObject.Find("ChartBoostManager");
		// GetInt returns 0 for an unsaved key, so that goal stays unchecked; "popped" needs 1000
		// and "Throws" 5000, the rest only 1.
		if(PlayerPrefs.GetInt("hitPlane", 0) >= 1){
			check1.GetComponent<SpriteRenderer>().sortingOrder  = 0;
		}
		if(PlayerPrefs.GetInt("hitMoon", 0) >= 1){
			check2.GetComponent<SpriteRenderer>().sortingOrder  = 0;
		}
		if(PlayerPrefs.GetInt("popped", 0) >= 1000){
			check3.GetComponent<SpriteRenderer>().sortingOrder  = 0;
				}
		if(PlayerPrefs.GetInt("blood", 0) >= 1){
			check4.GetComponent<SpriteRenderer>().sortingOrder  = 0;
					}
		if(PlayerPrefs.GetInt("Throws", 0) >= 5000){
			check5.GetComponent<SpriteRenderer>().sortingOrder  = 0;
					}
		if(PlayerPrefs.GetInt("Devil", 0) >= 1){
			check6.GetComponent<SpriteRenderer>().sortingOrder  = 0;
					}
		A3.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("popped") + "/1000";
		A5.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Throws") + "/5000";
	}
	
	// Update is called once per frame
	void Update () {
		// pressed limits this to the first finished touch.
		if (Input.touchCount > 0 && !pressed) {


						if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				
								boost.GetComponent<gameBoost> ().gameAd = true;
								pressed = true;
				
						}
				}
		if (pressed) {
			waitTimer -=1* Time.deltaTime;
			if(waitTimer < 0){

				blocker.GetComponent<SpriteRenderer>().enabled =true;
				Application.LoadLevel (1);
				Destroy (gameObject);
			}

				}
	}
}
