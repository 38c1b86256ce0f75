using UnityEngine;

/// <summary>
/// Menu controller: each page switch sets StaticVariables.mGamePage, reverses the outgoing page's
/// animations and plays the incoming page's.
/// </summary>
public class MainMenu : MonoBehaviour {

	public GunsandLevelsUnlocker _gunandLevels;

	public ButtonAnims _missionSelctPage;
	public ButtonAnims _setingsPage;
	public ButtonAnims _gunshopPage;
	public ButtonAnims _themeSelectionPage;
	public ButtonAnims _mainTitlePage;
	public ButtonAnims _storePage;

	private int themeNumber=0;
	public static MainMenu _menu;

	public GameObject _missionPageParent;
	public GameObject _gunShopPageParent;

	public Texture[] _themeImages;
	public Texture[] _tiltTexture;
	public Texture[] _themenames;


	public GUITexture _targetForThemeImage;
	public GUITexture _themeNext;
	public GUITexture _themePre;


	public GUITexture _tilt;


	public GUITexture _targetForThemeName;

	public GUIText _scoreVal;
	private int levelVisitCount=0;

	private static bool firstTime;
	/// <summary>
	/// Sets the instance
	/// </summary>
	void OnEnable()
	{
		// Only the first enabled instance registers, so a second MainMenu never replaces the
		// static reference.
		if (_menu == null)
		{
			_menu = this;
		}
		// Restores normal time in case the menu is entered while gameplay left timeScale at
		// another value.
		Time.timeScale = 1;
	}
	/// <summary>
	/// Disbale the instance
	/// </summary>
	void OnDisable()
	{
		if (_menu == this)
		{
			_menu = null;
		}
	}
	// Use this for initialization
	void Start () {
		SoundManager._soundManager.OnMenu();
		StaticVariables.mGamePage = eGamePage.Title;
		_gunandLevels = GetComponent<GunsandLevelsUnlocker>();

		_mainTitlePage.CallAllAnims ();
		_gunShopPageParent.SetActive (false);
		_missionPageParent.SetActive (false);
		_targetForThemeImage.texture = _themeImages [themeNumber];
		_targetForThemeName.texture = _themenames [themeNumber];
		_targetForThemeImage.name = "T "+(themeNumber+1);
		_themePre.enabled = false;
		_scoreVal.text = StaticVariables._scoreVal.ToString ();

			// firstTime is static, so tilting defaults to on only once per run; later menu loads
			// keep the player's choice.
			if(firstTime == false)
			{
				firstTime = true;
				StaticVariables.tilting = true;
			}
			// Syncs the tilt button image to the current setting without toggling it.
			this.ChangeTiltOnlyTexture ();


		if(gameConfigs.mee)
		 	gameConfigs.mee.runActions(gameConfigs.MENU_page);

	}

	/// <summary>
	/// Raises the promo sucess event.
	/// </summary>
	public void OnPromoSucess()
	{
		// Reloads gun data and refreshes lock states so a successful promo shows up at once.
		_gunandLevels.GetGuns();
		_gunandLevels.SetGuns();
		_gunandLevels.SetGunandLevelLocks();
	}

	/// <summary>
	/// Raises the play click event.
	/// </summary>
	public void OnPlayClick()
	{
		StaticVariables.mGamePage = eGamePage.ThemeSelection;
		_mainTitlePage.ReverseAll ();
		_themeSelectionPage.CallAllAnims ();
	}

	/// <summary>
	/// Raises the theme back event.
	/// </summary>
	public void OnThemeBack()
	{

		StaticVariables.mGamePage = eGamePage.Title;
		_themeSelectionPage.ReverseAll ();
		_mainTitlePage.CallAllAnims ();
	}

