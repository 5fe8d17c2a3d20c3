/*
 * Runs the drilling vehicle's tool. While the static ToolInput.drillbtnPress flag is set, the
 * drill animation plays and, after a stone is hit, its dust particles grow; otherwise they shrink.
 * Entering a drilstone trigger with the button held starts an 8-second timer, after which a
 * driller task is counted. The player is then sent to the next stone or, with one task left, to
 * parking. Entering a parking trigger also counts a task and either hands control to the cutter
 * excavator through VehicleManager or shows a prompt.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DrillerWorking : MonoBehaviour
{
	public GameObject drillbtn;
	public GameObject drillVerma;
	public GameObject particles;
	bool playparticles;
	float drilsec = 8f;
	bool drillingdone;
	public GameObject Mainparking;
	public GameObject drillerparking;
	public GameObject dilldialoge;
	public GameObject drivedialoge;
	bool done;
	bool done1;
	public VehicleManager vehicleManager;
	public GameObject CutterExcavator;
	public GameObject levelManager;
	public GameObject ObjectiveDialoge;
	public GameObject parkings;
	public CameraController camControl;
	public GameObject moveToNext;
	public GameCompleteScript gamecond;
	void Start()
	{
		parkings = levelManager.transform.GetChild (PlayerPrefs.GetInt("LevelNo") - 1).FindChild ("Parking").gameObject;
	}
	void Update ()
	{
		if (tag == "Maincar" && particles != null) 
		{
			if (playparticles) 
			{
				if (ToolInput.drillbtnPress) 
				{
					// Growth stops once the size is just above 25; shrinking below stops once it
					// drops under 0.01.
					if (particles.GetComponent<ParticleSystem>().startSize <= 25) 
					{
						particles.GetComponent<ParticleSystem>().startSize += 0.1f;
					}
				}
			} 
			else 
			{
				if (!ToolInput.drillbtnPress) 
				{
					if (particles.GetComponent<ParticleSystem>().startSize >= 0.01f) 
					{
						particles.GetComponent<ParticleSystem>().startSize -= 0.3f;
					}
				}
			}
		}
		// The drill animation follows the button whether or not this vehicle is tagged Maincar.
		if (ToolInput.drillbtnPress) 
		{
			drillVerma.GetComponent<Animation>().Play();
		} 
		else 
		{
			drillVerma.GetComponent<Animation>().Stop();	
		}
	}
	IEnumerator MoveToNextTask(GameObject stone)
	{
		yield return new WaitForSeconds(drilsec);
		print ("Move To Next Task");
		drillingdone = true;
		playparticles = false;
		ToolInput.drillbtnPress = false;
		LevelManager.DrillerTask += 1;
		// The +1 leaves the last count to the parking trigger: with DrillerTotalTask 5, reaching 4
		// here sends the player to parking, and arriving makes it 5.
		if (LevelManager.DrillerTask + 1 == LevelManager.DrillerTotalTask) 
		{
			ObjectiveDialoge.SetActive(true);
			 ObjectiveDialoge.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = "Move to the parking now!";
			parkings.transform.GetChild(0).gameObject.SetActive(true);
			camControl.ChangeCameaNow(0);
		}
		else
		{
			moveToNext.SetActive(true);
			moveToNext.transform.GetChild(0).GetComponent<Text>().text = "Move to next Stone now!";
			StartCoroutine(MovetpoNextFill());
		}
	}
	/// <summary>
	/// Same fill-then-hide banner pattern as the dumper's, but the text is hidden after 3 seconds.
	/// </summary>
	IEnumerator MovetpoNextFill()
	{
		yield return new WaitForSeconds(0f);
		if(moveToNext.GetComponent<Image>().fillAmount != 1)
		{
			moveToNext.GetComponent<Image>().fillAmount += 0.05f;
			StartCoroutine(MovetpoNextFill());
		}
		else
		{
			StopAllCoroutines();
			moveToNext.transform.GetChild(0).gameObject.SetActive(true);
			StartCoroutine(DisableText());
		}
	}
	IEnumerator DisableText() 
	{
		yield return new  WaitForSeconds(3f);
		moveToNext.SetActive(false);
	}
	void OnTriggerEnter(Collider coll)
	{
		if (tag == "Maincar") 
		{
			if (coll.gameObject.tag == "water") {
				gamecond.LevelFail();
			}
			if (coll.gameObject.tag == "drilstone") 
			{
				if (ToolInput.drillbtnPress) 
				{
					print ("Drill enter in : " + coll.gameObject.tag);
					particles = coll.gameObject.transform.FindChild ("DustStorm").gameObject;
					particles.SetActive (true);
					playparticles = true;
					// Retagging the stone means it cannot start a second drilling timer.
					coll.gameObject.tag = "stone";
					Handheld.Vibrate ();
					StartCoroutine (MoveToNextTask (coll.gameObject));
				}
			}	
			if (coll.gameObject.tag == "parking") 
			{
				coll.gameObject.tag = "Untagged";
				coll.gameObject.SetActive (false);
				Destroy (coll.gameObject);	
				drillbtn.SetActive (true);
				LevelManager.DrillerTask += 1;
				camControl.ChangeCameaNow(2);
				print("total tasks : " + LevelManager.totaltask);
				print("Driller total tasks : " + LevelManager.DrillerTotalTask);
				print("Driller local tasks : " + LevelManager.DrillerTask);
				// Handoff needs the level's summed tasks still below totaltask and this vehicle's
				// own count at its total. Otherwise, as on first arrival, the drilling prompt is
				// shown instead.
				if (LevelManager.CutterTask + LevelManager.DrillerTask + LevelManager.ExcavatorTask + LevelManager.DumperTask < LevelManager.totaltask && LevelManager.DrillerTask >= LevelManager.DrillerTotalTask) 
				{
					print ("next vehicle cutterexcavator");
					// Freezing and untagging this vehicle leaves it out of CarController's Maincar
					// handling.
					GetComponent<Rigidbody>().isKinematic = true;
					tag = "Untagged";
					drillbtn.SetActive (false);
					StartCoroutine(SetNextParking());
					vehicleManager.GetVehicle (CutterExcavator, 0);
				}
				else
				{
					moveToNext.SetActive(true);
					moveToNext.transform.GetChild(0).GetComponent<Text>().text = "Now Drill these stones!";
					StartCoroutine(MovetpoNextFill());
				}
			}
		}
	}
	IEnumerator SetNextParking()
	{
		yield return new WaitForSeconds (0.2f);
		parkings.transform.GetChild(0).gameObject.SetActive(true);
	}
	void OnTriggerExit(Collider coll)
	{
		print ("Drill exit from : " + coll.gameObject.tag);
		if (coll.gameObject.tag == "stone") 
		{
		}
	}
}
