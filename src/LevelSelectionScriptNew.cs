/*
 * Runs the level selection screen: Start puts lock overlays on levels not yet unlocked and shows
 * the interstitial loaded in Awake. Choosing a level stores it as PlayerPrefs "LevelNo", shows a
 * loading panel and two seconds later loads the next scene by build index.
 */
using UnityEngine;

public class LevelSelectionScriptNew : MonoBehaviour
{
    private void Awake()
    {
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
    }

    private void Start()
    {
        SetLevelsLock();
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
        GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.LEVELSELECTION);
    }

    private void SetSound()
    {
        // A "sound" value of 1 disables the listener, muting the scene.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            listener.enabled = false;
            return;
        }
        listener.enabled = true;
    }

    private void Update()
    {
    }

    private void SetLevelsLock()
    {
        // A first run starts with one unlocked level.
        if (!PlayerPrefs.HasKey("UnLockedLevels"))
        {
            PlayerPrefs.SetInt("UnLockedLevels", 1);
        }
        // With "UnLockedLevels" at 3, levelsLock[3] onward are shown as locked and indices 0 to 2
        // keep their scene state.
        for (int i = PlayerPrefs.GetInt("UnLockedLevels"); i < levelsLock.Length; i++)
        {
            levelsLock[i].SetActive(true);
        }
    }

    public void SelectLevel(int levelnum)
    {
        sound.playClickSound();
        this.selectedlevel = levelnum;
        PlayerPrefs.SetInt("LevelNo", levelnum);
        loading.SetActive(true);
        StartCoroutine(DelayForNextLevel());
    }

    private System.Collections.IEnumerator DelayForNextLevel()
    {
        yield return new WaitForSeconds(2f);
        // The target is one build index after the current scene.
        Application.LoadLevelAsync(Application.loadedLevel + 1);
    }

    public void Next()
    {
        PlayerPrefs.SetInt("LevelNo", this.selectedlevel);
        sound.playClickSound();
    }

    public void Back(GameObject obj)
    {
        // Shrinking to 0.8 is press feedback; ButtonUnPressed restores scale 1.
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        sound.playClickSound();
        Application.LoadLevel(Application.loadedLevel - 1);
    }

    public void ButtonUnPressed(GameObject obj)
    {
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public GameObject[] levelsLock;
    public GameObject loading;
    public SoundManager sound;
    public AudioListener listener;
    private int selectedlevel = 1;
    private int lastobjective;
}