	/// <summary>
	/// Raises the theme selection event.
	/// </summary>
	/// <param name="number">Number.</param>
	public void OnThemeSelection(int number)
	{
		// Counts theme visits; Update shows the unlock dialog once this passes 2, then resets it.
		levelVisitCount++;
		StaticVariables.mGamePage = eGamePage.LevelSelection;
		StaticVariables.ThemeName = "Theme"+number;
		_themeSelectionPage.ReverseAll ();
		// The mission page parent is shown 0.8 seconds later, after the theme page's reverse
		// animation has time to run.
		Invoke ("After", 0.8f);
		_missionSelctPage.CallAllAnims ();
		_gunandLevels.SetGunandLevelLocks();
	}


	/// <summary>
	/// Raises the mission back event.
	/// </summary>
	public void OnMissionBack()
	{
		StaticVariables.mGamePage = eGamePage.ThemeSelection;
		CancelInvoke ("After");
		_missionPageParent.SetActive (false);
		_missionSelctPage.ReverseAll ();
		_themeSelectionPage.CallAllAnims ();
	}


	/// <summary>
	/// Raises the store click event.
	/// </summary>
	public void OnStoreClick() {
		if(_gunShopPageParent.activeInHierarchy)
		{
			_gunshopPage.ReverseAll ();
			_gunShopPageParent.SetActive (false);
		}
		StaticVariables.mGamePage = eGamePage.Store;
		_mainTitlePage.ReverseAll ();
		_storePage.CallAllAnims();
	}

	/// <summary>
	/// Raises the store home event.
	/// </summary>
	public void StoreHome()
	{
		StaticVariables.mGamePage = eGamePage.Title;
		_storePage.ReverseAll();
		_mainTitlePage.CallAllAnims();
	}

	#region SETTINGS

	/// <summary>
	/// Raises the gun selection back event.
	/// </summary>
	public void OnGunSelectionBack()
	{
		StaticVariables.mGamePage = eGamePage.LevelSelection;
		_gunShopPageParent.SetActive (false);
		_gunshopPage.ReverseAll ();
		// After toggles the mission parent, so this relies on it being inactive here, which
		// happens on the line above.
		Invoke ("After", 0.8f);
		_missionSelctPage.CallAllAnims ();
	}

	/// <summary>
	/// Switch To TiltNormal mode and Tilt Fixed Mode
	/// </summary>
	public void ChangeTiltTexture()
	{
		if(StaticVariables.tilting == true)
		{
			StaticVariables.tilting = false;
			_tilt.texture = _tiltTexture[1];
		}
		else
		{
			StaticVariables.tilting = true;
			_tilt.texture = _tiltTexture[0];

		}
	}

	/// <summary>
	/// Unlike ChangeTiltTexture, this only updates the image: index 0 means tilt on, index 1 tilt
	/// off.
	/// </summary>
	public void ChangeTiltOnlyTexture()
	{
		if(StaticVariables.tilting == true)
		{
			_tilt.texture = _tiltTexture[0];
		}
		else
		{
			_tilt.texture = _tiltTexture[1];
			
		}
	}
	/// <summary>
	/// Raises the settings click event.
	/// </summary>
	/// <param name="_gunshop">If set to <c>true</c> setting button clicked from gun shop.</param>
	public void OnSettingsClick(bool _gunshop)
	{
		// When opened from the gun shop, the shop page and its parent are hidden instead of the
		// title page.
		if (_gunshop == false)
		{
			_mainTitlePage.ReverseAll ();
		}
		else 
		{
		
			_gunshopPage.ReverseAll ();
			_gunShopPageParent.SetActive (false);
		}

		StaticVariables.mGamePage = eGamePage.Settings;
		_setingsPage.CallAllAnims ();
	}
	/// <summary>
	/// Raises the settings home click event.
	/// </summary>
	public void OnSettingsHomeClick()
	{
		StaticVariables.mGamePage = eGamePage.Title;
		_setingsPage.ReverseAll ();
		_mainTitlePage.CallAllAnims ();
	}

