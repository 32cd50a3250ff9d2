using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;                 //singleton instance
	public static bool liteMode = false;                //cheaper effects for slow devices

	/// <summary>
	/// No interstitial ad is shown before this time; the ad itself is a service outside this code.
	/// </summary>
	public float nextInterstitialTime = 0f;
	private float interstitialDelay = 60f;

	void Awake()
	{
		Instance = this;
	}

	public void delayInterstitial()
	{
		nextInterstitialTime = Time.time + interstitialDelay;
	}
}
