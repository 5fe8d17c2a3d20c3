/*
 * Counts the cutter's part of a level from trigger touches, and acts only while this machine is
 * tagged Maincar. Start caches the current level's Parking group, picked by the LevelNo pref less
 * one. Each stone cut while ToolInput.cutterbtnPress is set, and each parking reached, adds one to
 * LevelManager.CutterTask; water fails the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Handles the cutter: cutting stones and the trips to parking.
/// </summary>
public class CutterWorking : MonoBehaviour
{
	public GameObject cutterbtn;
	public GameObject levelManager;
	public GameObject ObjectiveDialoge;
	public GameObject parkings;
	public GameCompleteScript gamecond;
	void Start()
	{
		parkings = levelManager.transform.GetChild (PlayerPrefs.GetInt("LevelNo") - 1).FindChild ("Parking").gameObject;
	}
	void OnTriggerEnter(Collider coll)
	{
		if (tag == "Maincar") 
		{
			if (coll.gameObject.tag == "water") {
				gamecond.LevelFail();
			}
			if (coll.gameObject.tag == "stone") 
			{
				if (ToolInput.cutterbtnPress) 
				{
					// Retagging means each stone counts only once.
					coll.gameObject.tag = "Untagged";
					coll.gameObject.SetActive (false);
					LevelManager.CutterTask += 1;
					// With a total of 4, for example, this fires when the count goes from 2 to 3,
					// one task before the end, and wakes the next parking.
					if (LevelManager.CutterTask + 1 == LevelManager.CutterTotalTask) 
					{
						ObjectiveDialoge.SetActive(true);
						ObjectiveDialoge.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = "Move to the parking now!";
						parkings.transform.GetChild(0).gameObject.SetActive(true);
					}
				}
			}
			if (coll.gameObject.tag == "parking") 
			{
				// Retagged before Destroy, so any later tag check on this object no longer sees a
				// parking.
				coll.gameObject.tag = "Untagged";
				Destroy (coll.gameObject);
				cutterbtn.SetActive (true);
				LevelManager.CutterTask += 1;
			}
		}
	}
}
