/*
 * Runs an excavator scoop's load cycle. Trigger contact picks up sand (icepicked) or stone
 * (stonepicked). The load is dropped when craneworking.ScoopNow is set, through either the dumper
 * trigger or a forward raycast, and dropped loads are spawned as prefabs from Resources. The
 * static flags and counters are shared by every instance, and Start resets them. OnTriggerEnter
 * fails the level on water and counts parking markers toward LevelManager.ExcavatorTask. Reaching
 * the total hands control to the dumper truck through VehicleManager. A sand drop runs DelayCall,
 * then StopParticles, which shrinks the carried load before replacing it with a spawned prefab.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScoopWorking : MonoBehaviour
{

    public GameObject scoop;

    public GameObject scoopice;
	public GameObject scoopstone;
    public GameObject dropedice;
	public GameObject dropedStone;

    RaycastHit hit;
    public float distance = 1f;
    /// <summary>
    /// icecount counts sand pickups and picks the shrink step OnTriggerStay applies to the pile.
    /// </summary>
    public static int icecount;
    public static bool icepicked = false;
	public static bool stonepicked;
    public static int stonecount;

    bool ScoopDone;
    public bool ExcavatorParked;
    GameObject mainparking;
    GameObject scoopparking;
    GameObject dumperparking2;

    public GameObject ObjectiveDialoge;
    public VehicleManager vehicle;
    public GameObject DumperTruck;
    GameObject parkings;
	public GameObject  levelManager;
	public GameCompleteScript gamecond;

	// Use this for initialization
	void Start ()
    {
        icepicked = false;
		icecount = 0;
		stonecount = 0;
		stonepicked = false;
		// Child index is LevelNo minus one, so LevelNo 3 reads child 2; LevelNo must be at least 1
		// and that child must exist.
		parkings = levelManager.transform.GetChild (PlayerPrefs.GetInt("LevelNo") - 1).FindChild ("Parking").gameObject;

    }
	
    /// <summary>
    /// Restarts itself every 0.1 s. While icecount is 1 and scoopice's y scale is at least 80, it
    /// trims y by 0.1 and z by 0.05. Otherwise it calls StopAllCoroutines, which also halts
    /// DelayCall and StopParticles on this component.
    /// </summary>
    IEnumerator  ChotiKrDeyIceDheriKo ()
    {
        yield return new WaitForSeconds(0.1f);
        
        if (icecount == 1 && scoopice.transform.localScale.y >= 80)
        {
            scoopice.transform.localScale = new Vector3(scoopice.transform.localScale.x, scoopice.transform.localScale.y - 0.1f, scoopice.transform.localScale.z -  0.05f);

        } else
        {
            StopAllCoroutines();
        }
            StartCoroutine(ChotiKrDeyIceDheriKo ());
    }
    bool done1;
    bool done;

    /// <summary>
    /// Runs every physics step while overlapping, so each branch repeats per step; the picked-flag
    /// checks stop the counters from rising more than once per pickup.
    /// </summary>
    void OnTriggerStay(Collider coll)
    {
        Debug.Log("triggered with : " + coll.gameObject.tag);
       
        if(coll.gameObject.tag == "sanddheri" && craneworking.ScoopNow == false)
        {
            if (!icepicked)
            {
                icecount++;
                icepicked = true;
            }            
            scoopice.SetActive(true);
			// Fixed carried-load scale, reapplied on every step of contact.
			scoopice.transform.localScale = new Vector3 (14.5359f, 15.74002f, 51.13645f);



            Debug.Log("scoopice scale : " + coll.gameObject.transform.localScale.z);           

            // Pile shrink per step depends on the pickup number. On the first pickup, z drops 0.05
            // a step while it is at least 1, so 1.2 reaches about 0.95 after five steps. The
            // second pickup takes 0.5 off while z is at least 0.5. The third hides the pile.
            if ( icecount == 1)
            {
                if (coll.gameObject.transform.localScale.z >= 1)
                {
                    coll.gameObject.transform.localScale = new Vector3(coll.gameObject.transform.localScale.x , coll.gameObject.transform.localScale.y -  0.01f, coll.gameObject.transform.localScale.z - 0.05f);
               
                }
            } else if (icecount == 2)
            {
                if (coll.gameObject.transform.localScale.z >= 0.5)
                {
                    coll.gameObject.transform.localScale = new Vector3(coll.gameObject.transform.localScale.x, coll.gameObject.transform.localScale.y - 0.33f, coll.gameObject.transform.localScale.z - 0.5f);
               
                }
            } else if (icecount == 3)
            {
                if (coll.gameObject.transform.localScale.z >= 0)
                {
                    coll.gameObject.SetActive(false);
                    coll.gameObject.transform.localScale = new Vector3(coll.gameObject.transform.localScale.x, coll.gameObject.transform.localScale.y - 0.33f, coll.gameObject.transform.localScale.z - 0.5f);
              
                }
            } 
            
        } if (coll.gameObject.tag == "dumperuppercollider" && icepicked && craneworking.ScoopNow == true)
        {
            icepicked = false;
			scoop.transform.GetChild (0).gameObject.SetActive (true);
			StartCoroutine (DelayCall (scoopice.gameObject));

        } if (coll.gameObject.tag == "dumperuppercollider" && stonepicked == true )
		  {
			Debug.Log ("make new ice");
			if (craneworking.ScoopNow) {
				dropedStone = (GameObject)Instantiate (Resources.Load ("scoopstone1"));
				scoopstone.SetActive (false);
				dropedStone.transform.position = scoopstone.transform.position;
				dropedStone.transform.localScale = scoopstone.transform.lossyScale;
				stonepicked = false;
			}
            
        } if (coll.gameObject.tag == "DropedStone" && !stonepicked && (craneworking.ScoopNow == false ))
		  {
			scoopstone.SetActive(true);
        
			coll.gameObject.SetActive (false);
             if (!stonepicked)
               {
                stonecount++;
                    stonepicked = true;
               }
			craneworking.ScoopNow = false;

         }
     
    }


	// Update is called once per frame
	void Update ()
	{
		// The ray reaches distance ahead of the scoop. Any hit while ScoopNow is set drops what the
		// scoop holds.
		if (Physics.Raycast(scoop.transform.position, scoop.transform.forward, out hit, distance)) {
			if ((craneworking.ScoopNow) && (icepicked == true)) {
				craneworking.ScoopNow = false;
				icepicked = false;
				scoop.transform.GetChild(0).gameObject.SetActive (true);
				StartCoroutine (DelayCall(scoopice.gameObject));
			}

			else if ((craneworking.ScoopNow == true) && (stonepicked== true)) {
				dropedStone = (GameObject)Instantiate (Resources.Load ("scoopstone1"));
				scoopstone.SetActive (false);
				dropedStone.transform.position = scoopstone.transform.position;
				dropedStone.transform.localScale = scoopstone.transform.lossyScale;
				stonepicked = false;

			}
		}
	 }



	/// <summary>
	/// Waits one second before the shrink loop in StopParticles begins.
	/// </summary>
	private IEnumerator DelayCall ( GameObject load){
		yield return new WaitForSeconds (1f);
		StartCoroutine (StopParticles (load));
	}


	/// <summary>
	/// Each pass subtracts 1 from every local axis and starts a new pass while the world y scale
	/// exceeds 0.5. Once it does not, after 1 s scoopice is hidden and a "scoopstone" prefab spawns
	/// with its last world scale and position. One more second later, the scoop child shown at drop
	/// time is hidden.
	/// </summary>
	private IEnumerator StopParticles( GameObject load){
		yield return new WaitForSeconds (0f);
		Debug.Log("local scale yyyyyy : "+load.transform.localScale.z);
		if (load.transform.lossyScale.y > 0.5f) {
			load.transform.localScale = new Vector3 (load.transform.localScale.x - 1f, load.transform.localScale.y - 1f, load.transform.localScale.z - 1f);
			StartCoroutine (StopParticles (load));
			yield return new WaitForSeconds (2f);
		} else {
			yield return new WaitForSeconds (1f);
			scoopice.SetActive (false);
			dropedice = (GameObject)Instantiate (Resources.Load ("scoopstone"));
			dropedice.transform.localScale = scoopice.transform.lossyScale;
			dropedice.transform.position = scoopice.transform.position;
			yield return new WaitForSeconds (1f);
			scoop.transform.GetChild (0).gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// One second later, enables the first child of this level's Parking object.
	/// </summary>
	IEnumerator parkingDelay()
	{
		yield return new WaitForSeconds(1f);
		parkings.transform.GetChild (0).gameObject.SetActive (true);
	}
    void OnTriggerEnter(Collider coll)
    {
		if (coll.gameObject.tag == "water") {
			gamecond.LevelFail();
		}


		if(coll.gameObject.tag == "parking")
        {
            // Destroy is deferred to the frame's end, so untagging first keeps another trigger
            // this frame from counting the same marker again.
            coll.gameObject.tag = "Untagged";
            Destroy(coll.gameObject);
			LevelManager.ExcavatorTask = LevelManager.ExcavatorTask + 1;
            // When all tasks are done, this vehicle is untagged and frozen, and the dumper truck
            // is requested; parkingDelay then reveals its parking spot.
            if (LevelManager.ExcavatorTask >= LevelManager.ExcavatorTotalTask)
            {
                tag = "Untagged";
                GetComponent<Rigidbody>().isKinematic = true;
                vehicle.GetVehicle(DumperTruck, 3);
                StartCoroutine(parkingDelay());
            }
            else
            {
				// Levels 4 and 7 ask for sand; every other level asks for stone.
				GetComponent<Rigidbody>().isKinematic = true;
                ObjectiveDialoge.SetActive(true);
				if (PlayerPrefs.GetInt ("LevelNo") == 4 || PlayerPrefs.GetInt ("LevelNo") == 7) {
					ObjectiveDialoge.transform.GetChild (0).transform.GetChild (0).GetComponent<Text> ().text = "Pickup the Sand and Dump it on the Dumper Truck!";
				} else {
					ObjectiveDialoge.transform.GetChild (0).transform.GetChild (0).GetComponent<Text> ().text = "Pickup the Stone and Dump it on the Dumper Truck!";
				}
            }
        }
    }
}
