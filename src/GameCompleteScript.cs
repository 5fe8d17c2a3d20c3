/*
 * Ends a level. Each frame, Update sums the four vehicle task counters and calls LevelComp once
 * they reach a positive total, on any level except 11. LevelComp acts only once per instance: it
 * pauses time, shows the win panel, advances the unlocked and current level in PlayerPrefs, and
 * switches the music. LevelFail and TimeUp show their own panels and play the game over sound.
 * Each end path shows an interstitial ad, which Awake loads.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour
{
	public GameObject levelcomp;
	public GameObject levelfail;
	public GameObject timeup;
	public GameObject warning;
	public GameObject NextBtn;
	public GameObject timer;
	public GameObject timerTextFinal;
	public GameObject score;
	int scre;
	int secnd;
	int min;
	public SoundManager sound1;
	public GameObject warningdialoge1;
	bool done;
    public GameObject playerBike;
	void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}
	void Start ()
	{
		done = false;
	}
	void Update ()
	{
		if (LevelManager.CutterTask + LevelManager.DrillerTask + LevelManager.ExcavatorTask + LevelManager.DumperTask >= LevelManager.totaltask) 
		{
			// The totaltask > 0 check stops a level whose totals are still zero from completing at
			// once.
			if (LevelManager.totaltask > 0 && PlayerPrefs.GetInt("LevelNo") != 11) 
			{
				LevelComp ();
			}
		}
	}
	void setScore(int scre)
	{
	}
	public void LevelComp()
	{
		if (done == false) {
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			print ("level comp");
			Time.timeScale = 0f;
			levelcomp.SetActive (true);
			// Only the newest unlocked level unlocks the next; a replayed earlier one does not.
			if(PlayerPrefs.GetInt("UnLockedLevels") <= 10 && PlayerPrefs.GetInt("LevelNo") >= PlayerPrefs.GetInt("UnLockedLevels"))
			{
				// E.g. finishing LevelNo 3 with UnLockedLevels 3 makes it 4; the <= 10 check means
				// it never goes past 11.
				int unlockLevelCount = PlayerPrefs.GetInt("UnLockedLevels") + 1;
				PlayerPrefs.SetInt("UnLockedLevels",unlockLevelCount);
			}
			setScore(scre);
			if(PlayerPrefs.GetInt("LevelNo") == 10)
			{
				// Level 10 is the last one with a Next button.
				NextBtn.SetActive(false);
			}
			print("playerpref value in gamecomplete : " + PlayerPrefs.GetInt("LevelNo"));
			if(PlayerPrefs.GetInt("LevelNo") <= 10)
			{
				// LevelNo is moved to the following level here, so finishing level 10 sets it to
				// 11.
				int changelevelcount = PlayerPrefs.GetInt("LevelNo") + 1; 
				print("leve; num : " + changelevelcount);
				PlayerPrefs.SetInt("LevelNo",changelevelcount);
			}	
			done = true;
			sound1.stopbackgroundmusic();
			sound1.playGameCompClip ();
		}
	}
	
	public void LevelFail()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		print ("level fail");
		levelfail.SetActive(true);
		sound1.stopbackgroundmusic();
		sound1.playGameOverClip();
	}
	public void TimeUp()
	{
	
		timeup.SetActive(true);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		sound1.stopbackgroundmusic();
		sound1.playGameOverClip();
	}
	public void warningdialoge()
	{
		sound1.playClickSound();
		warning.SetActive(false);
		// Closing the warning also restores normal time speed.
		Time.timeScale = 1;
	}
}
