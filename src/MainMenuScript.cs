/*
 * Runs the main menu: Awake preloads the exit interstitial and creates a top-left banner. On
 * Android, Start gets the Java exit-dialog instance and has it create the dialog, and Update shows
 * that dialog plus the interstitial when Escape, the Android back key, is released. Buttons play a
 * click and load build index 1 or open the rating or more-apps link.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    private void Awake()
    {
        MoPubAds.loadAd(MoPubAds._interstitialOnExit);
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
    }

    private void Start()
    {
        GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.MAINMENU);
        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            // exitClassObject is assigned only on Android, and Update checks the same platform
            // before using it.
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance", new object[0]);
            exitClassObject.Call("CreateExitDialog", new object[0]);
        }
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Debug.Log("SHOW EXIT DIALOGE");
            if (Application.platform == RuntimePlatform.Android)
            {
                exitClassObject.Call("ShowExitDialog", new object[0]);
                MoPubAds.showAd(MoPubAds._interstitialOnExit);
            }
        }
    }

    public void PlayBtnClicked()
    {
        Application.LoadLevel(1);
        sound1.playClickSound();
    }

    public void RateBtnClicked()
    {
        sound1.playClickSound();
        AGameUtils.rateUsLink();
    }

    public void MorefunBtnClicked()
    {
        sound1.playClickSound();
        AGameUtils.moreAppsLink();
        Debug.Log("MoreApps");
    }

    private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;
    public SoundManager sound1;
}