	#endregion
	/// <summary>
	/// Levels the clicked.
	/// </summary>
	/// <param name="number">Number.</param>
	public void LevelClicked(int number)
	{
		StaticVariables._levelNumber = number;
		StaticVariables._levelNumber = number;
		StaticVariables._levelNumber = number;
		StaticVariables.mGamePage = eGamePage.GamePlay;
		// The Loading scene reads this name to pick the theme scene, for example "Theme2" after
		// OnThemeSelection(2).
		LoadingScript.levelname = StaticVariables.ThemeName ;
		Application.LoadLevel ("Loading");
	}

	/// <summary>
	/// Raises the gun shop click event.
	/// </summary>
	public void OnGunShopClick()
	{
		StaticVariables.mGamePage = eGamePage.GunSelection;
		_gunshopPage.CallAllAnims ();
		_missionPageParent.SetActive (false);
		_missionSelctPage.ReverseAll (); 
		// After1 shows the gun shop parent with the same 0.8 second delay used for the mission
		// page.
		Invoke ("After1", 0.8f);

	}

	/// <summary>
	/// Raises the theme next event.
	/// </summary>
	public void ThemeNext()
	{
		// Themes are indexed 0 to 2, so the texture arrays need at least three entries.
		if(themeNumber<2)
		{
			_themePre.enabled=true;
				themeNumber ++;
				_targetForThemeImage.texture = _themeImages [themeNumber];
				_targetForThemeName.texture = _themenames [themeNumber];

		// The object name is 1-based: index 0 gives "T 1".
		_targetForThemeImage.name = "T "+(themeNumber+1);
		if(themeNumber == 2)
			{
				_themeNext.enabled = false ;
			}
		}
	}

	/// <summary>
	/// Raises the missions back event.
	/// </summary>
	public void OnMissionsBack()
	{
		CancelInvoke ("After");
		_missionSelctPage.ReverseAll ();
		_missionPageParent.SetActive (false);
		_themeSelectionPage.CallAllAnims ();
	}

	/// <summary>
	/// Raises the theme previous event.
	/// </summary>
	public void ThemePre()
	{
		// Stops at index 0; reaching it hides the previous button, and any step back shows the
		// next button again.
		if(themeNumber>0)
		{
			_themeNext.enabled=true;
			themeNumber --;
				_targetForThemeImage.texture = _themeImages [themeNumber];
				_targetForThemeName.texture = _themenames [themeNumber];
		_targetForThemeImage.name = "T "+(themeNumber+1);

		if(themeNumber == 0)
			{
				_themePre.enabled = false ;
			}
		}
	}

	#region PRIVATE_MEMBERS

	/// <summary>
	/// Afters this instance.
	/// </summary>
	private void After1()
	{
		if(!_gunShopPageParent.activeInHierarchy)
		{
			_gunShopPageParent.SetActive(true);
		}
	}

	/// <summary>
	/// After this instance.
	/// </summary>
	private void After()
	{
		// This toggles instead of always showing, so calling it while the page is already visible
		// hides it.
		if(!_missionPageParent.activeInHierarchy)
		{
			_missionPageParent.SetActive(true);
		}
		else
		{
			_missionPageParent.SetActive(false);
		}
	}

	
	#endregion

	

	void Update()
	{
		// Written every frame, so the saved value always matches the current visit count.
		PlayerPrefs.SetInt ("LevelSelectionIndex", levelVisitCount);

		// Resetting the count to 0 here means the dialog appears at most once every three theme
		// visits.
		if(levelVisitCount>2)
		{
				MobileNativeDialog dialog = new MobileNativeDialog("Unlock All Missions", "Do you want to Unlock All Missions?");
				dialog.OnComplete += OnDialogClose;
				Debug.Log("show native popoup");
				levelVisitCount = 0;
		}
	}

	void OnDialogClose(MNDialogResult result) {
			switch(result) {
			case MNDialogResult.YES:
					Debug.Log("Yes button pressed");
		// SKU index 2 is the unlock offer in this dialog; the store page uses indexes 0, 1 and 3.
		GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus [2]);
					break;
			case MNDialogResult.NO:
					Debug.Log("No button pressed");
					break;
			}
	}
}
