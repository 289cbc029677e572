/*
 * Shows an interstitial ad for the owner object unless ads were removed.
 */
using UnityEngine;

public class AdsHelper
{
	private GameObject owner;

	public AdsHelper (GameObject owner)
	{
		this.owner = owner;
	}

	public void showAds ()
	{
		if (!GameStats.isRemoveAds ()) {
			InterstitialAd.show (owner);
		}
	}
}
