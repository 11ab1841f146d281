/*
 * Keeps a single AdControl across scene loads, destroying later copies' objects, and on Start
 * creates the bottom banner that others read.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdControl : MonoBehaviour {

	public static AdControl control;
	public BannerView bannerView;

	void Awake()
	{
		if (control == null)
		{
			DontDestroyOnLoad(gameObject);
			control = this;
		}
		else if (control != this)
		{
			Destroy(gameObject);
		}
	}

	void Start () {
		bannerView = new BannerView(AdSize.Banner, AdPosition.Bottom);
	}
}
