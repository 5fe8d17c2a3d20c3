/*
 * Sets up the level chosen by PlayerPrefs "LevelNo" when the scene starts. Start zeroes the static
 * task counters, copies the level number to levelnumber, which GameController's restart compares
 * against, and shows the objective dialog. It then activates the child object for the level, sets
 * vehicleManage.vehcileNum and the per-vehicle task totals, and sums them into totaltask. The
 * statics live across scene loads and are reachable through the class by other scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    private void Start()
    {
        // Static fields survive scene reloads, so the counters are zeroed at each start; totals
        // are reassigned only in the branches below.
        CutterTask = 0;
        DrillerTask = 0;
        ExcavatorTask = 0;
        DumperTask = 0;
        LevelManager.levelnumber = PlayerPrefs.GetInt("LevelNo");
        this.objectivedialoge.SetActive(true);
        // The text sits on the first child of the dialog's first child.
        objectivedialoge.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = "Follow the arrow and map for the destination";
        if (PlayerPrefs.GetInt("LevelNo") == 1)
        {
            // Children are indexed by level minus one, so child 0 is level 1 and the children must
            // stay in level order.
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            this.vehicleManage.vehcileNum = 0;
            // Cutter levels 1, 6, 8 and 10 use vehicle 0 with 4 cutter tasks, giving totaltask 4.
            CutterTotalTask = 4;
            DrillerTotalTask = 0;
            ExcavatorTotalTask = 0;
            DumperTotalTask = 0;
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 2)
        {
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            this.vehicleManage.vehcileNum = 1;
            // Level 2 uses vehicle 1 with 5 driller and 5 cutter tasks, giving totaltask 10.
            DrillerTotalTask = 5;
            CutterTotalTask = 5;
            ExcavatorTotalTask = 0;
            DumperTotalTask = 0;
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 3)
        {
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            this.vehicleManage.vehcileNum = 3;
            // Levels 3, 4, 7 and 9 share this setup: vehicle 3 with 3 dumper and 5 excavator
            // tasks, giving totaltask 8.
            DumperTotalTask = 3;
            ExcavatorTotalTask = 5;
            CutterTotalTask = 0;
            DrillerTotalTask = 0;
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 4)
        {
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            this.vehicleManage.vehcileNum = 3;
            DumperTotalTask = 3;
            ExcavatorTotalTask = 5;
            CutterTotalTask = 0;
            DrillerTotalTask = 0;
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 5)
        {
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            this.vehicleManage.vehcileNum = 1;
            // Level 5 uses vehicle 1 with 4 driller tasks, giving totaltask 4.
            DrillerTotalTask = 4;
            CutterTotalTask = 0;
            ExcavatorTotalTask = 0;
            DumperTotalTask = 0;
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 6)
        {
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            this.vehicleManage.vehcileNum = 0;
            CutterTotalTask = 4;
            DrillerTotalTask = 0;
            ExcavatorTotalTask = 0;
            DumperTotalTask = 0;
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 7)
        {
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            this.vehicleManage.vehcileNum = 3;
            DumperTotalTask = 3;
            ExcavatorTotalTask = 5;
            CutterTotalTask = 0;
            DrillerTotalTask = 0;
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 8)
        {
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            this.vehicleManage.vehcileNum = 0;
            CutterTotalTask = 4;
            DrillerTotalTask = 0;
            ExcavatorTotalTask = 0;
            DumperTotalTask = 0;
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 9)
        {
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            this.vehicleManage.vehcileNum = 3;
            DumperTotalTask = 3;
            ExcavatorTotalTask = 5;
            CutterTotalTask = 0;
            DrillerTotalTask = 0;
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 10)
        {
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            this.vehicleManage.vehcileNum = 0;
            CutterTotalTask = 4;
            DrillerTotalTask = 0;
            ExcavatorTotalTask = 0;
            DumperTotalTask = 0;
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 11)
        {
            transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject.SetActive(true);
            this.vehicleManage.vehcileNum = 0;
            // Level 11 enables Modes and sets no totals, so totaltask sums whatever static totals
            // remain from the previous load, which are all zero in a fresh run; a "LevelNo"
            // outside 1 to 11 also activates no child.
            this.Modes.SetActive(true);
        }
        LevelManager.totaltask = DrillerTotalTask + CutterTotalTask + ExcavatorTotalTask + DumperTotalTask;
    }

    public GameObject maincam;
    public GameObject objectivedialoge;
    public static int levelnumber = 0;
    public static int totaltask;
    public static int CutterTotalTask;
    public static int CutterTask;
    public static int DrillerTotalTask;
    public static int DrillerTask;
    public static int ExcavatorTotalTask;
    public static int ExcavatorTask;
    public static int DumperTotalTask;
    public static int DumperTask;
    public VehicleManager vehicleManage;
    public GameObject Modes;
}
