/*
 * Stretches the background texture to fill the screen, asks the admob object to cache a startup
 * ad, then loads scene 1.
 */
using UnityEngine;

public class BootStrapScript : MonoBehaviour {
	
	public GameObject admobObject;
    public GUITexture background;

    void Awake()
    {
        background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
    }

	
	void Start () {
		CacheStartupAd();
        Application.LoadLevel(1);
	}
	
	void Update () {

    }

    public void CacheStartupAd()
    {
        admobObject.SendMessage("CacheChartboostStartupAd");
    }

}
