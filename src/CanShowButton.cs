/*
 * Shows a reward button when the saved "HaveBuyBall" flag is set or the "rewardedVideo" ad is
 * ready. Clicking resets the ball directly once the flag is set. Otherwise it plays the ad, and on
 * completion sets the flag, resets the ball and flashes UpgradeLight for three seconds.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class CanShowButton : MonoBehaviour
{
    public GameObject Button;
    public GameObject ButtonPoint;
    public GameObject UpgradeLight;

    private void OnEnable () {
        // A zero flag means the reward isn't earned yet, so the button shows only while the ad
        // placement is ready.
        if (PlayerPrefs.GetInt ("HaveBuyBall", 0) == 0) {
            if (Advertisement.IsReady ("rewardedVideo")) {
                ButtonPoint.SetActive (true);
                Button.SetActive (true);
            } else {
                Button.SetActive (false);
            }
        } else {
            ButtonPoint.SetActive (false);
            Button.SetActive(true);
        }
        // Each enable starts with the light off.
        if (UpgradeLight.activeSelf)
        {
            UpgradeLight.SetActive(false);
        }
    }

    public void ClickButton () {
        if (PlayerPrefs.GetInt("HaveBuyBall",0)!=0)
        {
            UIOutDoor.instance.ResetBall();
            return;
        }
        if (Advertisement.IsReady("rewardedVideo")) {
            Advertisement.Show("rewardedVideo", new ShowOptions () {
                resultCallback = delegate (ShowResult result) {
                    // Skipped or failed results leave the flag at zero, so the ad stays on offer.
                    if (result == ShowResult.Finished) {
                        PlayerPrefs.SetInt ("HaveBuyBall", 1);
                        if (UIOutDoor.instance != null) {
                            UIOutDoor.instance.ResetBall ();
                            ButtonPoint.SetActive (false);
                            UpgradeLight.SetActive (true);
                            // HideLight is called by its name as a string, so renaming that method
                            // silently stops the light from turning off.
                            Invoke ("HideLight", 3f);
                        }
                    }
                }
            });
        }
    }

    private void HideLight () {
        UpgradeLight.SetActive (false);
    }
}
