/*
 * Checks game rules by driving scenes through the GameTest helpers and then reading PlayerPrefs,
 * StaticVariables, GameManager state and recorded sounds. The phone test works differently: it
 * starts the player assembly as its own dotnet process with --phone, writes a command script to
 * its standard input and searches the printed output. Each purchase click is preceded by
 * GoogleIAB.SucceedNextPurchase.
 */
using System.Diagnostics;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: aiming on a phone, paid purchases and owned items, win and fail
/// order, unlocks from the furthest level, reload time.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void PhoneAimsByDragWithTiltingOffAndByTiltWithItOn ()
	{
		// Both runs reuse this script, which goes from the menu to theme 1, level 1, then START.
		string level = "click PLAY\nwait 1\nclick T 1\nwait 1\nclick 1\nwait 4\nclick START\n";
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", typeof (Player).Assembly.Location + " --phone") { RedirectStandardInput = true, RedirectStandardOutput = true };
		Process player = Process.Start (start);
		// TILT is clicked before each run, so the drag run and the tilt run start from opposite
		// toggle states.
		player.StandardInput.Write ("wait 4\nclick TILT\n" + level + "drag 128 0\nwait 3\nshow\nclick PAUSE\nclick HOME\nwait 4\nclick TILT\n" + level + "tilt 0.5 -0.35\nwait 1\ntilt 0 -0.35\nshow\n");
		// Closing input ends the script, so the player can exit and ReadToEnd can return.
		player.StandardInput.Close ();
		string shown = player.StandardOutput.ReadToEnd ();
		player.WaitForExit ();
		Assert.Contains ("Camera: up 0.0 right 18.0 field of view 40.0", shown);
		Assert.Contains ("right 15.5 field of view 40.0", shown);
	}

	[Fact]
	public void PaidPurchasesGrantTheirSkuAndTheStoreHidesWhatIsOwned ()
	{
		Load ("Menu");
		GoogleIAB.SucceedNextPurchase ();
		Do ("click RemoveAds");
		Assert.Equal ("true", PlayerPrefs.GetString ("NoAds"));
		Load ("Menu");
		Store_Integer store = Find ("Store").GetComponent<Store_Integer> ();
		Assert.False (store.Btn_Buy_NoAds.gameObject.activeSelf);
		Assert.True (store.Btn_Buy_UnLckAllLevels.gameObject.activeSelf && store.Btn_Buy_UnLckLvlnTrucks.gameObject.activeSelf);
		Assert.Equal (1, Count ("Ad: menu"));
		GoogleIAB.SucceedNextPurchase ();
		Do ("click PLAY", "wait 1", "click T 1", "wait 1", "click unlockAllMissions");
		// Theme 3 is read from PlayerPrefs rather than a static field.
		Assert.Equal (new[] { 15, 15, 15 }, new[] { StaticVariables._unlockedLevels1, StaticVariables._unlockedLevels2, PlayerPrefs.GetInt ("UnlockedLevels3") });
		GoogleIAB.SucceedNextPurchase ();
		Do ("click MISSIONS_BACK", "wait 1", "click THEME_BACK", "wait 1", "click STORE", "wait 1", "click Btn_Buy_UnLckLvlnTrucks");
		// All ten gun slots are set to 1; the lock at index 9, the last slot, is checked below.
		Assert.Equal ("1_1_1_1_1_1_1_1_1_1", PlayerPrefs.GetString ("UnlockedGuns"));
		Load ("Menu");
		store = Find ("Store").GetComponent<Store_Integer> ();
		Assert.False (store.Btn_Buy_UnLckAllLevels.gameObject.activeSelf || store.Btn_Buy_UnLckLvlnTrucks.gameObject.activeSelf);
		Assert.False (MainMenu._menu._gunandLevels._gunLocks[9].activeSelf);
	}

	[Fact]
	public void AlarmAfterTheLastTargetFailsTheLevelWithoutReward ()
	{
		Play (1, 2);
		Aim ("Target");
		Do ("click BULLET", "wait 4");
		// Hitting the last target still fails, so the score stays 0 and the unlock stays at 2.
		Assert.Equal (GameManager.GameStatus.fail, GameManager._manager._status);
		Assert.Equal ("YOU MISSED YOUR OPPORTUNITY", GameManager._manager._levelFailText.text);
		Assert.False (OnScreen (GameManager._manager._levelWin));
		Assert.Equal (0, StaticVariables._scoreVal);
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevels1"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsTheFurthestUnlock ()
	{
		// Because the unlock is preset to 5, a win on level 1 must not lower it.
		PlayerPrefs.SetInt ("UnlockedLevels1", 5);
		Play (1, 1);
		Aim ("Target");
		Do ("click BULLET", "wait 4");
		Assert.Equal (3000, StaticVariables._scoreVal);
		Assert.Equal (5, PlayerPrefs.GetInt ("UnlockedLevels1"));
	}

	[Fact]
	public void NextShotWaitsForTheSelectedGunsReloadTime ()
	{
		PlayerPrefs.SetInt ("SelectedGunNumber", 4);
		Play (1, 1);
		// The first shot fires about 1 s in. A click 1.7 s later is ignored, and the one at 1.8 s
		// fires, so this gun's reload falls between those two times.
		Do ("mouse 0 40", "wait 1", "click BULLET", "wait 1.7", "click BULLET");
		Assert.Single (Engine.Sounds, "_shoot");
		Do ("wait 0.1", "click BULLET");
		Assert.Equal (2, Engine.Sounds.FindAll (s => s == "_shoot").Count);
	}
}
