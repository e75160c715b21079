/*
 * Drives MobileAdsManager through the ad and scene stubs and checks what they log to the console.
 * Start loads a scene, then sends Awake and Start as the engine would. The tests then check the
 * static main reference, which banner shows by scene and by anchor, whether an interstitial is
 * shown or requested, scene changes after an ad closes, and Unity Ads readiness.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static state, as in the engine.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MobileAdsManagerTests
{
    // The console's output while the action runs.
    public static string Log (Action action) {
        var log = new StringWriter ();
        // Output stays with this writer after the call, until the next Log replaces it.
        Console.SetOut (log);
        action ();
        return log.ToString ();
    }

    // As the engine starts it: Awake, then Start.
    static MobileAdsManager Start (string scene, bool showBannerAdsOnStart = false) {
        // Loaded first; the stub switches at once, so the manager's Start sees this scene.
        SceneManager.LoadSceneAsync (scene);
        var manager = new MobileAdsManager { ShowBannerAdsOnStart = showBannerAdsOnStart };
        manager.SendMessage ("Awake");
        manager.SendMessage ("Start");
        return manager;
    }

    [Fact]
    public void StartUpRequestsAllAdsAndShowsTheBottomBanner () {
        MobileAdsManager manager = null;
        var log = Log (() => manager = Start ("Menu", true));
        Assert.Same (manager, MobileAdsManager.main);
        Assert.True (manager.IsInterstitialReady);
        Assert.EndsWith ("Banner Bottom shown", log.Trim ());
        // Without the flag, "Menu" shows no banner at start.
        Assert.DoesNotContain ("shown", Log (() => Start ("Menu")));
    }

    [Fact]
    public void LoadedBannerShowsOnlyInItsOwnScene () {
        // With the flag off, each scene still shows its own banner and hides the other.
        var log = Log (() => Start ("GameScene"));
        Assert.Contains ("Banner Top shown", log);
        Assert.Contains ("Banner Bottom hidden", log);
        log = Log (() => Start ("Games"));
        Assert.Contains ("Banner Top hidden", log);
        Assert.Contains ("Banner Bottom shown", log);
    }

    [Fact]
    public void BannersFollowTheirAnchorAndAreHiddenAndDestroyedTogether () {
        var manager = Start ("Menu");
        Assert.Equal ("Banner Top shown\n", Log (() => manager.ShowBannerAds (TextAnchor.UpperCenter)));
        Assert.Equal ("Banner Bottom shown\n", Log (() => manager.ShowBannerAds (TextAnchor.LowerCenter)));
        Assert.Equal ("", Log (() => manager.ShowBannerAds (TextAnchor.MiddleCenter)));
        Assert.Equal ("Banner Top hidden\nBanner Bottom hidden\n", Log (manager.HideBannerAds));
        Assert.Equal ("Banner Top destroyed\nBanner Bottom destroyed\n", Log (manager.DestroyBanner));
    }

    [Fact]
    public void ShowInterstitialShowsALoadedAdElseRequestsOne () {
        var manager = Start ("Menu");
        // Kept to compare by reference, as the stub's Show closes the ad at once.
        var shown = manager.interstitial;
        Assert.Contains ("Interstitial shown", Log (manager.ShowInterstitial));
        // Closed, so the next one is loaded at once.
        Assert.NotSame (shown, manager.interstitial);
        // Destroy only clears the stub's loaded flag, so ShowInterstitial must request a new ad,
        // which the stub loads at once.
        manager.interstitial.Destroy ();
        Assert.False (manager.IsInterstitialReady);
        Assert.DoesNotContain ("Interstitial shown", Log (manager.ShowInterstitial));
        Assert.True (manager.IsInterstitialReady);
    }

    [Fact]
    public void ShowInterstitialAdsLoadsTheNextSceneOnceTheAdCloses () {
        var manager = Start ("Menu");
        // (?s) lets .* cross lines, so the scene load must be logged after the ad.
        Assert.Matches ("(?s)Interstitial shown.*Scene GameScene loaded", Log (() => manager.ShowInterstitialAds ("GameScene")));
        manager.ShowInterstitialAds ();
        Assert.Equal ("GameScene", SceneManager.GetActiveScene ().name);
        // With none loaded, the scene changes at once and the next ad is requested.
        manager.interstitial.Destroy ();
        Assert.DoesNotContain ("Interstitial shown", Log (() => manager.ShowInterstitialAds ("Games")));
        Assert.Equal ("Games", SceneManager.GetActiveScene ().name);
        Assert.True (manager.IsInterstitialReady);
    }

    [Fact]
    public void VideoAdIsReadyOnceUnityAdsStartsAndShowsTheVideoPlacement () {
        // Cleared because the flag survives other tests, so readiness must come from Awake.
        Advertisement.isInitialized = false;
        var manager = new MobileAdsManager ();
        Assert.False (manager.isVideoAdReady () || manager.isRewardedAdReady ());
        manager.SendMessage ("Awake");
        Assert.True (manager.isVideoAdReady () && manager.isRewardedAdReady ());
        // The stub logs the placement name, here Video.
        Assert.Contains ("Ad Video shown", Log (manager.ShowVideoAd));
    }
}
