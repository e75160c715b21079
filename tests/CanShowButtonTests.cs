/*
 * Checks the reset button against the ad stub and the HaveBuyBall pref: it shows when an ad is
 * ready or the reset is unlocked, only a finished rewarded ad unlocks the reset and returns the
 * ball to its start, and an unlocked button resets with no ad. Tests set the static ad and pref
 * state they need first, as it carries over between tests.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class CanShowButtonTests
{
    // The ball starts at (1, 2, 3), then the player moves it away.
    static GameObject MovedBall () {
        var ball = new GameObject ();
        ball.transform.position = new Vector3 (1, 2, 3);
        // Awake records (1, 2, 3) as the start and makes this script UIOutDoor.instance.
        new UIOutDoor { Ball = ball }.SendMessage ("Awake");
        ball.transform.position = new Vector3 (5, 0, 0);
        return ball;
    }

    static CanShowButton Enable (int haveBuyBall) {
        PlayerPrefs.SetInt ("HaveBuyBall", haveBuyBall);
        // Stub objects start active, so any off state seen later was set by the button.
        var button = new CanShowButton { Button = new GameObject (), ButtonPoint = new GameObject (), UpgradeLight = new GameObject () };
        button.SendMessage ("OnEnable");
        return button;
    }

    [Fact]
    public void OnEnableShowsTheButtonWhenAnAdIsReadyOrTheResetUnlocked () {
        Advertisement.isInitialized = false;
        var button = Enable (0);
        Assert.False (button.Button.activeSelf || button.UpgradeLight.activeSelf);
        Advertisement.isInitialized = true;
        // Switched off first so the next check proves OnEnable turns it back on.
        button.ButtonPoint.SetActive (false);
        button.SendMessage ("OnEnable");
        Assert.True (button.Button.activeSelf && button.ButtonPoint.activeSelf);
        PlayerPrefs.SetInt ("HaveBuyBall", 1);
        button.UpgradeLight.SetActive (true);
        button.SendMessage ("OnEnable");
        Assert.True (button.Button.activeSelf);
        Assert.False (button.ButtonPoint.activeSelf || button.UpgradeLight.activeSelf);
    }

    [Fact]
    public void OnlyAFinishedRewardedAdUnlocksAndResetsTheBall () {
        var ball = MovedBall ();
        Advertisement.isInitialized = true;
        var button = Enable (0);
        Advertisement.playerResult = ShowResult.Skipped;
        Assert.Contains ("Ad rewardedVideo shown", MobileAdsManagerTests.Log (button.ClickButton));
        Assert.Equal (0, PlayerPrefs.GetInt ("HaveBuyBall", 0));
        Assert.Equal (new Vector3 (5, 0, 0), ball.transform.position);
        Advertisement.playerResult = ShowResult.Finished;
        button.ClickButton ();
        Assert.Equal (1, PlayerPrefs.GetInt ("HaveBuyBall", 0));
        Assert.Equal (new Vector3 (1, 2, 3), ball.transform.position);
        Assert.False (button.ButtonPoint.activeSelf);
        // The light changes through Invoke on a pool thread, so these sleeps bracket its expected
        // switch-on and switch-off.
        Thread.Sleep (2500);
        Assert.True (button.UpgradeLight.activeSelf);
        Thread.Sleep (1500);
        Assert.False (button.UpgradeLight.activeSelf);
    }

    [Fact]
    public void UnlockedButtonResetsTheBallWithoutAnAd () {
        var ball = MovedBall ();
        var button = Enable (1);
        // Empty output means no ad was shown.
        Assert.Equal ("", MobileAdsManagerTests.Log (button.ClickButton));
        Assert.Equal (new Vector3 (1, 2, 3), ball.transform.position);
    }
}
