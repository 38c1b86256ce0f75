/*
 * Keeps saved progress for guns and levels in step with the menu objects that show it. Start sets
 * up a ten-slot gun array, reads score, gun and level progress from PlayerPrefs into
 * StaticVariables, and parses the saved gun string into that array. SetGuns writes the array back
 * as an underscore-joined string, updates the lock, available and equip objects, and saves the
 * string again. SetGunandLevelLocks shows level locks for the theme named in StaticVariables, and
 * PurchaseGun spends score to unlock one gun.
 */
using UnityEngine;

public class GunsandLevelsUnlocker : MonoBehaviour {
	
	public GameObject[] _gunLocks , _levelLocks , _avialable ,_equip;
	
	public int[] _unlockGuns,_gunCosts;
	
	/// <summary>
	/// Update opens the unlock-all dialog once this exceeds 2, then sets it back to 0 so the dialog
	/// opens only once per crossing.
	/// </summary>
	public static int gunVisitCount;
	// Use this for initialization
	private void Start () 
	{

		
		// GetGuns fills this by index, so the saved string can hold at most ten entries.
		_unlockGuns = new int[10];
		
		GetGuns();
		
		SetGuns();
		
		SetGunandLevelLocks();
	
	}
	
	public void GetGuns ()
	{
		
		// Keys that were never saved come back as 0 or an empty string, so a first run starts with
		// no guns and no unlocked levels.
		FetchFromPrefs();
		
		if(!string.IsNullOrEmpty(StaticVariables._unlockedGuns))
		{
			Debug.Log("Test :   " + StaticVariables._unlockedGuns +"____ " +PlayerPrefs.GetString ("UnlockedGuns"));
			// For example "1_0_1" fills slots 0 to 2 with 1, 0, 1 and leaves the rest at 0; a
			// non-numeric token makes int.Parse throw.
			string[] unlockedGunsString = StaticVariables._unlockedGuns.Split('_');
			
			for(int i = 0 ; i < unlockedGunsString.Length ; i++)
			{
				_unlockGuns[i] = int.Parse(unlockedGunsString [i]);
			}
		}
		
		
		
		
	}

	private void FetchFromPrefs ()
	{
		StaticVariables._scoreVal = PlayerPrefs.GetInt("ScoreVal");
		
		StaticVariables._unlockedGuns = PlayerPrefs.GetString("UnlockedGuns");
		
		StaticVariables._unlockedLevels1 = PlayerPrefs.GetInt("UnlockedLevels1");
		
		StaticVariables._unlockedLevels2 = PlayerPrefs.GetInt("UnlockedLevels2");
		
		StaticVariables._unlockedLevels3 = PlayerPrefs.GetInt("UnlockedLevels3");
		
		StaticVariables._selectedGunNumber = PlayerPrefs.GetInt("SelectedGunNumber");
	}

	public void SetGuns()
	{
		
		
		
		// The last entry gets no trailing underscore, so an array with only slot 0 set yields
		// "1_0_0_0_0_0_0_0_0_0".
		string tempGunNumbers = string.Empty;
		
		
		for(int i = 0 ; i < _unlockGuns.Length ; i++)
		{
			if(i != _unlockGuns.Length - 1)
			{
				tempGunNumbers = tempGunNumbers + _unlockGuns[i].ToString() + "_";
			}
			
			else
				tempGunNumbers += _unlockGuns[i].ToString();
			
		}
		
		StaticVariables._unlockedGuns = tempGunNumbers;
		
		// Any nonzero entry counts as unlocked; the lock object is only ever turned off here, and
		// the three object arrays need as many entries as _unlockGuns.
		for(int i = 0 ; i < _unlockGuns.Length ; i++)
		{
			if(_unlockGuns[i] == 0)
			{
				_avialable[i].GetComponent<GUITexture>().enabled = false;
				_equip[i].gameObject.SetActive(false);
			}
			
			
			
			else
			{
				_avialable[i].GetComponent<GUITexture>().enabled = true;
				_gunLocks[i].gameObject.SetActive(false);
				_equip[i].gameObject.SetActive(true);
			}
		}
		
		
		
		
		// Only one menu controller is expected to be live, and MainMenu wins when both are.
		if(MainMenu._menu)
		{
			MainMenu._menu._scoreVal.text =StaticVariables._scoreVal.ToString();
		}
		
		else if(GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp)
		{
			GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp._scoreVal.text =StaticVariables._scoreVal.ToString();
		}
		
		// Writing the rebuilt string means a purchase made through PurchaseGun is saved here.
		PlayerPrefs.SetString("UnlockedGuns", StaticVariables._unlockedGuns);
		
	}
	
	public void SetGunandLevelLocks()
	{
		// Every level starts locked again, so switching themes never leaves the previous theme's
		// unlocks visible; _levelLocks needs at least 15 entries.
		for(int i = 0 ; i < 15 ; i++)
		{
			_levelLocks[i].gameObject.SetActive(true);
		}
		
		if(StaticVariables.ThemeName == "Theme1")
		{
		
		
			// With _unlockedLevels1 at 4, locks 0 to 3 are hidden; a value above the length of
			// _levelLocks would index past its end.
			for(int i = 0 ; i < StaticVariables._unlockedLevels1 ; i++)
			{
				_levelLocks[i].gameObject.SetActive(false);
			}
			
			
		}
		
		if(StaticVariables.ThemeName == "Theme2")
		{
		
			for(int i = 0 ; i < StaticVariables._unlockedLevels2 ; i++)
			{
				_levelLocks[i].gameObject.SetActive(false);
			}
			
			
		}
		
		if(StaticVariables.ThemeName == "Theme3")
		{
		
		
			for(int i = 0 ; i < StaticVariables._unlockedLevels3 ; i++)
			{
				_levelLocks[i].gameObject.SetActive(false);
			}
	
		}
		
		
	}
	
	
	public void PurchaseGun(int number)
	{		
		
		Debug.Log ("Buy Call back --");
		
		// The score must cover the cost; a score exactly equal to the price buys the gun.
		if(StaticVariables._scoreVal >= _gunCosts[number])
		{
			// On too little score nothing changes. Otherwise the balance drops first, so SetGuns
			// shows the reduced score before it is saved below.
			StaticVariables._scoreVal -= _gunCosts[number];
			
			_unlockGuns[number] = 1;//1 in the unlocked guns array marks the gun as unlocked
			
			SetGuns();//SetGuns to mark locks unlock in correct place
			
			PlayerPrefs.SetInt("ScoreVal" , StaticVariables._scoreVal);//set the balance scoreVal to the prefs
			
			
		}
	}

	void Update ()
	{
		if(gunVisitCount > 2)
		{
			// The dialog's answer arrives later in OnDialogClose.
			MobileNativeDialog dialog= new MobileNativeDialog("Unlock All Guns", "Do you want to Unlock All Guns?");
			dialog.OnComplete += OnDialogClose;
			Debug.Log("show native popoup");
			gunVisitCount = 0;
		}
	}
	
	void OnDialogClose (MNDialogResult result) {
		switch(result)
		{
		//parsing result
		case MNDialogResult.YES:
			Debug.Log("Yes button pressed");
			// Requests the purchase of the second SKU in the in-app product list; a NO answer only
			// logs.
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
			break;
		case MNDialogResult.NO:
			Debug.Log("No button pressed");
			break;
		}
	}
}
