/*
 * Runs a paint shop. Each of four vehicle groups under vehicles holds one child per paint, and
 * SelectVehicleSub hides the previous child before it shows the next. Selectvehicle shows the
 * group's saved paint and swaps the excavator and dumper panels. PaintChooser saves a new paint
 * index in PlayerPrefs and shows it. Play and back load neighbouring scenes by build index.
 */
using UnityEngine;

public class PaintShopScript : MonoBehaviour
{
	public GameObject vehicles;

	private GameObject Prevvehicle;

	/// <summary>
	/// Set by Selectvehicle to 0 through 3; PaintChooser uses it to pick the PlayerPrefs key it
	/// writes.
	/// </summary>
	private int vehicleno;

	public GameObject ExcavatorPanel;

	public GameObject DumperPanel;

	public SoundManager sound;

	private void Start()
	{
		this.Selectvehicle(0);
	}

	private void Update()
	{
	}

	/// <summary>
	/// Hiding the previous child also hides the old vehicle when the selection moves to another
	/// group.
	/// </summary>
	private void SelectVehicleSub(GameObject vehicle)
	{
		if (this.Prevvehicle != null)
		{
			this.Prevvehicle.SetActive(false);
		}
		vehicle.SetActive(true);
		this.Prevvehicle = vehicle;
	}

	public void Selectvehicle(int index)
	{
		this.vehicleno = index;
		// Any index up to 2 shows the excavator panel and any higher one shows the dumper panel,
		// but only 0 through 3 select a vehicle.
		if (index <= 2)
		{
			this.ExcavatorPanel.SetActive(true);
			this.DumperPanel.SetActive(false);
		}
		else
		{
			this.DumperPanel.SetActive(true);
			this.ExcavatorPanel.SetActive(false);
		}
		if (index == 0)
		{
			Debug.Log("Cutter texture index : " + PlayerPrefs.GetInt("cuttertexture"));
			// An unset key reads as 0, so a vehicle with no saved paint shows its first paint
			// child.
			this.SelectVehicleSub(this.vehicles.transform.GetChild(index).transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject);
		}
		else if (index == 1)
		{
			Debug.Log("Driller texture index : " + PlayerPrefs.GetInt("drillertexture"));
			this.SelectVehicleSub(this.vehicles.transform.GetChild(index).transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject);
		}
		else if (index == 2)
		{
			Debug.Log("Scoop texture index : " + PlayerPrefs.GetInt("scooptexture"));
			this.SelectVehicleSub(this.vehicles.transform.GetChild(index).transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject);
		}
		else if (index == 3)
		{
			Debug.Log("Dumper texture index : " + PlayerPrefs.GetInt("dumpertexture"));
			this.SelectVehicleSub(this.vehicles.transform.GetChild(index).transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject);
		}
		this.sound.playClickSound();
	}

	public void PaintChooser(int i)
	{
		if (this.vehicleno == 0)
		{
			// The paint is stored before it is shown, so the choice persists and is shown again on
			// the next Selectvehicle.
			PlayerPrefs.SetInt("cuttertexture", i);
			Debug.Log("Cutter texture index Set in paint: " + PlayerPrefs.GetInt("cuttertexture"));
			this.SelectVehicleSub(this.vehicles.transform.GetChild(this.vehicleno).transform.GetChild(PlayerPrefs.GetInt("cuttertexture")).gameObject);
		}
		else if (this.vehicleno == 1)
		{
			PlayerPrefs.SetInt("drillertexture", i);
			Debug.Log("Driller texture index Set in paint: " + PlayerPrefs.GetInt("drillertexture"));
			this.SelectVehicleSub(this.vehicles.transform.GetChild(this.vehicleno).transform.GetChild(PlayerPrefs.GetInt("drillertexture")).gameObject);
		}
		else if (this.vehicleno == 2)
		{
			PlayerPrefs.SetInt("scooptexture", i);
			Debug.Log("Scoop texture index Set in paint: " + PlayerPrefs.GetInt("scooptexture"));
			this.SelectVehicleSub(this.vehicles.transform.GetChild(this.vehicleno).transform.GetChild(PlayerPrefs.GetInt("scooptexture")).gameObject);
		}
		else if (this.vehicleno == 3)
		{
			PlayerPrefs.SetInt("dumpertexture", i);
			Debug.Log("Dumper texture index Set in paint: " + PlayerPrefs.GetInt("dumpertexture"));
			this.SelectVehicleSub(this.vehicles.transform.GetChild(this.vehicleno).transform.GetChild(PlayerPrefs.GetInt("dumpertexture")).gameObject);
		}
		this.sound.playClickSound();
	}

	public void Play()
	{
		this.sound.playClickSound();
		// Free mode skips two scenes ahead instead of one, so the scene order in the build decides
		// where each lands.
		if (!ModeSelection.freeMode)
		{
			Application.LoadLevel(Application.loadedLevel + 1);
		}
		else
		{
			Application.LoadLevel(Application.loadedLevel + 2);
		}
	}

	public void back()
	{
		this.sound.playClickSound();
		Application.LoadLevel(Application.loadedLevel - 1);
	}
}
