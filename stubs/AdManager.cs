// Stand-in for the ad service: it notes that the startup ad was asked for.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public bool startupAdCached;

	void CacheChartboostStartupAd()
	{
		startupAdCached = true;
	}
}
