// Plays the part of the Unity engine, which can't run here, and then the player's.
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

// The stub switches scenes at once, so every script's Start sees "Games" as the active scene.
SceneManager.LoadSceneAsync ("Games");
var ball = new GameObject ();
ball.transform.position = new Vector3 (0, 1, 0);
var button = new CanShowButton { Button = new GameObject (), ButtonPoint = new GameObject (), UpgradeLight = new GameObject () };
var scripts = new MonoBehaviour [] { new MobileAdsManager (), new UIOutDoor { Ball = ball }, button };
// Every Awake and OnEnable runs before any Start, as in the engine, so UIOutDoor records (0, 1, 0)
// as the start.
foreach (var script in scripts) {
    script.SendMessage ("Awake");
    script.SendMessage ("OnEnable");
}
foreach (var script in scripts) {
    script.SendMessage ("Start");
}
Debug.Log ("Button shown: " + button.Button.activeSelf + ", its point shown: " + button.ButtonPoint.activeSelf);

ball.transform.position = new Vector3 (4, 0, 0);
button.ClickButton ();
Debug.Log ("Ball at " + ball.transform.position + ", light lit: " + button.UpgradeLight.activeSelf);
// Invoke switches the light on a pool thread, hence polling; the tests expect it lit at 2.5 s and
// out by 4 s.
while (button.UpgradeLight.activeSelf) {
    Thread.Sleep (100);
}
Debug.Log ("Light out");
// After the finished rewarded ad HaveBuyBall is 1, so this click should reset the ball without an
// ad.
ball.transform.position = new Vector3 (4, 0, 0);
button.ClickButton ();
Debug.Log ("Ball at " + ball.transform.position);

MobileAdsManager.main.ShowInterstitialAds ("GameScene");
Debug.Log ("Active scene: " + SceneManager.GetActiveScene ().name);
