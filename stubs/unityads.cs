// Stand-in for the game's Unity Ads script: no ad network is here, so it prints the video ad it
// would show.
using UnityEngine;

public class unityads : MonoBehaviour {

	public void showvideoad () {
		print ("Ad: video shown");
	}
}
