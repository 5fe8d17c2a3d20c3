/*
 * Plays gameplay and menu scenes to check level completion and unlocking, the dialogs, the free
 * drive, and the displays and image effects. Each test starts from TestGame.Load or
 * TestGame.Level, and a button that reloads a scene is checked only after at least one Host.Frame.
 */
using UnityEngine;
using Xunit;

// Level end, the dialogs, the free drive, and the effects and displays.
public class LevelTests
{
	[Fact]
	public void EveryCareerLevelPlaysToItsEnd()
	{
		Host.Reset();
		// The entry point runs with argument 10, and success means exit code 0 and UnLockedLevels
		// at 11, one past the last career level.
		Assert.Equal(0, Program.Main(new[] { "10" }));
		Assert.Equal(11, PlayerPrefs.GetInt("UnLockedLevels"));
	}

	[Fact]
	public void LevelCompleteUnlocksMovesOnAndEndsTheMusic()
	{
		// Finishing level 6 with 6 unlocked raises both UnLockedLevels and LevelNo to 7, stops
		// time and the music, and shows the end-of-game interstitial.
		TestGame.Level(6, ("UnLockedLevels", 6));
		Play.Level(6);
		Assert.Equal(7, PlayerPrefs.GetInt("UnLockedLevels"));
		Assert.Equal(7, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Scenes.complete.NextBtn.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Scenes.complete.sound1.source1.isPlaying);
		Assert.Equal("gamecomplete", Scenes.complete.sound1.source.oneShot.name);
		Assert.Contains(MoPubAds._interstitialOnGpEndId, MoPubAds.shown);
		// Next resumes time and loads level 7, whose level child has index 6.
		Scenes.game.NextLevelBtnClicked();
		Host.Frame();
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Scenes.levelManager.transform.GetChild(6).gameObject.activeSelf);
		// Replaying an earlier level keeps the unlock count at 7 instead of lowering it.
		TestGame.Level(1, ("UnLockedLevels", 7));
		Play.Level(1);
		Assert.Equal(7, PlayerPrefs.GetInt("UnLockedLevels"));
	}

	[Fact]
	public void AfterLevel10NextIsHiddenAndRestartReplaysLevel10()
	{
		TestGame.Level(10, ("UnLockedLevels", 11));
		Play.Level(10);
		Assert.False(Scenes.complete.NextBtn.activeSelf);
		Assert.Equal(11, PlayerPrefs.GetInt("UnLockedLevels"));
		Assert.Equal(11, PlayerPrefs.GetInt("LevelNo"));
		LevelManager before = Scenes.levelManager;
		// With no level after 10, Next keeps the same LevelManager, while Restart reloads and sets
		// LevelNo back from 11 to 10.
		Scenes.game.NextLevelBtnClicked();
		Host.Frame();
		Assert.Same(before, Scenes.levelManager);
		Scenes.game.RestartbtnClicked();
		Host.Frame();
		Assert.Equal(10, PlayerPrefs.GetInt("LevelNo"));
		Assert.NotSame(before, Scenes.levelManager);
	}

	[Fact]
	public void TimeUpShowsItsPanel()
	{
		TestGame.Level(1);
		Scenes.complete.TimeUp();
		Assert.True(Scenes.complete.timeup.activeSelf);
		Assert.False(Scenes.complete.sound1.source1.isPlaying);
	}

	[Fact]
	public void PauseResumeRestartAndMainMenu()
	{
		TestGame.Level(1);
		Scenes.game.pausebtnClicked();
		Assert.True(Scenes.game.pausedialog.activeSelf);
		// While the game is paused, a one-second run leaves Time.time unchanged.
		float time = Time.time;
		Host.Run(1f);
		Assert.Equal(time, Time.time);
		Scenes.game.ResumebtnClicked();
		Assert.False(Scenes.game.pausedialog.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Scenes.game.pausebtnClicked();
		LevelManager before = Scenes.levelManager;
		Scenes.game.PauseRestartbtnClicked();
		Host.Frame();
		Assert.NotSame(before, Scenes.levelManager);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		Scenes.game.MainMenubtnClicked();
		Host.Frame();
		Assert.Equal(Scenes.Menu, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuShowsTheRateDialogOnTheSecondLevelPlayed()
	{
		// The run starts in the menu with LevelNo 1 and plays on into a second level. Main Menu
		// then stays in gameplay and shows the rate dialog, and only Dismise goes on to the menu.
		TestGame.Load(Scenes.Menu, ("LevelNo", 1));
		Host.LoadScene(Scenes.Gameplay);
		Host.Frame();
		Scenes.game.NextLevelBtnClicked();
		Host.Run(0.1f);
		Scenes.game.MainMenubtnClicked();
		Host.Frame();
		Assert.Equal(Scenes.Gameplay, Application.loadedLevel);
		Assert.True(Scenes.game.rateusdialoge.activeSelf);
		Scenes.rateUs.ILikeIt();
		Assert.Equal(AGameUtils.StorePage, Application.openedURL);
		Scenes.rateUs.Dismise();
		Host.Frame();
		Assert.Equal(Scenes.Menu, Application.loadedLevel);
	}

	[Fact]
	public void DialogsCloseAndResumeTime()
	{
		TestGame.Level(1);
		var dialogs = new (GameObject dialog, System.Action close)[]
		{
			(Scenes.game.ObjectiveDialoge, Scenes.game.ObjectiveDialogeOff),
			(Scenes.game.stopdialoge, Scenes.game.StopTrainDialoge),
			(Scenes.game.liftFromtrain, Scenes.game.LiftFromTrain),
			(Scenes.game.liftFromStation, Scenes.game.LiftFromStation),
			(Scenes.complete.warning, Scenes.complete.warningdialoge),
		};
		// Each dialog is opened with time stopped, and its closer must hide it and set timeScale
		// back to 1.
		foreach (var (dialog, close) in dialogs)
		{
			dialog.SetActive(true);
			Time.timeScale = 0f;
			close();
			Assert.False(dialog.activeSelf);
			Assert.Equal(1f, Time.timeScale);
		}
	}

	[Fact]
	public void FreeDriveShowsTheModesSwitchesMachinesAndNeverEnds()
	{
		TestGame.Level(11);
		Assert.True(Scenes.levelManager.Modes.activeSelf);
		// Choosing machine 3 moves the Maincar tag and the controller to it and shows the dumper
		// controls.
		Scenes.vehicleManager.GetVehicleForFreeMode(3);
		Assert.Equal("Untagged", Scenes.Machine(0).tag);
		Assert.Equal("Maincar", Scenes.Machine(3).tag);
		Assert.Same(Scenes.Machine(3).GetComponent<CarController>(), Scenes.game.carscript);
		Assert.True(Scenes.vehicleManager.DumperControls.activeSelf);
		// After GetVehicle on machine 2, switching to machine 1 leaves machine 1 as the only one
		// tagged Maincar.
		Scenes.vehicleManager.GetVehicle(Scenes.vehicleManager.transform.GetChild(2).gameObject, 2);
		Scenes.vehicleManager.GetVehicleForFreeMode(1);
		Assert.True(Scenes.vehicleManager.Drillerbtn.activeSelf);
		Assert.All(new[] { 0, 2, 3 }, g => Assert.Equal("Untagged", Scenes.Machine(g).tag));
		Host.Run(1f);
		Assert.False(Scenes.complete.levelcomp.activeSelf);
	}

	[Fact]
	public void DisplaysAndImageEffectsDrawFromTheirState()
	{
		TestGame.Level(1);
		// The expected text pairs 600 fps with 1000 / 600 ≈ 1.7 ms per frame.
		Assert.Equal("1.7 ms (600 fps)", Scenes.game.transform.FindChild("FPSText").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(30f, Scenes.flag.GetComponent<Animation>()["Wave"].time);
		Host.Run(1f);
		Assert.Equal(Time.time / 20f, Scenes.sea.GetComponent<Renderer>().sharedMaterial.GetVector("_WaveOffset").x, 4);
		RenderTexture source = new RenderTexture(), destination = new RenderTexture();
		Host.Render(Scenes.mainCamera, source, destination);
		// RenderDistortion writes radius.x into _CenterRadius z, so the chain can be traced back
		// from destination. Its last blit used radius 0.4, the twirled texture before it used
		// radius 0.3 and angle 50, and that texture came from one blitted from source.
		RenderTexture twirled = (RenderTexture)destination.blitSource;
		Assert.Equal(0.4f, destination.blitMaterial.GetVector("_CenterRadius").z);
		Assert.Equal(0.3f, twirled.blitMaterial.GetVector("_CenterRadius").z);
		Assert.Equal(50f, twirled.blitMaterial.GetFloat("_Angle"));
		Assert.Same(source, ((RenderTexture)twirled.blitSource).blitSource);
	}

	[Fact]
	public void ConstantsClearsItsFlagsInTheMenu()
	{
		TestGame.Load(Scenes.Menu);
		// The flags are dirtied and the menu is loaded again, and its start must reset them all to
		// false and zero.
		Constants.gameStart = Constants.BikeCrash = true;
		Constants.laps = Constants.rateuscounter = 2;
		Host.LoadScene(Scenes.Menu);
		Host.Frame();
		Assert.False(Constants.gameStart || Constants.BikeCrash);
		Assert.Equal(0, Constants.laps + Constants.rateuscounter);
	}
}
