/*
 * Initializes Unity Ads when supported, then checks every half second until initialized and ready
 * before showing one ad; without support it waits indefinitely.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class UnityADS : MonoBehaviour
{
	public string gameId = "YOUR_GAME_ID";

	public bool enableTestMode = true;

	private void Start()
	{
			ShowUnityADS ();
	}

	IEnumerator ADS()
	{
		if (Advertisement.isSupported)
		{
			Advertisement.Initialize(gameId, enableTestMode);
		}
		while (!Advertisement.isInitialized || !Advertisement.IsReady())
		{
			yield return new WaitForSeconds(0.5f);
		}
		Advertisement.Show();
	}

	public void ShowUnityADS()
	{
		StartCoroutine(ADS());
	}
}
