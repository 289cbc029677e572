using System.Collections.Generic;
using UnityEngine;

// The purchase buttons' target: a paid purchase is granted by the canvas's matching message.
public class IAPController : MonoBehaviour
{
	private static readonly Dictionary<string, string> grants = new Dictionary<string, string> {
		{ "unlock_all_songs", "IAPUnlockAllSongs" },
		{ "remove_ads", "receiveIAPRemoveAds" },
		{ "20_diamonds", "receive20Diamonds" },
		{ "1000_score", "receive1000Score" },
		{ "2000_score", "receive2000Score" }
	};

	public void buy (string productId)
	{
		if (BillingStore.purchase (productId)) {
			SendMessage (grants [productId]);
		}
	}
}
