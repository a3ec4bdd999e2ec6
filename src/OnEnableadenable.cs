using UnityEngine;

public class OnEnableadenable : MonoBehaviour {

	public unityads ad;
	// Use this for initialization
	void Start () {
		
		// Start runs only on first activation, so re-enabling this object shows no further ad.
		ad.showvideoad ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
