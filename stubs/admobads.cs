// Stand-in for the game's AdMob ad script: no ad network is here, so it prints one line for each
// ad it would request, show or hide. An interstitial shows only when one was requested and not yet
// shown.
using UnityEngine;

public class admobads : MonoBehaviour {

	bool interstitialloaded;

	public void requestbanner () {
		print ("Ad: banner requested");
	}

	public void showBanner () {
		print ("Ad: banner shown");
	}

	public void HideBanner () {
		print ("Ad: banner hidden");
	}

	public void requestintersitial () {
		interstitialloaded = true;
		print ("Ad: interstitial requested");
	}

	public void showinterstialad () {
		if (interstitialloaded) {
			interstitialloaded = false;
			print ("Ad: interstitial shown");
		}
	}
}
