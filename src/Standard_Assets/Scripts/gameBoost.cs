using UnityEngine;

public class gameBoost : MonoBehaviour {

	public bool gameAd;

	// Use this for initialization
	void Start () {
		Chartboost.CBBinding.init ("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
	}
	

	void OnApplicationPause (bool paused)
	{
		Chartboost.CBBinding.pause (paused);
	}
	
	void OnDisable ()
	{
		Chartboost.CBBinding.destroy ();
	}
	
	// Update is called once per frame
	void Update () {
		// Other scripts set gameAd; clearing it here shows exactly one interstitial per request.
		if(gameAd){
			Chartboost.CBBinding.showInterstitial(null);
			gameAd = false;
		}
	}
}
