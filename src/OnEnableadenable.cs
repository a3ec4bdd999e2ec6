using UnityEngine;

public class OnEnableadenable : MonoBehaviour {

	public unityads ad;
	// Use this for initialization
	void OnEnable () {
		
		// Runs each time this object is enabled, so each appearance shows an ad.
		ad.showvideoad ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
