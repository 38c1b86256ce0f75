/*
 * Loads the score, the gun-unlock string, the three unlocked-level counts and the selected gun
 * from PlayerPrefs into StaticVariables each time the object is enabled. For missing entries it
 * writes defaults back to the prefs. LockAll and UnlockAll change only StaticVariables and save
 * nothing to PlayerPrefs.
 */
using UnityEngine;

public class UnlockSetter : MonoBehaviour
{
	// Use this for initialization
	void OnEnable ()
	{

		FetchFromPrefs();

	}

	/// <summary>
	/// Fetchs the data from prefs.
	/// </summary>
	private void FetchFromPrefs()
	{
		// A missing key reads as 0.
		StaticVariables._scoreVal = PlayerPrefs.GetInt("ScoreVal");
		
		StaticVariables._unlockedGuns = PlayerPrefs.GetString ("UnlockedGuns");
		// GetString returns an empty string for a missing key, so first runs store the default
		// string and later reads find it.
		if (StaticVariables._unlockedGuns == string.Empty || StaticVariables._unlockedGuns == null)
		{
			StaticVariables._unlockedGuns = "1_0_0_0_0_0_0_0_0_0";
			PlayerPrefs.SetString ("UnlockedGuns",StaticVariables._unlockedGuns);
		}
		StaticVariables._unlockedLevels1 = PlayerPrefs.GetInt ("UnlockedLevels1");
		// GetInt returns 0 for a missing key, so a stored 0 is indistinguishable from unset and
		// always becomes 1.
		if (StaticVariables._unlockedLevels1 == 0)
		{
			StaticVariables._unlockedLevels1 = 1;
			PlayerPrefs.SetInt ("UnlockedLevels1", 1);
		}
		StaticVariables._unlockedLevels2 = PlayerPrefs.GetInt ("UnlockedLevels2");
		if (StaticVariables._unlockedLevels2 == 0)
		{
			StaticVariables._unlockedLevels2 = 1;
			PlayerPrefs.SetInt ("UnlockedLevels2", 1);
		}
		StaticVariables._unlockedLevels3 = PlayerPrefs.GetInt ("UnlockedLevels3");
		if (StaticVariables._unlockedLevels3 == 0)
		{
			StaticVariables._unlockedLevels3 = 1;
			PlayerPrefs.SetInt ("UnlockedLevels3", 1);
		}
		// This has no default: a missing key yields gun 0.
		StaticVariables._selectedGunNumber = PlayerPrefs.GetInt ("SelectedGunNumber");
	}
	
	/// <summary>
	/// Locks all levels and guns.
	/// </summary>
	private void LockAll()
	{
		StaticVariables._unlockedGuns = "1_0_0_0_0_0_0_0_0_0";
		StaticVariables._unlockedLevels1 = 1;
		StaticVariables._unlockedLevels2 = 1;
		StaticVariables._unlockedLevels3 = 1;
		// Unlike UnlockAll, this also sets the score.
		StaticVariables._scoreVal = 100000;
	}
	/// <summary>
	/// unlocks all levels and guns.
	/// </summary>
	private void UnlockAll()
	{
		// These are exactly the values Store_Integer.checkLocks compares against to hide its
		// purchase buttons.
		StaticVariables._unlockedGuns = "1_1_1_1_1_1_1_1_1_1";
		StaticVariables._unlockedLevels1 = 15;
		StaticVariables._unlockedLevels2 = 15;
		StaticVariables._unlockedLevels3 = 15;
	}

}
