/*
 * Routes in-game HUD input to the car and the scene. Pedal, steering and gear buttons write
 * apply_gas, apply_brakes, isForwardGear and steer into carscript, which Start finds by the
 * "Maincar" tag and SetControllers can replace, and Update tilts the pedal images while racePress
 * or brakePress is held. Dialog buttons hide their panel and set Time.timeScale back to 1, undoing
 * the 0 set by the pause button. Restart, next-level and menu buttons reload scenes using
 * PlayerPrefs "LevelNo", LevelManager.levelnumber and Constants.rateuscounter.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    private void Awake()
    {
        // Loading in Awake gives the interstitial time to be ready before PauseRestartbtnClicked
        // shows it.
        MoPubAds.loadAd(MoPubAds._interstitialOnPause);
    }

    private void Start()
    {
        this.carscript = (CarController)GameObject.FindGameObjectWithTag("Maincar").GetComponent("CarController");
        GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.GAMELEVEL);
        // The counter goes up once per scene load of this controller, so after the second level
        // load it reaches 2 and MainMenubtnClicked shows the rate dialog.
        Constants.rateuscounter++;
    }

    /// <summary>
    /// Replaces the car found in Start, so later pedal and steering calls act on obj's
    /// CarController.
    /// </summary>
    public void SetControllers(GameObject obj)
    {
        this.carscript = (CarController)obj.GetComponent("CarController");
    }

    private void Update()
    {
        // LerpAngle(0, 40, 0.04) is 1.6 degrees, so the accelerator image tilts 1.6 degrees per
        // frame while held and stops once x passes 40, after about 26 frames; the brake uses 0.06,
        // or 2.4 degrees per frame.
        if (this.racePress && this.race.GetComponent<RectTransform>().localEulerAngles.x <= 40f)
        {
            this.race.GetComponent<RectTransform>().Rotate(Mathf.LerpAngle(0f, 40f, 0.04f), 0f, 0f);
        }
        else if (!this.racePress && this.race.GetComponent<RectTransform>().localEulerAngles.x >= 0f)
        {
            this.race.GetComponent<RectTransform>().rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        if (this.brakePress && this.brake.GetComponent<RectTransform>().localEulerAngles.x <= 40f)
        {
            this.brake.GetComponent<RectTransform>().Rotate(Mathf.LerpAngle(0f, 40f, 0.06f), 0f, 0f);
            // The return only skips the brake release branch; the accelerator was already handled
            // above.
            return;
        }
        if (!this.brakePress && this.brake.GetComponent<RectTransform>().localEulerAngles.x >= 0f)
        {
            this.brake.GetComponent<RectTransform>().rotation = Quaternion.Euler(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// GearBack moves 1 to 2, GearNeutral 2 to 3 and this method 3 to 1; each does nothing unless
    /// gearno is at its own step, so presses out of order are ignored.
    /// </summary>
    public void GearForward()
    {
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        // The gear buttons cycle gearno 1, 2, 3 and back to 1.
        if (this.gearno == 3)
        {
            // geardown is shown at gear 1 and gearup at gears 2 and 3, while every gear step hides
            // gearNeutral.
            this.gearup.SetActive(false);
            this.geardown.SetActive(true);
            this.gearNeutral.SetActive(false);
            this.gearno = 1;
        }
    }

    public void GearNeutral()
    {
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        Debug.Log("in gearneutral");
        if (this.gearno == 2)
        {
            this.gearup.SetActive(true);
            this.geardown.SetActive(false);
            this.gearNeutral.SetActive(false);
            this.gearno++;
        }
    }

    public void GearBack()
    {
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        if (this.gearno == 1)
        {
            this.geardown.SetActive(false);
            this.gearup.SetActive(true);
            this.gearNeutral.SetActive(false);
            this.gearno++;
        }
    }

    public void ApplyBreak()
    {
        // Gas is cleared so the car is not driven while braking, and RemoveBreak leaves it off.
        this.carscript.apply_brakes = true;
        this.carscript.apply_gas = false;
    }

    public void RemoveBreak()
    {
        this.carscript.apply_brakes = false;
    }

    /// <summary>
    /// Reverse is gas with isForwardGear false, and it tilts the brake image rather than the
    /// accelerator; ReverseStop leaves isForwardGear false until AccelerationStart sets it again.
    /// </summary>
    public void ReverseStart()
    {
        this.carscript.apply_gas = true;
        this.carscript.isForwardGear = false;
        this.brakePress = true;
    }

    public void ReverseStop()
    {
        this.carscript.apply_gas = false;
        this.carscript.isForwardGear = false;
        this.brakePress = false;
    }

    public void AccelerationStart()
    {
        this.carscript.isForwardGear = true;
        this.carscript.apply_gas = true;
        this.carscript.apply_brakes = false;
        this.racePress = true;
    }

    public void AccelerationStop()
    {
        this.carscript.apply_gas = false;
        this.racePress = false;
    }

    /// <summary>
    /// steer takes -1 for left, 0 for centre and 1 for right, so the buttons give full lock at once
    /// with no ramp.
    /// </summary>
    public void SteerUnPress()
    {
        this.carscript.steer = 0f;
    }

    public void RightSteerBtn()
    {
        this.carscript.steer = 1f;
    }

    public void LeftSteer()
    {
        this.carscript.steer = -1f;
    }

    public void Headlights()
    {
        // The car is looked up by tag on every call instead of through carscript, so this toggles
        // the tagged object's "FrontLights" child even after SetControllers pointed carscript
        // elsewhere.
        GameObject maincar = GameObject.FindGameObjectWithTag("Maincar");
        maincar.transform.FindChild("FrontLights").gameObject.SetActive(!maincar.transform.FindChild("FrontLights").gameObject.activeSelf);
    }

    /// <summary>
    /// It only waits two seconds; callers go on at once because StartCoroutine does not block.
    /// </summary>
    private System.Collections.IEnumerator SteerShow()
    {
        yield return new WaitForSeconds(2f);
    }

    public void pausebtnClicked()
    {
        this.pausedialog.SetActive(true);
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        // A timeScale of 0 halts scaled time, including physics and WaitForSeconds, until a button
        // sets it back to 1.
        Time.timeScale = 0f;
    }

    public void ResumebtnClicked()
    {
        this.pausedialog.SetActive(false);
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        Time.timeScale = 1f;
    }

    public void PauseRestartbtnClicked()
    {
        StartCoroutine(this.SteerShow());
        // timeScale is global and outlives a scene load, so it is reset before reloading or the
        // new level would start frozen.
        Time.timeScale = 1f;
        MoPubAds.showAd(MoPubAds._interstitialOnPause);
        // Reloading runs LevelManager.Start again, which reads "LevelNo" to pick the level.
        Application.LoadLevel(Application.loadedLevel);
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
    }

    public void RestartbtnClicked()
    {
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        Time.timeScale = 1f;
        // If the level started as 3 (levelnumber) and "LevelNo" now holds 4, 3 is stored back and
        // the reload replays level 3.
        if (PlayerPrefs.GetInt("LevelNo") >= 1 && LevelManager.levelnumber != PlayerPrefs.GetInt("LevelNo"))
        {
            int previousLevel = PlayerPrefs.GetInt("LevelNo") - 1;
            Debug.Log("leve; num : " + previousLevel);
            PlayerPrefs.SetInt("LevelNo", previousLevel);
        }
        Application.LoadLevel(Application.loadedLevel);
    }

    public void MainMenubtnClicked()
    {
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        // Exactly 2 shows the rate dialog and resets the counter instead of leaving; the dialog's
        // Dismise button then loads scene 0.
        if (Constants.rateuscounter == 2)
        {
            Debug.Log("Rate us counter value in menu btn : " + Constants.rateuscounter);
            this.rateusdialoge.SetActive(true);
            Time.timeScale = 1f;
            Constants.rateuscounter = 0;
            return;
        }
        StartCoroutine(this.SteerShow());
        Debug.Log("main menu clicked");
        Time.timeScale = 1f;
        Application.LoadLevel(0);
    }

    public void NextLevelBtnClicked()
    {
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        Debug.Log("NextLevelClicked");
        // A value of 1 selects the steering wheel, matching SteerControls.
        PlayerPrefs.SetInt("steering", 1);
        Time.timeScale = 1f;
        Debug.Log("playerpref value : " + PlayerPrefs.GetInt("LevelNo"));
        // Above 10 nothing loads; only the steering preference and timeScale change.
        if (PlayerPrefs.GetInt("LevelNo") <= 10)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    public void ObjectiveDialogeOff()
    {
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        this.ObjectiveDialoge.SetActive(false);
        Time.timeScale = 1f;
    }

    public void StopTrainDialoge()
    {
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        this.stopdialoge.SetActive(false);
        Time.timeScale = 1f;
    }

    public void LiftFromTrain()
    {
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        this.liftFromtrain.SetActive(false);
        Time.timeScale = 1f;
    }

    public void LiftFromStation()
    {
        if (this.sound1 != null)
        {
            this.sound1.playClickSound();
        }
        this.liftFromStation.SetActive(false);
        Time.timeScale = 1f;
    }

    public void hornclicked()
    {
        Debug.Log("horn sound clicked");
        if (this.sound1 != null)
        {
            this.sound1.hornSound();
        }
    }

    public void ResetBike()
    {
        // The crash flag is raised only after the game has started.
        if (Constants.gameStart)
        {
            Constants.BikeCrash = true;
        }
    }

    public void SteerControls()
    {
        // The choice is saved as "steering": 0 for buttons, 1 for the wheel.
        if (this.steeringWheel.activeSelf)
        {
            PlayerPrefs.SetInt("steering", 0);
            this.steeringWheel.SetActive(false);
            this.buttonSteer.SetActive(true);
            return;
        }
        PlayerPrefs.SetInt("steering", 1);
        this.steeringWheel.SetActive(true);
        this.buttonSteer.SetActive(false);
    }

    public GameObject pausedialog;
    public GameObject rateusdialoge;
    public CarController carscript;
    public SoundManager sound1;
    public GameObject gearup;
    public GameObject geardown;
    public GameObject gearNeutral;
    public GameObject ObjectiveDialoge;
    public GameObject stopdialoge;
    public GameObject liftFromtrain;
    public GameObject liftFromStation;
    public GameObject horn;
    public GameObject race;
    private bool racePress;
    public GameObject brake;
    private bool brakePress;
    public GameObject steeringWheel;
    public GameObject buttonSteer;
    /// <summary>
    /// Starts at 1 and is moved only within 1 to 3 by the gear methods.
    /// </summary>
    private int gearno = 1;
}
