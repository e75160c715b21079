/*
 * Keeps a single ad manager alive across scene loads. It loads and shows Google Mobile Ads banners
 * and interstitials and starts Unity Ads. Awake sets the static reference and requests a top
 * banner, a bottom banner and an interstitial. Each loaded banner is shown or hidden by checking
 * the active scene's name. After that, callers can show, hide or destroy the banners. A closed
 * interstitial triggers a new request, and ShowInterstitialAds can load a named scene once the ad
 * closes, or at once when no ad is ready.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class MobileAdsManager : MonoBehaviour
{	
	BannerView bannerViewTop;
	BannerView bannerViewDown;

	[HideInInspector]
	public InterstitialAd interstitial;

	public static MobileAdsManager main;

	public bool BannerAdsIsTop;

    // Ads BannerId
    string BannerId = "ca-app-pub-0000000000000000/0000000000";
    // Ads InterstitialId
    string InterstitalId = "ca-app-pub-0000000000000000/1111111111";

    public bool ShowBannerAdsOnStart = true;

    void Awake()
    {
        // Dont Destroy
        DontDestroyOnLoad(this.gameObject);
		
		// Each Awake overwrites this static field, so main points at the most recently awoken
		// instance.
		main = this;

        Debug.Log("Init Google Ads");

        // Both banners are requested up front; whether each one appears is decided later in its
        // OnAdLoaded handler.
        RequestBannerTop();
        RequestBannerDown();
        RequestInterstitial();
        InitUnityAds();
    }

	// Use this for initialization
	void Start()
	{
        if (ShowBannerAdsOnStart)
        {
			// Only the bottom banner is shown here: an existing view is shown, and a null field
			// leads to a fresh request instead.
			ShowBannerAds(TextAnchor.LowerCenter);
		}
	}

    #region AdmobBanner

    void RequestBannerTop() {
        Debug.Log("RequestBannerTop");

		// Destroying the previous view before replacing it releases the old native banner rather
		// than leaving it behind unreferenced.
		if (bannerViewTop != null) {
			bannerViewTop.Destroy();
		}
	
		bannerViewTop = new BannerView(BannerId, AdSize.SmartBanner, AdPosition.Top);
	
		bannerViewTop.OnAdLoaded += HandleAdTopLoaded;
	
		bannerViewTop.LoadAd(CreateAdRequest());
	}

	void RequestBannerDown() {
        Debug.Log("RequestBannerDown");

        if (bannerViewDown != null) {
			bannerViewDown.Destroy();
		}
		
		bannerViewDown= new BannerView(BannerId, AdSize.SmartBanner, AdPosition.Bottom);
		
		bannerViewDown.OnAdLoaded += HandleAdDownLoaded;
		
		bannerViewDown.LoadAd(CreateAdRequest());
	}

	public void HandleAdTopLoaded(object sender, EventArgs args) {
		// CompareTo returns 0 only when the names match, so the banner shows in that one scene and
		// is hidden in every other.
		if (SceneManager.GetActiveScene().name.CompareTo("GameScene") == 0) {
			bannerViewTop.Show();
		} else {
			bannerViewTop.Hide();
		}

		print("HandleAdLoaded Top event received");
	}

	public void HandleAdDownLoaded(object sender, EventArgs args) {
		if (SceneManager.GetActiveScene().name.CompareTo("Games") == 0) {
			bannerViewDown.Show();
		} else {
			bannerViewDown.Hide();
		}
		
		print("HandleAdLoaded Down event received");
	}

    public void ShowBannerAds(TextAnchor anchor)
    {
		// Only UpperCenter and LowerCenter map to a banner; any other anchor does nothing.
		switch (anchor) {
			case TextAnchor.UpperCenter:
				if (bannerViewTop != null) {
					bannerViewTop.Show();
				} else {
					RequestBannerTop();
				}

				break;
			case TextAnchor.LowerCenter:
				if (bannerViewDown != null) {
					bannerViewDown.Show();
				} else {
					RequestBannerDown();
				}

				break;
			default:
				break;
		}
    }

    public void HideBannerAds()
    {
		if (bannerViewTop != null) {
			bannerViewTop.Hide();
		}

		if (bannerViewDown != null) {
			bannerViewDown.Hide();
		}
    }

    public void DestroyBanner()
    {
		if (bannerViewTop != null) {
			bannerViewTop.Destroy();
			// Nulling the field after Destroy makes a later ShowBannerAds request a new view
			// instead of calling Show on a destroyed one.
			bannerViewTop = null;
		}

		if (bannerViewDown != null) {
			bannerViewDown.Destroy();
			bannerViewDown = null;
		}
    }
    #endregion

    #region AdmobInterstitial

    public void RequestInterstitial()
    {
        Debug.Log("RequestInterstitial");
		
		if (interstitial != null) {
			interstitial.Destroy();
		}
		
		interstitial = new InterstitialAd(InterstitalId);
		
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.LoadAd(CreateAdRequest());
    }

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received");
	}

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");

        // Requesting right after a close prepares the next interstitial for a later show.
        RequestInterstitial();
    }

	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			// When nothing is loaded, this call shows nothing and only starts a request, so a
			// later call can succeed.
			RequestInterstitial();
		}
	}

    public bool IsInterstitialReady
    {
        get
        {
            return interstitial.IsLoaded();
        }
    }

	private string NextSceneName = string.Empty;

    /// <summary>
    /// An empty nextScene means no scene is loaded afterwards.
    /// </summary>
    public void ShowInterstitialAds(string nextScene = "")
    {
        NextSceneName = nextScene;

        if (IsInterstitialReady)
        {
            // Subscribing per show delays the scene switch until the user closes the ad.
            interstitial.OnAdClosed += OnInterstitialClosed;

            interstitial.Show();
        } else {
            RequestInterstitial();

            if (!NextSceneName.Equals(string.Empty))
            {
                // With no ad ready, the scene loads immediately, so navigation never waits on an
                // ad.
                SceneManager.LoadSceneAsync(NextSceneName);
            }
        }
    }

    void OnInterstitialClosed(object sender, EventArgs args)
    {
        interstitial.OnAdClosed -= OnInterstitialClosed;

        if (!NextSceneName.Equals(string.Empty))
        {
            SceneManager.LoadSceneAsync(NextSceneName);
        }
    }
    #endregion

    #region UnityAds

    private void InitUnityAds()
    {
        if (!Advertisement.isInitialized)
        {
            // Initialize runs only when Unity Ads reports it is not yet initialized, using the
            // game id already set on Advertisement.
            Advertisement.Initialize(Advertisement.gameId);
        }
    }
#endregion

    public bool isVideoAdReady()
    {
        return Advertisement.IsReady();
    }

    public void ShowVideoAd()
    {
        Advertisement.Show("Video");
    }

    /// <summary>
    /// This makes the same parameterless IsReady call as isVideoAdReady, so both methods report the
    /// same value.
    /// </summary>
    public bool isRewardedAdReady()
    {
        return Advertisement.IsReady();
    }

    private AdRequest CreateAdRequest()
    {
        // Every ad request is built with no extra options.
        return new AdRequest.Builder().Build();
    }
}
