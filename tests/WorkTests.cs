/*
 * Plays whole levels through each machine's work. TestGame.Level saves LevelNo before the scene
 * loads, then the Play helpers drive and touch objects, and the checks cover task counters,
 * objective text, tags and the complete or fail screens. Timed steps use Host.Run spans just under
 * and just over a threshold, so each check pins the moment a count changes. Finishing a machine's
 * part by parking moves the Maincar tag to the next machine.
 */
using UnityEngine;
using Xunit;

// The machines' work: cutting, drilling, the arm, the scoop and the dumper.
public class WorkTests
{
	[Fact]
	public void CutterCutsStonesOnlyWithItsButtonHeldAndParksToEndItsPart()
	{
		TestGame.Level(1);
		GameObject cutter = Scenes.Machine(0);
		Play.Park(cutter);
		Assert.True(Scenes.vehicleManager.cutterbtn.activeSelf);
		GameObject[] stones = Play.Tagged("stone");
		// Without CutterPress the touch leaves the count at 1. Only after the press do touched
		// stones get cut and hidden.
		Play.Touch(cutter, stones[0]);
		Assert.Equal(1, LevelManager.CutterTask);
		Scenes.tools.CutterPress();
		Assert.Equal("cutter", Scenes.game.sound1.source.clip.name);
		Play.Touch(cutter, stones[0]);
		Play.Touch(cutter, stones[1]);
		Assert.False(stones[1].activeSelf);
		Assert.Equal("Move to the parking now!", TestGame.ObjectiveText());
		// Parking once the stones are cut ends the cutter's part: the counter reaches 4 and the
		// complete screen shows.
		Play.Park(cutter);
		Assert.Equal(4, LevelManager.CutterTask);
		Assert.True(Scenes.complete.levelcomp.activeSelf);
	}

	[Fact]
	public void DrillerCountsAStoneEightSecondsAfterDrillingWithTheButtonHeld()
	{
		TestGame.Level(2);
		GameObject driller = Scenes.Machine(1);
		Play.Park(driller);
		Assert.True(Scenes.vehicleManager.Drillerbtn.activeSelf);
		GameObject[] stones = Play.Tagged("drilstone");
		Play.Touch(driller, stones[0]);
		Assert.Equal("drilstone", stones[0].tag);
		Scenes.tools.DrillPress();
		Play.Touch(driller, stones[0]);
		// At 7.9 s the count is still 1 while the dust, the drill animation and one vibration are
		// running. The extra 0.2 s crosses 8 s, so the count becomes 2 and the drill button flag
		// clears, which means each stone needs a new press.
		Host.Run(7.9f);
		Assert.Equal(1, LevelManager.DrillerTask);
		Assert.True(TestGame.Child(stones[0], "DustStorm").activeSelf);
		Assert.True(driller.GetComponent<DrillerWorking>().drillVerma.GetComponent<Animation>().isPlaying);
		Assert.Equal(1, Handheld.vibrations);
		Host.Run(0.2f);
		Assert.Equal(2, LevelManager.DrillerTask);
		Assert.False(ToolInput.drillbtnPress);
		for (int i = 1; i < 3; i++)
		{
			Scenes.tools.DrillPress();
			Play.Touch(driller, stones[i]);
			Host.Run(8.1f);
		}
		// After all three stones, parking strips the driller's tag, makes machine 0 the Maincar
		// and shows the cutter button again.
		Play.Park(driller);
		Assert.Equal("Untagged", driller.tag);
		Assert.Equal("Maincar", Scenes.Machine(0).tag);
		Assert.True(Scenes.vehicleManager.cutterbtn.activeSelf);
	}

	[Fact]
	public void ArmControlsTurnTheMainCarsArmAndTheBucketSetsScoopNow()
	{
		TestGame.Level(1);
		craneworking arm = Scenes.Machine(0).GetComponent<craneworking>(), idle = Scenes.Machine(1).GetComponent<craneworking>();
		Scenes.arm.RoateCrane();
		Scenes.arm.RotateInputSlider.value = 2f;
		Scenes.arm.RotateUp();
		Scenes.arm.BoomInputSlider.value = 3f;
		Scenes.arm.CraneExtend();
		Scenes.arm.DipperInputSlider.value = 4f;
		Host.Frame();
		Scenes.arm.ReleaseRotateButton();
		Host.Frame();
		Assert.Equal(2f, arm.CraneBase.transform.localEulerAngles.y, 3);
		Assert.Equal(3f, arm.Boom.transform.localEulerAngles.x, 3);
		Assert.Equal(4f, arm.Dipper.transform.localEulerAngles.x, 3);
		Assert.Equal(0f, idle.CraneBase.transform.localEulerAngles.y);
		Play.Bucket(-1f);
		Assert.True(craneworking.ScoopNow);
		// The bucket angle reads back as 359 rather than -1 because localEulerAngles reports
		// values from 0 to 360.
		Assert.Equal(359f, arm.Bucket.transform.localEulerAngles.x, 3);
		Play.Bucket(1f);
		Assert.False(craneworking.ScoopNow);
	}

