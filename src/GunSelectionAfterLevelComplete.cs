/*
 * Runs the menu scene shown after a level ends, switching between a gun shop page and a mission
 * selection page. Start plays menu music, takes the GunsandLevelsUnlocker from the main camera,
 * hides both page parents, shows the saved score and opens the gun shop. Each page switch plays
 * ButtonAnims animations and then shows a page parent 0.8 seconds later through Invoke. The static
 * instance set in OnEnable lets GunsandLevelsUnlocker refresh this scene's score text.
 */
using UnityEngine;

/// <summary>
/// This Script used for New gun selection after the completion of levels.
/// </summary>
public class GunSelectionAfterLevelComplete : MonoBehaviour {
	
	public GunsandLevelsUnlocker _gunandLevels;
	public ButtonAnims _missionSelctPage,_gunshopPage;
	
	public static GunSelectionAfterLevelComplete _gunSelectAfterLEvelUp;
	
	public GameObject _missionPageParent , _gunShopPageParent;
	
	public GUIText _scoreVal;
	
	private int themeNumber = 0;
	/// <summary>
	/// Static, so it keeps its value across scene loads and tilting is forced on only the first
	/// time Start runs.
	/// </summary>
	private static bool firstTime = false;
	


	/// <summary>
	/// Raises the enable event.
	/// </summary>
	private void OnEnable ()
	{
		
		
		if (_gunSelectAfterLEvelUp == null) 
		{
			_gunSelectAfterLEvelUp = this;
		}
		
		// GameManager can leave timeScale at 0 after a failed level, and at 0 the 0.8 second
		// Invoke calls in this class would never fire.
		Time.timeScale = 1.0f;
	}
	
	/// <summary>
	/// Raises the disable event.
	/// </summary>
	private void OnDisable ()
	{
		if (_gunSelectAfterLEvelUp == this) 
		{
			_gunSelectAfterLEvelUp = null;
		}
	}
	
	
	// Use this for initialization
	private void Start () 
	{
		
		SoundManager._soundManager.OnMenu();
		
		StaticVariables.mGamePage = eGamePage.Title;
		
		// Replaces any inspector value; the main camera must carry a GunsandLevelsUnlocker or
		// later calls on this field fail.
		_gunandLevels = Camera.main.GetComponent<GunsandLevelsUnlocker>();
		
		_gunShopPageParent.SetActive(false);
		
		_missionPageParent.SetActive(false);

		
		_scoreVal.text = StaticVariables._scoreVal.ToString();
		
		OnGunShopClick();
		
		
		if(!firstTime)
		{
			firstTime = true;
			
			StaticVariables.tilting = true;
			
		}
		
	}

	public void OnThemeSelection(int number)
	{
		
		StaticVariables.mGamePage = eGamePage.LevelSelection;
		
		// For example, 2 gives "Theme2", which SetGunandLevelLocks checks and LevelClicked later
		// loads as a scene name.
		StaticVariables.ThemeName = "Theme" + number.ToString();
		
		Invoke("After" , 0.8f);
		
		_missionSelctPage.CallAllAnims();
		
		_gunandLevels.SetGunandLevelLocks();
	
	}
	
	public void OnGunSelectionBack ()
	{
		StaticVariables.mGamePage = eGamePage.Game_LevelSelect;
		
		_gunShopPageParent.SetActive(false);
		
		_gunshopPage.ReverseAll();
		

		
		Invoke("After" , 0.8f);
		
		_missionSelctPage.CallAllAnims();
		
	}
	
	public void LevelClicked (int number)
	{
		StaticVariables._levelNumber = number ;
		
		StaticVariables._levelNumber = number ;
		
		StaticVariables._levelNumber = number ;
		
		StaticVariables.mGamePage =eGamePage.GamePlay;
		
		// The Loading scene's LoadingScript reads this static name and loads the theme scene once
		// it has streamed.
		LoadingScript.levelname = StaticVariables.ThemeName;
		
		Application.LoadLevel("Loading");
	}
	
	//--------------------------From here GUN sTUff
	
	
	
	public void OnGunShopClick ()
	{
		StaticVariables.mGamePage = eGamePage.Game_GunSelect;

		_gunshopPage.CallAllAnims();
		
		_missionPageParent.SetActive(false);
		
		_missionSelctPage.ReverseAll();
		
		Invoke("After1" , 0.8f);
	}

	private void After1 ()
	{
		// Only ever activates, unlike After, which toggles.
		if(!_gunShopPageParent.activeInHierarchy)
		{
			_gunShopPageParent.SetActive(true);
			
		}
	}
	
		
	/// <summary>
	/// Toggles rather than only showing, so two calls before the page is hidden elsewhere leave it
	/// hidden.
	/// </summary>
	private void After()
	{
		
		if(!_missionPageParent.activeInHierarchy)
		{
			_missionPageParent.SetActive(true);
			
		}
		
		else
			_missionPageParent.SetActive(false);
		
		
	}
	
	
	
}
