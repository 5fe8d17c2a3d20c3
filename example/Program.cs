// The start: does the engine's part and plays the game through the scenes' own handlers.
// dotnet run --project example -- N plays levels 1 to N (1 to 10), or the free drive with 11.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int last = args.Length > 0 ? int.Parse(args[0]) : 10;
		Scenes.Register();
		Host.LoadScene(Scenes.Menu);
		Host.Frame();
		Scenes.menu.PlayBtnClicked();
		Host.Run(0.1f);
		Scenes.paintShop.Selectvehicle(3);
		Scenes.paintShop.PaintChooser(1);
		if (last == 11)
		{
			Scenes.modeSelection.FreeMode();
			Scenes.paintShop.Play();
			Host.Run(0.1f);
			for (int g = 0; g < 4; g++)
			{
				Scenes.vehicleManager.GetVehicleForFreeMode(g);
				Host.Run(0.5f);
				Console.WriteLine("free drive: " + Scenes.Machine(g).name + " is tagged " + Scenes.Machine(g).tag);
			}
			return 0;
		}
		Scenes.modeSelection.CareerMode();
		Scenes.paintShop.Play();
		Host.Run(0.1f);
		Scenes.levelSelection.SelectLevel(1);
		Host.Run(2.1f);
		for (int level = 1; level <= last; level++)
		{
			Host.Frame();
			Play.Level(level);
			Host.Frame();
			Console.WriteLine("level " + level + ": cutter " + LevelManager.CutterTask + "/" + LevelManager.CutterTotalTask
				+ ", driller " + LevelManager.DrillerTask + "/" + LevelManager.DrillerTotalTask
				+ ", excavator " + LevelManager.ExcavatorTask + "/" + LevelManager.ExcavatorTotalTask
				+ ", dumper " + LevelManager.DumperTask + "/" + LevelManager.DumperTotalTask
				+ ", complete panel shown: " + Scenes.complete.levelcomp.activeSelf
				+ ", UnLockedLevels " + PlayerPrefs.GetInt("UnLockedLevels") + ", LevelNo " + PlayerPrefs.GetInt("LevelNo"));
			if (level < last)
			{
				Scenes.game.NextLevelBtnClicked();
				Host.Frame();
			}
		}
		return Scenes.complete.levelcomp.activeSelf ? 0 : 1;
	}
}

// What a player does in a level: drives each machine's part, where physics reports the touches.
public static class Play
{
	public static GameObject Level()
	{
		return Scenes.levelManager.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).gameObject;
	}

	public static GameObject NextParking()
	{
		return Level().transform.FindChild("Parking").GetChild(0).gameObject;
	}

	// The level's active objects with the tag.
	public static GameObject[] Tagged(string tag)
	{
		var list = new System.Collections.Generic.List<GameObject>();
		for (int i = 0; i < Level().transform.childCount; i++)
		{
			GameObject o = Level().transform.GetChild(i).gameObject;
			if (o.tag == tag && o.activeSelf)
				list.Add(o);
		}
		return list.ToArray();
	}

	public static void Touch(GameObject machine, GameObject other, string message = "OnTriggerEnter")
	{
		machine.SendMessage(message, other.GetComponent<Collider>());
	}

	// Runs frames until the condition holds, a minute at the most.
	public static void WaitFor(Func<bool> condition)
	{
		for (int i = 0; i < 3600 && !condition(); i++)
			Host.Frame();
	}

	public static void Park(GameObject machine)
	{
		WaitFor(() => NextParking().activeSelf);
		Touch(machine, NextParking());
		// The drive on to the work.
		Host.Run(1f);
	}

	public static void Level(int level)
	{
		string work = Scenes.Work[level];
		if (work == "driller")
			Driller();
		if (work == "cutter" || level == 2)
			Cutter();
		if (work == "stones" || work == "sand")
		{
			Excavation(work == "sand");
			Dump();
		}
		WaitFor(() => Scenes.complete.levelcomp.activeSelf);
	}

	public static void Cutter()
	{
		GameObject cutter = Scenes.Machine(0);
		Park(cutter);
		Scenes.tools.CutterPress();
		foreach (GameObject stone in Tagged("stone"))
			Touch(cutter, stone);
		Scenes.tools.CutterRelease();
		Park(cutter);
	}

	public static void Driller()
	{
		GameObject driller = Scenes.Machine(1);
		Park(driller);
		foreach (GameObject stone in Tagged("drilstone"))
		{
			Scenes.tools.DrillPress();
			Touch(driller, stone);
			Host.Run(8.1f);
		}
		Park(driller);
	}

	// Turns the bucket open (below 0) or curls it (above 0) for one frame.
	public static void Bucket(float value)
	{
		Scenes.arm.CraneTool();
		Scenes.arm.ToolInputSlider.value = value;
		Host.Frame();
		Scenes.arm.ReleaseRotateButton();
	}

	// The dumper's first parking, the scoop's part with three loads, and the dumper's last parking.
	public static void Excavation(bool sand)
	{
		GameObject dumper = Scenes.Machine(3), scoop = Scenes.Machine(2);
		Park(dumper);
		Park(scoop);
		ScoopWorking work = scoop.GetComponent<ScoopWorking>();
		GameObject upper = dumper.transform.FindChild("UpperCollider").gameObject;
		GameObject[] stones = Tagged("DropedStone");
		for (int i = 0; i < 3; i++)
		{
			Touch(scoop, sand ? Tagged("sanddheri")[0] : stones[i], "OnTriggerStay");
			Bucket(-1f);
			Touch(scoop, upper, "OnTriggerStay");
			Host.Run(3f);
			dumper.SendMessage("OnCollisionEnter", new Collision(sand ? work.dropedice : work.dropedStone));
			Bucket(1f);
		}
		Park(scoop);
		Park(dumper);
	}

	// Raises the dumper's body until the level counts the dump.
	public static void Dump()
	{
		Scenes.dumperInput.DumperBody();
		Scenes.dumperInput.DumperBodySlider.value = -1f;
		WaitFor(() => LevelManager.DumperTask == LevelManager.DumperTotalTask);
		Scenes.dumperInput.ReleaseButton();
	}
}
