/*
 * Counts loads dropped into this body and its arrivals at parking spots. Collisions with tagged
 * sand or stones raise the shared ExcavatorTask counter, grow a fill mesh for sand, and show a
 * progress banner. That banner's image fill is animated by a self-restarting coroutine and then
 * hidden after a delay. Once enough loads arrive, the level's next parking spot is enabled.
 * Entering a parking trigger destroys it, freezes this body, and then either hands control to
 * another vehicle through VehicleManager or, on levels 4 and 7, prompts the dump. Touching water
 * fails the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CheckDropedIce : MonoBehaviour
{
	public int counter;
	/// <summary>
	/// Static so other scripts can read it; Start resets it because static fields keep their values
	/// across scene loads.
	/// </summary>
	public static bool sandlifteddone = false;
	GameObject dumperparking1;
	GameObject dumperparking2;
	GameObject mainparking;
	public VehicleManager vehicle;
	public ScoopWorking scoopparkingcheck;
	public GameCompleteScript gamecond;
	public GameObject scoopExcavator;
	GameObject parkings;
	public GameObject levelManager;
	public GameObject MoveToNextText;
	public SoundManager sound;
	void Start ()
	{
		sandlifteddone = false;
		// Level children are indexed from zero while LevelNo starts at 1, e.g. LevelNo 3 uses
		// child 2 and its Parking child.
		parkings = levelManager.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).FindChild("Parking").gameObject;
	}
	void Update ()
	{
		
	}
	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "parking") {
			// Retagged before Destroy, which only takes effect at the end of the frame, so the
			// same spot cannot be counted twice.
			coll.gameObject.tag = "Untagged";
			Destroy (coll.gameObject);
			GetComponent<Rigidbody>().isKinematic = true;
			LevelManager.DumperTask++;
			// The +1 leaves room for the final task, the dump, which DumperTruckWorking counts.
			if (LevelManager.DumperTask + 1 < LevelManager.DumperTotalTask) {
				// Removing the tag takes this vehicle out of CarController's Maincar handling, so
				// it stays braked.
				tag = "Untagged";
				StartCoroutine(SetNextParking());
				vehicle.GetVehicle (scoopExcavator, 2);
			}
			else if(LevelManager.DumperTask + 1 == LevelManager.DumperTotalTask)
			{
				if(PlayerPrefs.GetInt("LevelNo") == 4 || PlayerPrefs.GetInt("LevelNo") == 7)
				{
					MoveToNextText.transform.GetChild(0).GetComponent<Text>().text = "Now Dump it on ground!";
					MoveToNextText.SetActive(true);
					StartCoroutine(MovetpoNextFill());
				}
			}
		}
		if (coll.gameObject.tag == "water") {
			gamecond.LevelFail();
		}
	}
	IEnumerator SetNextParking()
	{
		yield return new WaitForSeconds(1);
		parkings.transform.GetChild(0).gameObject.SetActive(true);
	}
	void OnCollisionEnter(Collision coll)
	{
		Debug.Log("stone enter in dumper : " + coll.gameObject.tag);
		if (coll.gameObject.tag == "dropedsand")
		{
			// counter is this component's own load count, while ExcavatorTask is shared with the
			// level's other task counters.
			counter++;
			// Retagging means later collisions with the same piece are ignored.
			coll.gameObject.tag = "Untagged";
			LevelManager.ExcavatorTask += 1;
			sound.StoneCollidingSound();
			coll.gameObject.SetActive(false);
			transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
			// Each sand load adds 0.33 to the fill mesh's local y scale, so three loads add about
			// one unit.
			transform.GetChild(1).transform.GetChild(0).transform.localScale = new Vector3(transform.GetChild(1).transform.GetChild(0).transform.localScale.x,transform.GetChild(1).transform.GetChild(0).transform.localScale.y + 0.33f,transform.GetChild(1).transform.GetChild(0).transform.localScale.z);
			// With ExcavatorTotalTask 8, for example, the parking spot opens on the sixth load.
			if(counter >= LevelManager.ExcavatorTotalTask - 2)
			{
				parkings.transform.GetChild(0).gameObject.SetActive(true);
				sandlifteddone = true;
				MoveToNextText.transform.GetChild(0).GetComponent<Text>().text = "Now Park the Excavator!";
			}
			else 
			{
				MoveToNextText.transform.GetChild(0).GetComponent<Text>().text = "Pickup More Sand!";
			}
			MoveToNextText.SetActive(true);
			StartCoroutine (MovetpoNextFill());
		}
		if (coll.gameObject.tag == "DropedStone") {
			counter++;
			coll.gameObject.tag = "Untagged";
			LevelManager.ExcavatorTask += 1;
			sound.StoneCollidingSound();
			if(counter >= LevelManager.ExcavatorTotalTask - 2)
			{
				parkings.transform.GetChild(0).gameObject.SetActive(true);
				MoveToNextText.transform.GetChild(0).GetComponent<Text>().text = "Now Park the Excavator!";
			}
			else 
			{
				MoveToNextText.transform.GetChild(0).GetComponent<Text>().text = "Move To Next Stone";
			}
			MoveToNextText.SetActive(true);
			StartCoroutine (MovetpoNextFill());
		}
	}
 	/// <summary>
 	/// Restarts itself after a zero wait, adding 0.05 to the fill each time, so an empty image
 	/// fills in 20 steps. fillAmount is clamped to 1, so the last step lands exactly on 1, which
 	/// shows the text child and starts the delayed hide.
 	/// </summary>
 	IEnumerator MovetpoNextFill()
	{
		yield return new WaitForSeconds(0f);
		if(MoveToNextText.GetComponent<Image>().fillAmount != 1)
		{
			MoveToNextText.GetComponent<Image>().fillAmount += 0.05f;
			StartCoroutine(MovetpoNextFill());
		}
		else
		{
			// This also stops other coroutines on this component, such as SetNextParking.
			StopAllCoroutines();
			MoveToNextText.transform.GetChild(0).gameObject.SetActive(true);
			StartCoroutine(TextDisable());
		}
	}
	IEnumerator TextDisable()
	{
		yield return new WaitForSeconds(5f);
		MoveToNextText.SetActive(false);
	}
}
