/*
 * Chooses which machine the player drives. The machines sit in four child groups under this
 * object, at index 0 to 3, and the saved keys for cutter, driller, scoop and dumper pick which
 * appearance variant to use inside each group. On Start the chosen machine is set up first, and
 * then the saved variant of every group is switched on, so all four machines appear but only one
 * is driven. Setting up a machine activates it, tags it Maincar, and makes it the target of the
 * camera, the controller script, the minimap and its compass. The public GetVehicle methods untag
 * the machine held in prevVehicle before setting up the next one.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleManager : MonoBehaviour {
	public CameraController cam;
	public GameController controllers;
	public bl_MiniMap minimap;
	public bl_MMCompass minimapCompass;
    /// <summary>
    /// Starting vehicle index. Values 0 to 2 use ExcavatorControl and a tools sprite, and 3 uses
    /// DumperControls. Only values 0 to 3 select a machine.
    /// </summary>
    public int vehcileNum; 
	public GameObject ExcavatorControl;
	public GameObject DumperControls;
    public GameObject levelManager;
    /// <summary>
    /// Tool icons indexed by vehicle index, so entries 0, 1 and 2 must exist for the excavator-type
    /// machines.
    /// </summary>
    public Sprite[] tools;
    public GameObject HighlightMode;
    public GameObject cutterbtn, Drillerbtn;
    /// <summary>
    /// The machine currently tagged Maincar. Each selection sets it and the GetVehicle methods
    /// untag it, so it must be set before they run. Start sets it only when vehcileNum is 0 to 3.
    /// </summary>
    public GameObject prevVehicle;
	// Use this for initialization
	void Start () {
		
        // Selection runs before Selectedvehicles, so the driven machine is active, tagged and
        // targeted first. Selectedvehicles then only switches the other groups' variants on and
        // changes no tags or targets.
        Selecttexture(vehcileNum);
		Selectedvehicles();	
        // Sets the same tool icon that Selecttexture has already set for indexes 0 to 2.
        if (vehcileNum <= 2)
            ExcavatorControl.transform.GetChild(3).transform.GetChild(2).transform.GetChild(0).GetComponent<Image>().sprite = tools[vehcileNum];
   
	}

	void Selectedvehicles () {	
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a group with no saved choice shows
		// its first variant. A saved value at or above the group's child count makes GetChild
		// fail.
		this.transform.GetChild(0).transform.GetChild (PlayerPrefs.GetInt("cuttertexture")).gameObject.SetActive (true);
        this.transform.GetChild(1).transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject.SetActive (true);
        this.transform.GetChild(2).transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject.SetActive (true);
        this.transform.GetChild(3).transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject.SetActive (true);

	} 


	void Selecttexture(int index) {
        
		// Indexes up to 2 take the excavator panel and swap its tool icon. Any larger index,
		// including ones above 3, shows the dumper panel instead.
		if (index <= 2) {
            ExcavatorControl.SetActive(true);
			DumperControls.SetActive (false);
         
            // The tool icon is the Image at child 3, then child 2, then child 0 of the excavator
            // panel. Reordering that hierarchy breaks this path.
            ExcavatorControl.transform.GetChild(3).transform.GetChild(2).transform.GetChild(0).GetComponent<Image>().sprite = tools[index];
		} else {
			DumperControls.SetActive (true);
			ExcavatorControl.SetActive (false);
		}

		// Example: index 1 with drillertexture saved as 2 activates child 2 of group 1 and makes
		// it the target of every system below. An index above 3 matches no branch, so prevVehicle,
		// the camera and the controls stay on the previous machine.
		if (index == 0) {
			this.transform.GetChild(0).transform.GetChild (PlayerPrefs.GetInt("cuttertexture")).gameObject.SetActive (true);
            // Only the driven machine should carry Maincar, so callers clear the old machine's tag
            // before arriving here.
            this.transform.GetChild(0).transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject.tag = "Maincar";
            cam.SetDefaultCamPos(this.transform.GetChild(0).transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject);
            controllers.SetControllers(this.transform.GetChild(0).transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject);
            minimap.m_Target = this.transform.GetChild(0).transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject;
            minimapCompass.Target = this.transform.GetChild(0).transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).transform;
            // Each variant needs a child named Arrow. FindChild returns null when there is none,
            // and reading gameObject from that null throws.
            this.transform.GetChild(0).transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject.transform.FindChild("Arrow").gameObject.SetActive(true);
            // Kept so the next GetVehicle call can untag this machine.
            prevVehicle = this.transform.GetChild(0).transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject;
        }
		else if (index == 1) {
            this.transform.GetChild(1).transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject.SetActive(true);
            this.transform.GetChild(1).transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject.tag = "Maincar";
            cam.SetDefaultCamPos(this.transform.GetChild(1).transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject);
            controllers.SetControllers(this.transform.GetChild(1).transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject);
            minimap.m_Target = this.transform.GetChild(1).transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject;
            minimapCompass.Target = this.transform.GetChild(1).transform.GetChild(PlayerPrefs.GetInt("drillertexture")).transform;
            this.transform.GetChild(1).transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject.transform.FindChild("Arrow").gameObject.SetActive(true);
            prevVehicle = this.transform.GetChild(1).transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject;
        }
		else if (index == 2) {
            this.transform.GetChild(2).transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject.SetActive(true);
            this.transform.GetChild(2).transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject.tag = "Maincar";
            cam.SetDefaultCamPos(this.transform.GetChild(2).transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject);
            controllers.SetControllers(this.transform.GetChild(2).transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject);
            minimap.m_Target = this.transform.GetChild(2).transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject;
            minimapCompass.Target = this.transform.GetChild(2).transform.GetChild(PlayerPrefs.GetInt("scooptexture")).transform;
            this.transform.GetChild(2).transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject.transform.FindChild("Arrow").gameObject.SetActive(true);
            prevVehicle = this.transform.GetChild(2).transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject;
        }
		else if (index == 3) {
            this.transform.GetChild(3).transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject.SetActive(true);
            this.transform.GetChild(3).transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject.tag = "Maincar";
            cam.SetDefaultCamPos(this.transform.GetChild(3).transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject);
            controllers.SetControllers(this.transform.GetChild(3).transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject);
            minimap.m_Target = this.transform.GetChild(3).transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject;
            minimapCompass.Target = this.transform.GetChild(3).transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).transform;
            this.transform.GetChild(3).transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject.transform.FindChild("Arrow").gameObject.SetActive(true);
            prevVehicle = this.transform.GetChild(3).transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject;

        }

        // The cutter button shows only for index 0 and the driller button only for index 1. Every
        // other index, out-of-range ones included, hides both.
        if (index == 0) {
            cutterbtn.SetActive(true);
            Drillerbtn.SetActive(false);
        }
        else if (index == 1) {
            cutterbtn.SetActive(false);
            Drillerbtn.SetActive(true);
        }
        else
        {
            cutterbtn.SetActive(false);
            Drillerbtn.SetActive(false);
        }
    }
    /// <summary>
    /// Takes a machine group directly instead of a child index of this object. It reads the same
    /// saved variant keys as Selecttexture, and keeps the new vehicle in prevVehicle.
    /// </summary>
    void SelecttextureVehicle(GameObject vehicleGroup, int index)
    {

        // The panel switch comes before the machine setup, as in Selecttexture, so the tool icon
        // is set on the panel that is active.
        if (index <= 2)
        {
            ExcavatorControl.SetActive(true);
            DumperControls.SetActive(false);

            ExcavatorControl.transform.GetChild(3).transform.GetChild(2).transform.GetChild(0).GetComponent<Image>().sprite = tools[index];
        }
        else
        {
            DumperControls.SetActive(true);
            ExcavatorControl.SetActive(false);
        }

        // vehicleGroup's direct children are the variants, so the saved key indexes them directly.
        // Here index only chooses which key, panel and buttons apply, not which group is used.
        // Example: index 3 with dumpertexture saved as 1 drives child 1 of vehicleGroup.
        if (index == 0)
        {
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject.SetActive(true);
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject.tag = "Maincar";
            cam.SetDefaultCamPos(vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject);
            controllers.SetControllers(vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject);
            minimap.m_Target = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject;
            minimapCompass.Target = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).transform;
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject.transform.FindChild("Arrow").gameObject.SetActive(true);
            prevVehicle = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject;
        }
        else if (index == 1)
        {
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject.SetActive(true);
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject.tag = "Maincar";
            cam.SetDefaultCamPos(vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject);
            controllers.SetControllers(vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject);
            minimap.m_Target = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject;
            // Same target as in the other branches. Going through gameObject first reaches the
            // same Transform.
            minimapCompass.Target = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject.transform;
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject.transform.FindChild("Arrow").gameObject.SetActive(true);
            prevVehicle = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject;
        }
        else if (index == 2)
        {
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject.SetActive(true);
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject.tag = "Maincar";
            cam.SetDefaultCamPos(vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject);
            controllers.SetControllers(vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject);
            minimap.m_Target = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject;
            minimapCompass.Target = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("scooptexture")).transform;
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject.transform.FindChild("Arrow").gameObject.SetActive(true);
            prevVehicle = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject;
        }
        else if (index == 3)
        {
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject.SetActive(true);
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject.tag = "Maincar";
            cam.SetDefaultCamPos(vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject);
            controllers.SetControllers(vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject);
            minimap.m_Target = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject;
            minimapCompass.Target = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).transform;
            vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject.transform.FindChild("Arrow").gameObject.SetActive(true);
            prevVehicle = vehicleGroup.transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject;
        }

        // Same button rule as Selecttexture: cutter for 0, driller for 1, neither otherwise.
        if (index == 0)
        {
            cutterbtn.SetActive(true);
            Drillerbtn.SetActive(false);
        }
        else if (index == 1)
        {
            cutterbtn.SetActive(false);
            Drillerbtn.SetActive(true);
        }
        else
        {
            cutterbtn.SetActive(false);
            Drillerbtn.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
    /// <summary>
    /// Switches to a machine given as a child index of this object. It untags the old Maincar, runs
    /// Selecttexture, and then sets the same panels and tool icon once more.
    /// </summary>
    public void GetVehicleForFreeMode(int index)
    {
        // Clearing the tag before selection still leaves exactly one Maincar when index names the
        // current machine, because Selecttexture tags that machine again.
        prevVehicle.tag = "Untagged";
        Selecttexture(index);
        // For indexes up to 2 this reaches tools[index] again, so a valid index here also needs a
        // matching tools entry.
        if (index <= 2)
        {
            ExcavatorControl.SetActive(true);
            DumperControls.SetActive(false);

            ExcavatorControl.transform.GetChild(3).transform.GetChild(2).transform.GetChild(0).GetComponent<Image>().sprite = tools[index];
        }
        else
        {
            DumperControls.SetActive(true);
            ExcavatorControl.SetActive(false);
        }
    }
    /// <summary>
    /// Same switch, but for a group passed by reference, so a group outside this object's four
    /// children can be driven. Its direct children must be the variants.
    /// </summary>
    public void GetVehicle(GameObject vehicleGroup, int index)
    {
        // Relies on prevVehicle from an earlier selection. If index matches no branch, prevVehicle
        // keeps pointing at the machine that was just untagged.
        prevVehicle.tag = "Untagged";
        SelecttextureVehicle(vehicleGroup, index);
    }
}
