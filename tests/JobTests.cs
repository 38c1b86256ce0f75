/*
 * Runs each game job the way a player would, using the inherited GameTest helpers: menu clicks,
 * waits, mouse and key lines, with a fresh engine and fresh game statics for each test. Each test
 * then checks the game's shared state, such as StaticVariables, PlayerPrefs, the loaded level
 * name, Time.timeScale, played sounds and the console log. Timed checks come in pairs, for example
 * "wait 4.9" then "wait 0.2", so that an event is shown to happen inside that window and not
 * before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, started the way the player starts it.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void Job01_SplashAnimatesThenOpensTheMenu ()
	{
		Player.Start ();
		TextMesh dots = Find ("Loading Mesh").GetComponent<TextMesh> ();
		GUITexture bg = Find ("bg").guiTexture;
		Do ("wait 0.5");
		Assert.Equal ("Loading.", dots.text);
		Assert.Equal (0f, bg.color.a);
		// Together with the first wait, 1.6 seconds have now passed, and the dots have grown from
		// one to three while the rotater has turned.
		Do ("wait 1.1");
		Assert.Equal ("Loading...", dots.text);
		Assert.NotEqual (0f, Find ("Rotater").transform.localEulerAngles.z);
		Do ("wait 1.3");
		Assert.Equal ("LoadingGame", Application.loadedLevelName);
		Do ("wait 0.3");
		// The background, still at alpha 0 at 0.5 seconds, has faded to about 0.5 by the time the
		// menu has loaded, three seconds in.
		Assert.Equal (0.5f, bg.color.a, 2);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal (eGamePage.Title, StaticVariables.mGamePage);
		Assert.Contains ("_menu", Engine.Sounds);
		Assert.Contains ("Ad: menu", Log);
	}

	[Fact]
	public void Job02_MenuButtonsMoveBetweenThePages ()
	{
		Load ("Menu");
		MainMenu menu = MainMenu._menu;
		// Each tuple is a button to click, the page it must set at once, and the page object that
		// must be on screen 0.9 seconds later.
		var steps = new (string, eGamePage, ButtonAnims)[] {
			("SETTINGS", eGamePage.Settings, menu._setingsPage), ("SETTINGS_HOME", eGamePage.Title, menu._mainTitlePage),
			("STORE", eGamePage.Store, menu._storePage), ("STOREHOME", eGamePage.Title, menu._mainTitlePage),
			("PLAY", eGamePage.ThemeSelection, menu._themeSelectionPage), ("THEME_BACK", eGamePage.Title, menu._mainTitlePage),
			("PLAY", eGamePage.ThemeSelection, menu._themeSelectionPage), ("T 1", eGamePage.LevelSelection, menu._missionSelctPage),
			("GUN SHOP", eGamePage.GunSelection, menu._gunshopPage), ("GUNS_BACK", eGamePage.LevelSelection, menu._missionSelctPage),
			("MISSIONS_BACK", eGamePage.ThemeSelection, menu._themeSelectionPage), ("T 1", eGamePage.LevelSelection, menu._missionSelctPage),
			("GUN SHOP", eGamePage.GunSelection, menu._gunshopPage), ("GUNSHOPSETTINGS", eGamePage.Settings, menu._setingsPage) };
		foreach ((string button, eGamePage page, ButtonAnims shown) in steps)
		{
			Do ("click " + button);
			Assert.Equal (page, StaticVariables.mGamePage);
			Do ("wait 0.7");
			// At 0.7 seconds the mission page parent is still inactive, and by 0.9 it must be
			// active, so it is switched on only after the page has moved in.
			Assert.False (page == eGamePage.LevelSelection && menu._missionPageParent.activeSelf);
			Do ("wait 0.2");
			Assert.True (OnScreen (shown), button);
			Assert.Equal (page == eGamePage.LevelSelection, menu._missionPageParent.activeSelf);
			Assert.Equal (page == eGamePage.GunSelection, menu._gunShopPageParent.activeSelf);
		}
		// After GUNSHOPSETTINGS, the gun shop page must have left the screen as Settings takes its
		// place.
		Assert.False (OnScreen (menu._gunshopPage));
	}

	[Fact]
	public void Job03_ThemesStepAndOpenTheirMissions ()
	{
		// With three levels of theme 2 unlocked, locks 0 to 2 must be hidden and lock 3 shown,
		// which is the false, false, false, true pattern checked below.
		PlayerPrefs.SetInt ("UnlockedLevels2", 3);
		Load ("Menu");
		MainMenu menu = MainMenu._menu;
		Do ("click PLAY", "wait 1");
		Assert.False (menu._themePre.enabled);
		// Two steps from theme 1 reach theme 3, whose images sit at index 2; the next arrow is
		// then disabled, just as the previous arrow is on theme 1.
		Do ("click THEME_NEXT", "click THEME_NEXT");
		Assert.Equal ("T 3", menu._targetForThemeImage.name);
		Assert.Same (menu._themeImages[2], menu._targetForThemeImage.texture);
		Assert.Same (menu._themenames[2], menu._targetForThemeName.texture);
		Assert.False (menu._themeNext.enabled);
		Do ("click THEME_PRE", "click T 2", "wait 1");
		Assert.True (menu._themeNext.enabled && menu._themePre.enabled);
		Assert.Equal ("Theme2", StaticVariables.ThemeName);
		Assert.Equal (eGamePage.LevelSelection, StaticVariables.mGamePage);
		Assert.Equal (new[] { false, false, false, true }, menu._gunandLevels._levelLocks.Take (4).Select (l => l.activeSelf));
	}

	[Fact]
	public void Job04_UnlockedLevelStartsThroughLoadingLockedOneDoesNot ()
	{
		Load ("Menu");
		// On a fresh start only level 1 is unlocked, as Job05 shows, so clicking level 2 must
		// leave the menu loaded.
		Do ("click PLAY", "wait 1", "click T 1", "wait 1", "click 2");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Do ("click 1");
		Assert.Equal ("Loading", Application.loadedLevelName);
		Do ("wait 1");
		Assert.Contains (Engine.Labels, l => l.EndsWith ("%"));
		Assert.StartsWith (".", Find ("Loading Text").GetComponent<GUIText> ().text);
		Do ("wait 3");
		Assert.Equal ("Theme1", Application.loadedLevelName);
		Assert.Equal (1, StaticVariables._levelNumber);
		Assert.True (Find ("Level 1").activeSelf);
	}

	[Fact]
	public void Job05_ProgressIsSavedAndReloadedWithTheMenu ()
	{
		Load ("Menu");
		// The gun flags are ten values joined by underscores, with gun 0 owned from the start.
		Assert.Equal ("1_0_0_0_0_0_0_0_0_0", PlayerPrefs.GetString ("UnlockedGuns"));
		Assert.Equal (new[] { 1, 1, 1 }, new[] { 1, 2, 3 }.Select (t => PlayerPrefs.GetInt ("UnlockedLevels" + t)));
		PlayerPrefs.SetInt ("ScoreVal", 4500);
		PlayerPrefs.SetInt ("UnlockedLevels1", 4);
		PlayerPrefs.SetString ("UnlockedGuns", "1_1_0_0_0_0_0_0_0_0");
		PlayerPrefs.SetInt ("SelectedGunNumber", 1);
		Load ("Menu");
		Assert.Equal ("4500", MainMenu._menu._scoreVal.text);
		Assert.Equal (4, StaticVariables._unlockedLevels1);
		Assert.Equal (1, StaticVariables._selectedGunNumber);
		Assert.True (MainMenu._menu._gunandLevels._equip[1].activeSelf);
	}

	[Fact]
	public void Job06_GunIsBoughtWhenTheScoreCoversItsCostAndEquipped ()
	{
		// At 2999 the purchase is refused. One more point makes 3000, the purchase goes through
		// and the score falls to 0, which puts the price of gun 1 at 3000.
		PlayerPrefs.SetInt ("ScoreVal", 2999);
		Load ("Menu");
		Do ("click PLAY", "wait 1", "click T 1", "wait 1", "click GUN SHOP", "wait 1", "click BUY1");
		GunsandLevelsUnlocker shop = MainMenu._menu._gunandLevels;
		Assert.Equal (2999, StaticVariables._scoreVal);
		Assert.True (shop._gunLocks[1].activeSelf);
		Assert.False (shop._equip[1].activeSelf);
		StaticVariables._scoreVal++;
		Do ("click BUY1");
		Assert.Equal (0, PlayerPrefs.GetInt ("ScoreVal"));
		Assert.Equal ("0", MainMenu._menu._scoreVal.text);
		Assert.False (shop._gunLocks[1].activeSelf);
		Assert.True (shop._avialable[1].guiTexture.enabled);
		Assert.Equal ("1_1_0_0_0_0_0_0_0_0", PlayerPrefs.GetString ("UnlockedGuns"));
		Do ("click EQUIP1");
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedGunNumber"));
		Assert.Equal (eGamePage.LevelSelection, StaticVariables.mGamePage);
	}

	[Fact]
	public void Job07_SettingsSwitchSoundAndTilt ()
	{
		Load ("Menu");
		MainMenu menu = MainMenu._menu;
		// TILT is pressed on the title page, and the first press turns tilting off.
		Do ("click TILT");
		Assert.False (StaticVariables.tilting);
		Assert.Same (menu._tiltTexture[1], menu._tilt.texture);
		Do ("click SETTINGS", "wait 1", "click SOUND");
		GUITexture sound = Find ("SOUND").guiTexture;
		// The first SOUND press mutes the listener while the button shows _soundON, so the texture
		// shows what the next press will do.
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal ("_soundON", sound.texture.name);
		Do ("click SOUND", "click PROMO CODE");
		Assert.Equal (1f, AudioListener.volume);
		Assert.Equal ("_soundOFF", sound.texture.name);
		Assert.Equal (eGamePage.Settings, StaticVariables.mGamePage);
		// Changing the saved flags while in settings must be picked up when the title page comes
		// back: gun 2 then shows no lock.
		PlayerPrefs.SetString ("UnlockedGuns", "1_0_1_0_0_0_0_0_0_0");
		Do ("click SETTINGS_HOME");
		Assert.Equal (eGamePage.Title, StaticVariables.mGamePage);
		Assert.False (menu._gunandLevels._gunLocks[2].activeSelf);
	}

	[Fact]
	public void Job08_StoreButtonsStartPurchasesThatGoUnpaid ()
	{
		Load ("Menu");
		Assert.Equal (9, OBMENOInAppManager.storeProducts.Count);
		Do ("click STORE", "wait 1", "click Btn_Buy_NoAds", "click Btn_Buy_UnLckAllLevels", "click Btn_Buy_UnLckLvlnTrucks");
		Do ("click STOREHOME", "wait 1", "click RemoveAds", "click PLAY", "wait 1", "click T 1", "wait 1", "click unlockAllMissions");
		Do ("click GUN SHOP", "wait 1", "click UnlockAllGuns");
		// Six purchase clicks give 2 + 2 + 1 + 1 = 6 purchases, each ending in an unpaid failure.
		// The search for "unlockall" ends in a newline so that it does not also match
		// unlockallguns or unlockallmissions.
		Assert.Equal (2, Count ("Billing: purchase noads"));
		Assert.Equal (2, Count ("Billing: purchase unlockallguns"));
		Assert.Equal (1, Count ("Billing: purchase unlockall\n"));
		Assert.Equal (1, Count ("Billing: purchase unlockallmissions"));
		Assert.Equal (6, Count ("purchaseFailedEvent: unpaid"));
		Assert.Equal (7, Count ("queryInventorySucceededEvent"));
		Assert.Equal ("", PlayerPrefs.GetString ("NoAds"));
		Assert.Equal (1, StaticVariables._unlockedLevels2);
	}

	[Fact]
	public void Job09_ThirdVisitOffersToUnlockAll ()
	{
		Load ("Menu");
		Do ("click PLAY", "wait 1");
		// The third return from theme 1's missions brings up the unlock offer, and YES must start
		// the unlockallmissions purchase.
		for (int i = 0; i < 3; i++)
			Do ("click T 1", "wait 1", "click MISSIONS_BACK", "wait 1");
		Assert.Equal ("Unlock All Missions", MobileNativeDialog.current.title);
		Do ("answer YES", "click T 1", "wait 1");
		Assert.Contains ("Billing: purchase unlockallmissions", Log);
		// Three returns from the gun shop bring up the guns offer in the same way, and NO must
		// start no purchase.
		for (int i = 0; i < 3; i++)
			Do ("click GUN SHOP", "wait 1", "click GUNS_BACK", "wait 1");
		Assert.Equal ("Unlock All Guns", MobileNativeDialog.current.title);
		Do ("answer NO");
		Assert.Contains ("No button pressed", Log);
		Assert.DoesNotContain ("Billing: purchase unlockallguns", Log);
	}

	[Fact]
	public void Job10_AdsMoreGamesShareAndRate ()
	{
		Load ("Menu");
		Do ("click MOREGAMES", "click Rateus");
		Assert.Contains ("Ad: menu", Log);
		Assert.Contains ("Open: more games", Log);
		Assert.Contains ("Open URL: https://play.google.com/", Log);
		Play (1, 1);
		Assert.Contains ("Ad: in-game", Log);
		Aim ("Target");
		// The level complete ad must appear between 4.9 and 5.1 seconds after the shot, and the
		// level fail ad between 3.4 and 3.6 seconds after the wrong shot.
		Do ("click BULLET", "wait 4.9");
		Assert.DoesNotContain ("Ad: level complete", Log);
		Do ("wait 0.2", "click SHARE");
		Assert.Contains ("Ad: level complete", Log);
		Assert.Contains ("Open: share", Log);
		Play (1, 1);
		Aim ("Woman");
		Do ("click BULLET", "wait 3.4");
		Assert.DoesNotContain ("Ad: level fail", Log);
		Do ("wait 0.2");
		Assert.Contains ("Ad: level fail", Log);
		int ads = Count ("Ad: ");
		// Once NoAds is "true", starting a level must add no "Ad: " line, so the count stays as it
		// was.
		PlayerPrefs.SetString ("NoAds", "true");
		Play (1, 1);
		Assert.Equal (ads, Count ("Ad: "));
	}

	[Fact]
	public void Job11_LevelIsSetUpFrozenUntilStart ()
	{
		// The level is opened but not started. Until START, mouse input must leave rotationX at 0,
		// and Time.timeScale returns to 1 on START.
		Play (1, 2, false);
		GameManager manager = GameManager._manager;
		Assert.Single (Engine.Objects, o => o.GetComponent<LevelTextandtarget> () != null);
		Assert.Equal ("Camera Spot 1", Camera.main.transform.parent.name);
		Assert.DoesNotContain (Engine.Objects, o => o.name == "Camera Spot 0");
		Assert.True (Find ("Train").GetComponent<Animator> ().GetBool ("Dust"));
		Assert.Equal ("Find the man in the hat\nShoot only him\n", manager._description.text);
		Assert.Equal (28, manager._description.fontSize);
		Assert.Equal ("Level : 2", manager._LevelNo.text);
		Assert.False (manager._hintTexture.enabled);
		Do ("mouse 20 0", "wait 1");
		Assert.Equal (0f, Camera.main.GetComponent<CameraController> ().rotationX);
		Do ("click START");
		Assert.Equal (1f, Time.timeScale);
		// Theme 2 level 5 opens with the help board, and the mission info stays hidden until
		// HELPOK swaps the two.
		Play (2, 5, false);
		manager = GameManager._manager;
		Assert.True (Find ("Day Lights").activeSelf);
		Assert.Equal ("_theme2DaySkyBox", RenderSettings.skybox.name);
		Assert.Equal ("Distance: 200m                 Wind: 0", manager._hint.text);
		Assert.True (manager._helpBoad.enabled);
		Assert.False (manager._missionInfo.activeSelf);
		Do ("click HELPOK");
		Assert.True (manager._missionInfo.activeSelf);
		Assert.False (manager._helpBoad.enabled);
	}

	[Fact]
	public void Job12_MouseAimsAndZoomEases ()
	{
		Play (1, 1);
		CameraController aim = Camera.main.GetComponent<CameraController> ();
		// Zooming in eases the field of view to 20. There a mouse move of 20 by 10 turns the view
		// 5 by 2.5 degrees, so each degree takes four pixels.
		Do ("key Z", "wait 2.1");
		Assert.Equal (20f, aim.camera.fieldOfView);
		Do ("mouse 20 10");
		Assert.Equal (5f, aim.rotationX, 3);
		Assert.Equal (2.5f, aim.rotationY, 3);
		// At a field of view of 40, the same 20 pixels turn 10 degrees, taking rotationX from 5 to
		// 15, so the turn grows with the field of view.
		Do ("click ZOOM", "wait 1.1", "mouse 20 0", "wait 3");
		Assert.Equal (40f, aim.camera.fieldOfView);
		Assert.Equal (15f, aim.rotationX, 3);
		Assert.Equal (15f, aim.transform.localEulerAngles.y, 0);
		// 15 + 100 would be 115, so rotationX is capped at 30; while paused, mouse input changes
		// nothing.
		Do ("mouse 200 0");
		Assert.Equal (30f, aim.rotationX);
		Do ("click PAUSE", "mouse -100 0");
		Assert.Equal (30f, aim.rotationX);
	}

	[Fact]
	public void Job13_ShotKillsWhatTheScopeHolds ()
	{
		Play (1, 1);
		Aim ("Target");
		Do ("click BULLET");
		Assert.True (Character ("Target")._animationToPlay.dead);
		// One hit makes two Blood objects, and the level is completed as soon as the bullet lands.
		Assert.Equal (2, Engine.Objects.Count (o => o.name == "Blood"));
		Assert.Equal (GameManager.GameStatus.completed, GameManager._manager._status);
		Do ("wait 0.6");
		// Within 0.6 seconds the shot, the falling shell and the reload sound play, in that order.
		Assert.Equal (new[] { "_shoot", "_shellFall", "_reload" }, Engine.Sounds.Where (s => s.StartsWith ("_sh") || s == "_reload"));
		Play (1, 1);
		// With an extra inactive object carrying a SoundManager in the scene, shooting the woman
		// must still kill her and fail the level with the wrong-guy text.
		GameObject second = new GameObject ("Second Sound");
		second.AddComponent<SoundManager> ();
		second.SetActive (false);
		Aim ("Woman");
		Do ("click BULLET", "wait 2.1");
		Assert.True (Character ("Woman")._animationToPlay.dead);
		Assert.Equal ("YOU KILLED A WRONG GUY", GameManager._manager._levelFailText.text);
	}

	[Fact]
	public void Job14_CharactersWalkFleeClimbHideAndRaiseTheAlarm ()
	{
		Play (1, 1);
		CharacterController man = Character ("Man"), target = Character ("Target");
		float z = man.transform.position.z;
		Do ("wait 2");
		// In two seconds the man must have walked more than 3 units along z.
		Assert.True (man.transform.position.z > z + 3f && man._animator.GetBool ("Walk"));
		Assert.Contains (Engine.Sounds, s => s.StartsWith ("_convertation"));
		ChracterElements wearing = target.transform.GetComponentInChildren<ChracterElements> ();
		Assert.True (wearing._hat.renderer.enabled);
		Assert.False (wearing._gogle.renderer.enabled);
		Aim ("Target");
		Do ("click BULLET");
		Assert.True (target._animator.GetBool ("Dead"));
		// Once the target is dead, the man runs toward the object named EndPoint at a walk speed
		// of 10, while the woman does not run.
		Assert.Equal ("EndPoint", man._endPoint.name);
		Assert.True (man._animationToPlay.slowRun && man.walkspeed == 10f);
		Assert.False (Character ("Woman")._animationToPlay.slowRun);
		Play (1, 4);
		float y = Character ("Man").transform.position.y;
		Do ("wait 1");
		// In level 4 the man rises 0.8 units in the first second, and in level 5 the hiding place
		// has turned on z by one second.
		Assert.Equal (y + 0.8f, Character ("Man").transform.position.y, 1);
		Play (1, 5);
		Do ("wait 1");
		Assert.NotEqual (0f, Find ("Hiding Place").transform.localEulerAngles.z);
		Play (1, 2);
		// In level 2, key S sets the woman running, and 3.1 seconds later the level fails as a
		// missed opportunity.
		Do ("key S");
		Assert.True (Character ("Woman")._animationToPlay.slowRun);
		Do ("wait 3.1");
		Assert.Equal ("YOU MISSED YOUR OPPORTUNITY", GameManager._manager._levelFailText.text);
	}

	[Fact]
	public void Job15_ScriptedElementsActAtTheirTime ()
	{
		Play (2, 3);
		CharacterController man = Character ("Man"), woman = Character ("Woman");
		ChracterElements carried = man.transform.GetComponentInChildren<ChracterElements> ();
		// The suitcase appears between 4.9 and 5.1 seconds; at that point the man stands idle and
		// the woman walks.
		Do ("wait 4.9");
		Assert.False (carried._suitCase.renderer.enabled);
		Do ("wait 0.2");
		Assert.True (carried._suitCase.renderer.enabled);
		Assert.True (man._animationToPlay.idle && !man._animationToPlay.walk);
		Assert.True (woman._animationToPlay.walk && woman._animator.GetBool ("Walk"));
		Play (3, 10);
		// Theme 3 level 10 is still playing at 14.9 seconds and has failed by 15.1.
		Do ("wait 14.9");
		Assert.Equal (GameManager.GameStatus.playing, GameManager._manager._status);
		Do ("wait 0.2");
		Assert.Equal ("YOU MISSED YOUR OPPORTUNITY", GameManager._manager._levelFailText.text);
	}

	[Fact]
	public void Job16_WinCountsTheRewardAndUnlocksTheNextLevel ()
	{
		Play (1, 1);
		GameManager manager = GameManager._manager;
		Aim ("Target");
		// The win page is not on screen 2.9 seconds after the shot but is by 3.9. The reward of
		// 3000, added to a score of 0, is saved at that point, and level 2 is unlocked.
		Do ("click BULLET", "wait 2.9");
		Assert.False (OnScreen (manager._levelWin));
		Do ("wait 1");
		Assert.True (OnScreen (manager._levelWin));
		Assert.Equal (3000, PlayerPrefs.GetInt ("ScoreVal"));
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevels1"));
		Do ("wait 4");
		Assert.Equal ("3000", manager._missionReward.text);
		// After level 3, the rate-me page shows in place of the win page. OkBtn stores RateMeShow
		// as 1, opens a URL and then brings the win page on screen.
		Play (1, 3);
		Aim ("Target");
		Do ("click BULLET", "wait 4");
		Assert.True (OnScreen (GameManager._manager._rateMe));
		Assert.False (OnScreen (GameManager._manager._levelWin));
		Do ("click OkBtn", "wait 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("RateMeShow"));
		Assert.True (OnScreen (GameManager._manager._levelWin));
		Assert.Contains ("Open URL", Log);
		// Level 15 ends its theme, so the win page offers SHARE and no next mission; winning theme
		// 2 level 15 raises UnlockedLevels2 to 16.
		Play (1, 15);
		Aim ("Target");
		Do ("click BULLET", "wait 4");
		Assert.Contains ("SHARE", Player.Buttons ().Select (b => b.name));
		Assert.DoesNotContain ("N MISSION", Player.Buttons ().Select (b => b.name));
		Play (2, 15);
		Do ("wait 8");
		Aim ("Target");
		Do ("click BULLET", "wait 4.5");
		Assert.Equal (GameManager.GameStatus.completed, GameManager._manager._status);
		Assert.False (OnScreen (GameManager._manager._levelFail));
		Assert.Equal (16, PlayerPrefs.GetInt ("UnlockedLevels2"));
	}

	[Fact]
	public void Job17_FailShowsWhyFreezesAndRetries ()
	{
		Play (1, 1);
		Aim ("Woman");
		// The fail page is up 2.7 seconds after the wrong shot while time still runs; 1.5 seconds
		// later Time.timeScale is 0.
		Do ("click BULLET", "wait 2.7");
		Assert.True (OnScreen (GameManager._manager._levelFail));
		Assert.Contains ("_levelFail", Engine.Sounds);
		Assert.Equal (1f, Time.timeScale);
		Do ("wait 1.5");
		Assert.Equal (0f, Time.timeScale);
		Do ("click RETRY");
		Assert.Equal ("Loading", Application.loadedLevelName);
		Do ("wait 4");
		Assert.Equal ("Theme1", Application.loadedLevelName);
		// Retrying reloads the level through Loading, and the fail text of the new level starts
		// empty.
		Assert.Equal ("", GameManager._manager._levelFailText.text);
		Assert.True (Find ("Level 1").activeSelf);
	}

	[Fact]
	public void Job18_PauseFreezesAndHomeGoesToTheMenu ()
	{
		Play (1, 1);
		GameManager manager = GameManager._manager;
		Do ("click PAUSE");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (manager._pauseScreen.activeSelf);
		Assert.False (manager._shootBtn.enabled);
		Do ("click SOUND");
		Assert.Equal (0f, AudioListener.volume);
		// A second PAUSE resumes at a time scale of 1 and hides the pause screen.
		Do ("click PAUSE");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (manager._pauseScreen.activeSelf);
		Do ("click PAUSE", "click HOME", "wait 4");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Job19_NextMissionGoesThroughTheGunShop ()
	{
		Play (1, 1);
		Aim ("Target");
		// N MISSION moves on to level 2 through the gun shop scene. There the 3000 points just won
		// buy gun 1 and bring the score to 0.
		Do ("click BULLET", "wait 4", "click N MISSION", "wait 4");
		Assert.Equal ("GunSelectAfterLevelComplete", Application.loadedLevelName);
		Assert.Equal (2, StaticVariables._levelNumber);
		Assert.Equal (eGamePage.Game_GunSelect, StaticVariables.mGamePage);
		Do ("wait 1", "click BUY1");
		Assert.Equal (0, StaticVariables._scoreVal);
		Assert.Equal ("0", GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp._scoreVal.text);
		Do ("click EQUIP1", "wait 1");
		Assert.Equal (1, StaticVariables._selectedGunNumber);
		Assert.Equal (eGamePage.Game_LevelSelect, StaticVariables.mGamePage);
		Do ("click GUN SHOP");
		Assert.Equal (eGamePage.Game_GunSelect, StaticVariables.mGamePage);
		// From the after-level gun shop, clicking a level number loads that level of the current
		// theme.
		Do ("wait 1", "click EQUIP0", "wait 1", "click 2", "wait 4");
		Assert.Equal ("Theme1", Application.loadedLevelName);
		Assert.True (Find ("Level 2").activeSelf);
	}

	[Fact]
	public void Job20_SwipeScrollsTheMissionsWithinItsBounds ()
	{
		Load ("Menu");
		Do ("click PLAY", "wait 1", "click T 1", "wait 1");
		Transform missions = MainMenu._menu._missionPageParent.transform;
		// Dragging scrolls the mission list, and its y position stays between 0 and 0.3 however
		// far it is dragged either way.
		Do ("drag 0 100", "wait 1");
		Assert.InRange (missions.position.y, 0.2f, 0.3f);
		Do ("drag 0 1000", "wait 5");
		Assert.InRange (missions.position.y, 0.29f, 0.3f);
		Do ("drag 0 -1000", "wait 5");
		Assert.InRange (missions.position.y, 0f, 0.01f);
	}

	[Fact]
	public void Job21_TempLogsTheDistanceAlongItsForwardAxis ()
	{
		GameObject target = new GameObject ("Target Point");
		// The target lies 3 units to the side and 5 units back. The logged value is 5, the
		// distance along z alone, whereas the straight distance would be about 5.83.
		target.transform.position = new Vector3 (3f, 0f, -5f);
		new GameObject ("Temp").AddComponent<Temp> ()._target = target.transform;
		Engine.Frame ();
		Assert.Equal ("5", Log.Trim ());
	}
}