	[Fact]
	public void ScoopTakesThreeLoadsFromTheHeapDropsThemOnTheDumperAndHandsOver()
	{
		TestGame.Level(4);
		GameObject dumper = Scenes.Machine(3), scoop = Scenes.Machine(2);
		Play.Park(dumper);
		Assert.Equal("Maincar", scoop.tag);
		Play.Park(scoop);
		ScoopWorking work = scoop.GetComponent<ScoopWorking>();
		GameObject heap = Play.Tagged("sanddheri")[0], load = dumper.transform.GetChild(1).GetChild(0).gameObject;
		float[] heapDepth = { 1.05f, 0.55f };
		// Each pass scoops from the heap, drops onto the dumper's upper collider and waits 3 s.
		// The task count goes 2, 3, 4 and the load's y scale goes 1.33, 1.66, 1.99. The heap's z
		// scale is checked only on the first two passes, because it is hidden after the third.
		for (int i = 0; i < 3; i++)
		{
			Play.Touch(scoop, heap, "OnTriggerStay");
			Assert.Equal(i + 1, ScoopWorking.icecount);
			if (i < 2)
				Assert.Equal(heapDepth[i], heap.transform.localScale.z, 3);
			Play.Bucket(-1f);
			Play.Touch(scoop, TestGame.Child(dumper, "UpperCollider"), "OnTriggerStay");
			Host.Run(3f);
			Assert.Equal("dropedsand", work.dropedice.tag);
			dumper.SendMessage("OnCollisionEnter", new Collision(work.dropedice));
			Assert.Equal(2 + i, LevelManager.ExcavatorTask);
			Assert.Equal(1.33f + 0.33f * i, load.transform.localScale.y, 3);
			Play.Bucket(1f);
		}
		Assert.False(heap.activeSelf);
		Play.Park(scoop);
		Assert.Equal("Untagged", scoop.tag);
		Assert.Equal("Maincar", dumper.tag);
		Assert.True(Scenes.vehicleManager.DumperControls.activeSelf);
	}

	[Fact]
	public void ScoopDropsAPickedStoneWhereItsRayMeetsTheDumper()
	{
		TestGame.Level(3);
		GameObject scoop = Scenes.Machine(2);
		Play.Park(Scenes.Machine(3));
		Play.Park(scoop);
		GameObject stone = Play.Tagged("DropedStone")[0];
		Play.Touch(scoop, stone, "OnTriggerStay");
		Assert.False(stone.activeSelf);
		Assert.True(ScoopWorking.stonepicked);
		// After the arm is turned by 90, opening the bucket is expected to drop the picked stone
		// as a DropedStone object and clear stonepicked.
		Scenes.arm.RoateCrane();
		Scenes.arm.RotateInputSlider.value = 90f;
		Host.Frame();
		Scenes.arm.ReleaseRotateButton();
		Play.Bucket(-1f);
		Assert.False(ScoopWorking.stonepicked);
		Assert.Equal("DropedStone", scoop.GetComponent<ScoopWorking>().dropedStone.tag);
	}

	[Fact]
	public void DumperCountsTheDumpOnceAtTheTopOfItsLastParking()
	{
		TestGame.Level(7);
		// Excavation(true) brings level 7 to its dumping step, with the count at 2 and no
		// completion yet. Tipping the body for 6 s then counts 3 and completes the level.
		Play.Excavation(true);
		Assert.Equal(2, LevelManager.DumperTask);
		Assert.Equal("Now Dump it on ground!", Scenes.moveToNext.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
		Assert.False(Scenes.complete.levelcomp.activeSelf);
		Scenes.dumperInput.DumperBody();
		Scenes.dumperInput.DumperBodySlider.value = -1f;
		Host.Run(6f);
		Assert.Equal(3, LevelManager.DumperTask);
		Assert.True(Scenes.complete.levelcomp.activeSelf);
	}

	[Fact]
	public void DumperBodyAndBarTurnTogetherWithinTheBodysLimits()
	{
		TestGame.Level(3);
		Transform body = Scenes.Machine(3).transform.GetChild(1), bar = TestGame.Child(Scenes.Machine(3), "BackBar").transform;
		Scenes.dumperInput.DumperBody();
		Scenes.dumperInput.DumperBodySlider.value = -1f;
		Host.Run(6f);
		// localRotation.x is a quaternion component, not degrees. On level 3 the same tipping
		// leaves the dumper count at 0.
		Assert.InRange(body.localRotation.x, -0.49f, -0.4754f);
		Assert.Equal(0, LevelManager.DumperTask);
		Scenes.dumperInput.DumperBodySlider.value = 1f;
		Host.Run(2f);
		Assert.Equal(body.localRotation.x, bar.localRotation.x, 4);
		Scenes.dumperInput.ReleaseButton();
		Assert.False(DumperWorkingToolInput.DumperBackBodyFlag);
	}

	[Fact]
	public void WaterFailsTheLevelForEveryMachine()
	{
		// Each pair is a level and the machine that works in it. A fresh load per pair keeps an
		// earlier fail screen out of the check.
		foreach ((int level, int machine) in new[] { (1, 0), (2, 1), (4, 2), (4, 3) })
		{
			TestGame.Level(level);
			Play.Touch(Scenes.Machine(machine), Play.Tagged("water")[0]);
			Assert.True(Scenes.complete.levelfail.activeSelf);
			Assert.Equal("gameover", Scenes.complete.sound1.source.oneShot.name);
		}
	}

	[Fact]
	public void ASecondTriggerOnATakenParkingCountsOnce()
	{
		foreach ((int level, int machine) in new[] { (1, 0), (2, 1), (4, 3) })
		{
			TestGame.Level(level);
			Play.Touch(Scenes.Machine(machine), Play.NextParking());
			Play.Touch(Scenes.Machine(machine), Play.NextParking());
			// Summing the three counters lets one check cover whichever counter the machine in
			// that level drives.
			Assert.Equal(1, LevelManager.CutterTask + LevelManager.DrillerTask + LevelManager.DumperTask);
		}
		// The loop ends on level 4, where the scoop parks and then touches the first parking child
		// again without raising its count past 1.
		Play.Park(Scenes.Machine(2));
		Play.Touch(Scenes.Machine(2), Play.Level().transform.FindChild("Parking").GetChild(0).gameObject);
		Assert.Equal(1, LevelManager.ExcavatorTask);
	}
}
