/*
 * Loads gameplay levels through TestGame and checks the resulting scene state: which machine each
 * level makes the main car, its task totals, wheel torque and steer angles from each input, gears,
 * lights, engine pitch, the follow camera and the guide arrow. Time moves only through Host.Frame
 * and Host.Run, so each assertion reads state after a known number of frames or seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.Utility;
using Xunit;

// The level set-up, driving, steering, the camera and the arrow.
public class DrivingTests
{
	[Fact]
	public void LevelSetUpMakesTheStartingMachineTheMainCar()
	{
		// The asserts expect level 2 to activate level child 1, which is the level minus one, and
		// to make machine 1 the Maincar Driller1, with the minimap, compass, camera and driller
		// button all aimed at it.
		TestGame.Level(2, ("drillertexture", 1));
		GameObject driller = Scenes.Machine(1);
		Assert.True(Scenes.levelManager.transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal("Driller1", driller.name);
		Assert.Equal("Maincar", driller.tag);
		Assert.All(new[] { 0, 2, 3 }, g => Assert.True(Scenes.Machine(g).activeSelf));
		Assert.Equal("Follow the arrow and map for the destination", TestGame.ObjectiveText());
		Assert.Same(driller.GetComponent<CarController>(), Scenes.game.carscript);
		Assert.Same(driller, Scenes.vehicleManager.minimap.m_Target);
		Assert.Same(driller.transform, Scenes.vehicleManager.minimapCompass.Target);
		Assert.Same(driller.transform.GetChild(0).FindChild("CamerasPos").GetChild(0), Scenes.mainCamera.GetComponent<SmoothFollow>().target);
		Assert.True(TestGame.Child(driller, "Arrow").activeSelf);
		Assert.True(Scenes.vehicleManager.ExcavatorControl.activeSelf);
		Assert.Equal("drill", Scenes.vehicleManager.ExcavatorControl.transform.GetChild(3).GetChild(2).GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.True(Scenes.vehicleManager.Drillerbtn.activeSelf);
		Assert.False(Scenes.vehicleManager.cutterbtn.activeSelf);
	}

	[Fact]
	public void EachLevelSetsItsMachineAndTaskTotals()
	{
		// There is one row per level from 1 to 10: the main machine's index, then the cutter,
		// driller, excavator and dumper task totals. Level 2's row {1, 5, 5, 0, 0} reads machine 1
		// with five cutter and five driller tasks.
		int[,] expected = { { 0, 4, 0, 0, 0 }, { 1, 5, 5, 0, 0 }, { 3, 0, 0, 5, 3 }, { 3, 0, 0, 5, 3 }, { 1, 0, 4, 0, 0 }, { 0, 4, 0, 0, 0 }, { 3, 0, 0, 5, 3 }, { 0, 4, 0, 0, 0 }, { 3, 0, 0, 5, 3 }, { 0, 4, 0, 0, 0 } };
		for (int level = 1; level <= 10; level++)
		{
			TestGame.Level(level);
			int[] actual = { Scenes.vehicleManager.vehcileNum, LevelManager.CutterTotalTask, LevelManager.DrillerTotalTask, LevelManager.ExcavatorTotalTask, LevelManager.DumperTotalTask };
			for (int i = 0; i < 5; i++)
				Assert.Equal(expected[level - 1, i], actual[i]);
			// The index read from vehcileNum must also be the machine that carries the Maincar
			// tag.
			Assert.Equal("Maincar", Scenes.Machine(actual[0]).tag);
		}
	}

	[Fact]
	public void PedalsDriveTheRearWheelsBrakeAndReverse()
	{
		TestGame.Level(1);
		CarController car = Scenes.Machine(0).GetComponent<CarController>();
		Scenes.game.AccelerationStart();
		Host.Frame();
		// With two-wheel drive, rear wheel 2 gets motor torque while front wheel 0 stays at zero.
		Assert.True(TestGame.Wheel(car.gameObject, 2).motorTorque > 0);
		Assert.Equal(0f, TestGame.Wheel(car.gameObject, 0).motorTorque);
		Assert.False(car.BackLights.activeSelf);
		Assert.True(Scenes.game.race.transform.localEulerAngles.x > 1f);
		Scenes.game.AccelerationStop();
		Scenes.game.ApplyBreak();
		Host.Frame();
		// Braking sets 3000 brake torque, removes all motor torque and lights the back lights. The
		// body turns kinematic only after braking is held for a while, and the 1.1 s run is long
		// enough for that.
		Assert.Equal(3000f, TestGame.Wheel(car.gameObject, 1).brakeTorque);
		Assert.All(new[] { 0, 1, 2, 3 }, i => Assert.Equal(0f, TestGame.Wheel(car.gameObject, i).motorTorque));
		Assert.True(car.BackLights.activeSelf);
		Assert.False(car.GetComponent<Rigidbody>().isKinematic);
		Host.Run(1.1f);
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		Scenes.game.RemoveBreak();
		Scenes.game.ReverseStart();
		// After the brake is released, half a second of reverse gives negative rear torque and
		// frees the body again.
		Host.Run(0.5f);
		Assert.True(TestGame.Wheel(car.gameObject, 3).motorTorque < 0);
		Assert.True(car.ReverseLights.activeSelf);
		Assert.False(car.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void FourWheelDriveAlsoDrivesTheFrontWheels()
	{
		TestGame.Level(1, ("fourwheeldrive", 1));
		Scenes.game.AccelerationStart();
		Host.Frame();
		Assert.Equal(TestGame.Wheel(Scenes.Machine(0), 2).motorTorque, TestGame.Wheel(Scenes.Machine(0), 0).motorTorque);
	}

	[Fact]
	public void SteeringComesFromTheWheelTheButtonsOrTheKeyboard()
	{
		TestGame.Level(1);
		WheelCollider front = TestGame.Wheel(Scenes.Machine(0), 0);
		Scenes.game.SteerControls();
		Assert.Equal(1, PlayerPrefs.GetInt("steering"));
		Assert.True(Scenes.game.steeringWheel.activeSelf);
		Scenes.steeringWheel.OnPointerDown(new PointerEventData { position = new Vector2(0f, 100f) });
		Scenes.steeringWheel.OnDrag(new PointerEventData { position = new Vector2(100f, 0f) });
		Host.Frame();
		// The test expects 30 × 90 / 200 = 13.5 degrees for this drag from (0, 100) to (100, 0).
		// After release, the angle is back at zero within a second.
		Assert.Equal(30f * 90f / 200f, front.steerAngle, 3);
		Scenes.steeringWheel.OnPointerUp(new PointerEventData { position = new Vector2(100f, 0f) });
		Host.Run(1f);
		Assert.Equal(0f, front.steerAngle);

		// SteerControls toggles the steering pref: the first call set it to 1 and showed the
		// wheel, and this call sets it to 0 and shows the buttons, where LeftSteer gives the full
		// −30 degrees.
		Scenes.game.SteerControls();
		Assert.Equal(0, PlayerPrefs.GetInt("steering"));
		Assert.True(Scenes.game.buttonSteer.activeSelf);
		Scenes.game.LeftSteer();
		Host.Frame();
		Assert.Equal(-30f, front.steerAngle);

		// On a desktop platform the Horizontal axis steers directly, so 0.5 × 30 gives 15 degrees.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Host.SetAxis("Horizontal", 0.5f);
		Host.Frame();
		Assert.Equal(15f, front.steerAngle);
	}

	[Fact]
	public void GearButtonsCycleAgainAfterTheLastGear()
	{
		TestGame.Level(1);
		// Back, neutral and forward reach the last gear and show geardown, and one more GearBack
		// starts the cycle again with gearup shown.
		Scenes.game.GearBack();
		Scenes.game.GearNeutral();
		Scenes.game.GearForward();
		Assert.True(Scenes.game.geardown.activeSelf);
		Scenes.game.GearBack();
		Assert.False(Scenes.game.geardown.activeSelf);
		Assert.True(Scenes.game.gearup.activeSelf);
	}

	[Fact]
	public void HeadlightsToggleAndTheHornSounds()
	{
		TestGame.Level(1);
		GameObject lights = TestGame.Child(Scenes.Machine(0), "FrontLights");
		Scenes.game.Headlights();
		Assert.True(lights.activeSelf);
		Scenes.game.Headlights();
		Assert.False(lights.activeSelf);
		Scenes.game.hornclicked();
		Assert.Equal("horn", Scenes.game.sound1.source.oneShot.name);
	}

	[Fact]
	public void EnginePitchFollowsTheGas()
	{
		TestGame.Level(1);
		AudioSource engine = Scenes.Machine(0).GetComponent<AudioSource>();
		Scenes.game.AccelerationStart();
		Host.Run(0.5f);
		Assert.True(engine.pitch > 1.2f);
		Scenes.game.AccelerationStop();
		Host.Run(1f);
		Assert.True(engine.pitch < 1f);
	}

	[Fact]
	public void TyresSpinFrontTyresSteerAndTheChainScrolls()
	{
		TestGame.Level(1, ("fourwheeldrive", 1));
		GameObject cutter = Scenes.Machine(0);
		Transform tyres = cutter.GetComponent<CarController>().tyre.transform;
		Scenes.game.AccelerationStart();
		Scenes.game.RightSteerBtn();
		Host.Run(0.5f);
		// Rear tyre 3 rolls, front tyre 0 yaws to the full 30 degrees while its child mesh rolls,
		// and the chain texture scrolls.
		Assert.True(tyres.GetChild(3).localEulerAngles.x > 0f);
		Assert.Equal(30f, tyres.GetChild(0).localEulerAngles.y, 3);
		Assert.True(tyres.GetChild(0).GetChild(0).localEulerAngles.x > 0f);
		Assert.True(TestGame.Child(cutter, "Chain").GetComponent<Renderer>().material.mainTextureOffset.y > 0f);
	}

	[Fact]
	public void CameraViewButtonsAndTheCycleMoveTheFollowCamera()
	{
		TestGame.Level(1);
		SmoothFollow follow = Scenes.mainCamera.GetComponent<SmoothFollow>();
		Transform anchors = Scenes.Machine(0).transform.GetChild(0).FindChild("CamerasPos");
		Scenes.cameras.ChangeCameaNow(2);
		Assert.Same(anchors.GetChild(2), follow.target);
		Assert.Equal(5f, follow.distance);
		Assert.True(Scenes.cameras.BlinkCamBtns[2].activeSelf);
		Assert.False(Scenes.cameras.BlinkCamBtns[0].activeSelf);
		Host.Frame();
		// SmoothFollow puts the camera distance behind the target along its forward, so the test
		// expects the camera 5 units behind anchor 2 in z.
		Assert.Equal(anchors.GetChild(2).position.z - 5f, Scenes.mainCamera.transform.position.z, 3);
		Scenes.cameras.ChangeCam();
		Assert.Same(anchors.GetChild(1), follow.target);
		// From view 2, ChangeCam goes to anchor 1. Three more presses land on anchor 0 turned to
		// 180 degrees, and the press after that turns it back to 0 with distance 10.
		for (int i = 0; i < 3; i++)
			Scenes.cameras.ChangeCam();
		Assert.Same(anchors.GetChild(0), follow.target);
		Assert.Equal(180f, anchors.GetChild(0).localEulerAngles.y, 3);
		Scenes.cameras.ChangeCam();
		Assert.Equal(0f, anchors.GetChild(0).localEulerAngles.y, 3);
		Assert.Equal(10f, follow.distance);
	}

	[Fact]
	public void ArrowPointsAtTheNextParkingAndHidesInLevel11()
	{
		TestGame.Level(1);
		Host.Run(0.1f);
		Vector3 toParking = Play.NextParking().transform.position - Scenes.Machine(0).transform.position;
		Vector3 forward = TestGame.Child(Scenes.Machine(0), "Arrow").transform.forward;
		// Only x is compared: the arrow's forward x must equal the x of the unit vector that
		// points to the next parking.
		Assert.Equal(toParking.x / toParking.magnitude, forward.x, 3);
		TestGame.Level(11);
		Assert.False(TestGame.Child(Scenes.Machine(0), "Arrow").activeSelf);
	}
}
