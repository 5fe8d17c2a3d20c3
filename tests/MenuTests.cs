/*
 * Drives the menu scenes through their button handlers. It checks the scene each handler loads,
 * the analytics view, the ads and the saved prefs. Each test, and each half of a two-part test,
 * starts from TestGame.Load, which resets the engine, the ad lists and free mode, loads the scene
 * and runs one frame. Scene changes are asserted only after Host.Frame or Host.Run, because a load
 * a handler asks for shows up in a later frame.
 */
using UnityEngine;
using Xunit;

// The main menu, the paint shop, the mode and the level selection.
public class MenuTests
{
	[Fact]
	public void MainMenuPlayLoadsThePaintShopAfterItsAdsAndView()
	{
		TestGame.Load(Scenes.Menu);
		Assert.Equal(GameAnalytics_Views.MAINMENU, GoogleAnalytics.instance.lastView);
		// Loading the menu alone should already have loaded the exit interstitial and set the
		// banner, before any button is pressed.
		Assert.Contains(MoPubAds._interstitialOnExit, MoPubAds.loaded);
		Assert.Equal(MoPubAds._bannerAdUnitId, MoPubAds.banner);
		Scenes.menu.PlayBtnClicked();
		Host.Frame();
		Assert.Equal(Scenes.PaintShop, Application.loadedLevel);
	}

	[Fact]
	public void RateAndMoreGamesOpenTheirStorePages()
	{
		TestGame.Load(Scenes.Menu);
		Scenes.menu.RateBtnClicked();
		Assert.Equal(AGameUtils.StorePage, Application.openedURL);
		Scenes.menu.MorefunBtnClicked();
		Assert.Equal(AGameUtils.PublisherPage, Application.openedURL);
	}

	[Fact]
	public void EscapeShowsTheExitDialogAndAdOnAndroidOnly()
	{
		TestGame.Load(Scenes.Menu);
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.Contains("com.unity.exitdialog.MainActivity.ShowExitDialog", AndroidJavaObject.calls);
		Assert.Contains(MoPubAds._interstitialOnExit, MoPubAds.shown);

		// The reload clears the recorded Java calls and shown ads, so the second half sees only
		// what an Escape on a Linux player does.
		TestGame.Load(Scenes.Menu);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.DoesNotContain("com.unity.exitdialog.MainActivity.ShowExitDialog", AndroidJavaObject.calls);
	}

	[Fact]
	public void FreeDriveModeSkipsTheLevelSelectionForLevel11AndCareerDoesNot()
	{
		TestGame.Load(Scenes.PaintShop);
		Scenes.modeSelection.FreeMode();
		Scenes.paintShop.Play();
		Host.Frame();
		Assert.Equal(Scenes.Gameplay, Application.loadedLevel);
		Assert.Equal(11, PlayerPrefs.GetInt("LevelNo"));

		// Calling CareerMode after FreeMode must undo free mode, so Play opens the level selection
		// instead of going straight to gameplay.
		TestGame.Load(Scenes.PaintShop);
		Scenes.modeSelection.FreeMode();
		Scenes.modeSelection.CareerMode();
		Scenes.paintShop.Play();
		Host.Frame();
		Assert.Equal(Scenes.LevelSelection, Application.loadedLevel);
	}

	[Fact]
	public void PaintShopShowsAndSavesEachMachinesPaint()
	{
		// A saved dumpertexture of 1 selects which child of the dumper group is shown.
		// PaintChooser(0) writes 0 back and swaps the shown child. Choosing machine 2 hides the
		// dumper children and opens the excavator panel.
		TestGame.Load(Scenes.PaintShop, ("dumpertexture", 1));
		Transform dumpers = Scenes.paintShop.vehicles.transform.GetChild(3);
		Scenes.paintShop.Selectvehicle(3);
		Assert.True(dumpers.GetChild(1).gameObject.activeSelf);
		Assert.True(Scenes.paintShop.DumperPanel.activeSelf);
		Assert.False(Scenes.paintShop.ExcavatorPanel.activeSelf);
		Scenes.paintShop.PaintChooser(0);
		Assert.Equal(0, PlayerPrefs.GetInt("dumpertexture"));
		Assert.True(dumpers.GetChild(0).gameObject.activeSelf);
		Assert.False(dumpers.GetChild(1).gameObject.activeSelf);
		Scenes.paintShop.Selectvehicle(2);
		Assert.True(Scenes.paintShop.ExcavatorPanel.activeSelf);
		Assert.False(dumpers.GetChild(0).gameObject.activeSelf);
		Scenes.paintShop.back();
		Host.Frame();
		Assert.Equal(Scenes.Menu, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionLocksFromUnlockedLevelsUp()
	{
		TestGame.Load(Scenes.LevelSelection);
		Assert.Equal(9, System.Array.FindAll(Scenes.levelSelection.levelsLock, l => l.activeSelf).Length);
		// With no UnLockedLevels pref, nine locks are shown. With the pref at 3, the third lock is
		// hidden and seven remain, two fewer than the default.
		TestGame.Load(Scenes.LevelSelection, ("UnLockedLevels", 3));
		Assert.False(Scenes.levelSelection.levelsLock[2].activeSelf);
		Assert.Equal(7, System.Array.FindAll(Scenes.levelSelection.levelsLock, l => l.activeSelf).Length);
		Assert.Contains(MoPubAds._interstitialOnSelectionId, MoPubAds.shown);
		Assert.Equal(GameAnalytics_Views.LEVELSELECTION, GoogleAnalytics.instance.lastView);
	}

	[Fact]
	public void PickingALevelSavesItAndLoadsTheGameplayTwoSecondsLater()
	{
		TestGame.Load(Scenes.LevelSelection);
		Scenes.levelSelection.SelectLevel(4);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Scenes.levelSelection.loading.activeSelf);
		// Host.Run advances game time: at 1.9 s the selection scene is still loaded, and by 2.1 s
		// the gameplay scene is.
		Host.Run(1.9f);
		Assert.Equal(Scenes.LevelSelection, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(Scenes.Gameplay, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionBackNextAndButtonScaling()
	{
		TestGame.Load(Scenes.LevelSelection, ("LevelNo", 5));
		GameObject button = Scenes.levelSelection.levelsLock[0];
		// Next is expected to save LevelNo as 1 even though 5 was stored before the load.
		Scenes.levelSelection.Next();
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		// The pressed button shrinks to 0.8 and ButtonUnPressed restores 1. The paint shop loads
		// only on the following frame.
		Scenes.levelSelection.Back(button);
		Assert.Equal(0.8f, button.transform.localScale.x);
		Scenes.levelSelection.ButtonUnPressed(button);
		Assert.Equal(1f, button.transform.localScale.x);
		Host.Frame();
		Assert.Equal(Scenes.PaintShop, Application.loadedLevel);
	}
}
