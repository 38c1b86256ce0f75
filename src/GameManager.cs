using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Scene-level controller for one gameplay level: owns the play GUI, counts targets, decides win or
/// fail and writes unlock and score progress to PlayerPrefs.
/// </summary>
public class GameManager : MonoBehaviour {
	
	
	public static GameManager _manager;//Static reference to script
	
	public bool forMobile;
	
	public bool  acclometer;

	public GameObject _bloodEffect; // Reference to gameObject to spurt blood whenever you shoot someone
		
	public GameObject _pauseScreen;// Pause screen contains all the informations about level like level score ,mission score , and other info ...
	
	public GUITexture _scope;//GUI texture for Scope display
	
	public GUITexture _zoomBtn;//Reference to Zoom button _GUI texture
	
	public GUITexture _pause;//Reference of pause GUITexture
	
	public GUITexture _shootBtn;//CUI Texture of shoot button
	
	public GUITexture _hintTexture;//CUI Texture for the hint display
	
	public GUITexture _helpBoad;
	
	public GUITexture _helpOk;
	
	public GUITexture _bg;
	
	public Texture _primaryScope,_secondaryScope;//Different scope textures to change the tecture of scope when wind or distance extra informations are displayed...
	
	
	public GameStatus _status;//Status of the gamePlay it could be paused , running , failed or agameOver
	
	public GameObject _missionInfo;//Game object that contains Level score , Mission score on the level completed panel. This object will be disabled when there is any Extra wind or distance information that Player needs to know further this game object will be showed up. 
	
	public GUIText _description;//Level Description invovled in mission 
	
	public GUIText _hint;//Levels hint about wind and bullet drop
	
	public GUIText _wind,_dis;//Wind and distance to be displayed on scified levels
	
	public GUIText _missionReward;//Mission score for the level what player have achived
	
	public GUIText _levelFailText;//Text to be displayed on the level fail panel
	
	public GUIText _LevelNo;//Level Number text
	
	public bool gotWithOneBullet;//If level needs the gaol to be done in one sligle bullet this bool will be assigend by a LevelTextAndTarget script _killWithOneBullet variable - so this will be used to give score for the player togo with the missionreward
	
	private string textTobeDisplayed ; // to dispaly text on the screen via coroutine - deafault text for any level failed is that - you killed wrong guy
	
	public enum GameStatus
	{
		paused,//pause panel is on
		playing,// playing is going on
		completed, ///level is completed
		fail//level is over - the player is a looser
	}

	private void OnEnable ()
	{
		// Only the first enabled instance becomes the static reference; a second one leaves it
		// pointing at the first.
		if (_manager == null) 
		{
			_manager = this;
		}
	}

	private void OnDisable  ()
	{
		if (_manager == this) 
		{
			_manager = null;
		}
		
		_characters = null;
	}	

	public ButtonAnims _levelWin,_levelFail,_rateMe;
	
	public int targetCountOnLevel;
	
	
	public List<CharacterController> _characters;
	
	public float[] _gunReloadTimes;//time gap between two shots in the differet guns
	
	private void Start () {
		SoundManager._soundManager.OnPlayArea();//Play segment will be played for background track
		gotWithOneBullet = false;
		
		// Shows the play GUI and hides the pause screen, but TotalPlayArea below turns the GUI off
		// again until TotalPlayAreaOn is called.
		SetPlayArea(true);

		forMobile = StaticVariables.forMobile;
		acclometer = StaticVariables.tilting;
		

		
		_status = GameStatus.playing; // the player started to play the game so his status would be playing

		_missionReward.text = string.Empty;// SCore value to be given after level win - reset the mission score to null

		TotalPlayArea(); // call totalplayarea function _explained on the function

		_levelFailText.text = string.Empty;
		
		textTobeDisplayed = string.Empty;

		_helpBoad.enabled = false;
		
		_helpOk.enabled = false;
		
		// The help board appears only when the level has a distance hint and it has not yet been
		// dismissed this session; PopUpOFF sets the flag so it shows once.
		if(StaticVariables._dis != null && StaticVariables._dis !=string.Empty && !StaticVariables.helpPopupShown)
		{
			_bg.enabled = true;
			_missionInfo.SetActive(false);
			_helpBoad.enabled = true;
			_helpOk.enabled = true;
		}
		
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.INGAME_page);			
		}
		
	}	
	
	public void PopUpOFF() {
		_bg.enabled = false;
		StaticVariables.helpPopupShown = true;
		_missionInfo.SetActive(true);
		_helpBoad.enabled = false;
		_helpOk.enabled = false;
		
	}
	
	
	/// <summary>
	/// Sets the state of play area based on on - true/false .. True means Player has showed the play GUI texture and False will make the playe into Pause GUI display
	/// -true means playing is going on ....
	/// -False means the pause screen is shown and wind and distance texts are cleared.
	/// </summary>
	/// <param name="on">If set to <c>true</c> on.</param>
	public void SetPlayArea (bool on)
	{
		
		_scope.guiTexture.enabled = on;
		_pause.guiTexture.enabled = on;
		
		_zoomBtn.guiTexture.enabled = on;
		_shootBtn.guiTexture.enabled = on;
		
		
		if (on == true)
		{
			if(StaticVariables._wind != null)
			{
				_wind.text = StaticVariables._wind.ToString();
			}
			if(StaticVariables._dis != null)
			{
				_dis.text = StaticVariables._dis.ToString();
			}
			_pauseScreen.SetActive(false);
		}
		
		else
		{
			_wind.text = string.Empty;
			_dis.text = string.Empty;
			_pauseScreen.SetActive(true);
		}
	}


	/// <summary>
	/// Raises the puase pressed event.
	/// </summary>
	public void OnPuasePressed ()
	{
		// Pause toggles purely on timeScale, so any other code that sets timeScale to something
		// other than 0 or 1 makes this branch always pause.
		if (Time.timeScale == 1.0f)
		{
			Time.timeScale = 0.0f;
			SetPlayArea(false);
		}
	
		else
		{
			Time.timeScale = 1.0f;
			SetPlayArea(true);
		}
	}
	/// <summary>
	/// Retry the specified Same level to play - this is being called inside the levelFail callback .....
	/// </summary>
	public void Retry()
	{
		LoadingScript.levelname = Application.loadedLevelName;
		
		Application.LoadLevel("Loading");
	}

	/// <summary>
	/// Removes a shot character - a target lowers the target count, anyone else fails the level.
	/// </summary>
	/// <param name="_obj">_object .</param>
	public void DeleteCharacter(GameObject _obj)
	{
		if(_obj.name == "Target")
		{
			// Only objects named exactly "Target" count toward winning; every other shot character
			// fails the level.
			targetCountOnLevel--;
			
			// Uses <= so extra target kills past zero still land here; the status check keeps a
			// failed level from being turned into a win.
			if(targetCountOnLevel<=0)
			{
				CameraController._targetFieldOfView = 8.0f;

				CameraController.speed = 4.0f;
				
				if(_status != GameStatus.fail)
				{
					_status = GameStatus.completed;

					Invoke("LevelWin" , 3.0f);
					
				}	
			}
		}
		
		else
		{
				// A completed level stays completed; LevelFail is still scheduled and then returns
				// early because of the completed status.
				if(_status != GameStatus.completed)
					_status = GameStatus.fail;
				
				Invoke("LevelFail",2.0f);
				
				textTobeDisplayed = "YOU KILLED A WRONG GUY";
		}
	
		
		// The character is removed by its CharacterController component, so an object without one
		// removes nothing from the list.
		_characters.Remove(_obj.GetComponent<CharacterController> ());
	}

	/// <summary>
	/// LEvelWins the calback would be inovked when targetcount on level becomes 0 - called in the delete Character ...
	/// </summary>
	private void LevelWin ()
	{
		// A level failed in the meantime (an alarm raised by the last target's death) shows no win.
		if(_status == GameStatus.fail)
			return;
		
		// The rate prompt replaces the win panel on levels 3, 6 and 9 until "RateMeShow" is
		// non-zero; LevelCompleteUIIn is then expected to be reached from the rate panel.
		if (PlayerPrefs.GetInt("RateMeShow") == 0){
			if(StaticVariables._levelNumber == 3 || StaticVariables._levelNumber == 6 || StaticVariables._levelNumber== 9)
			{
			Debug.Log("Rate Me Popup");
				_rateMe.CallAllAnims();

			}
			else
			{
				LevelCompleteUIIn();
			}
		}
			
		else 
		{
			LevelCompleteUIIn();	
		}
			
		


		//the static variables are cleared because next time wind and distance must not be displayed
		StaticVariables._wind = string.Empty;
		StaticVariables._dis = string.Empty;
		
		if(StaticVariables._levelNumber == 15)
		{
			GameObject.Find("N MISSION").guiTexture.enabled = false;
		}




		if(_status != GameStatus.fail)
		{
			
			_status = GameStatus.completed;
			
			// Unlocks only when the current level is the furthest reached, so replaying an earlier
			// level never lowers the stored value. Example: unlocked 4, winning level 4 stores 5.
			if (StaticVariables.ThemeName == "Theme1" && StaticVariables._unlockedLevels1 <= StaticVariables._levelNumber)
			{
				PlayerPrefs.SetInt("UnlockedLevels1" , StaticVariables._levelNumber + 1);
				
				StaticVariables._unlockedLevels1 = StaticVariables._levelNumber +1;
			}
			
			if(StaticVariables.ThemeName == "Theme2" && StaticVariables._unlockedLevels2 <= StaticVariables._levelNumber)
			{
				PlayerPrefs.SetInt("UnlockedLevels2" , StaticVariables._levelNumber + 1);
				
				StaticVariables._unlockedLevels2 = StaticVariables._levelNumber +1;
			}
			
			
			if(StaticVariables.ThemeName == "Theme3" && StaticVariables._unlockedLevels3 <= StaticVariables._levelNumber)
			{
				PlayerPrefs.SetInt("UnlockedLevels3" , StaticVariables._levelNumber + 1);
				
				StaticVariables._unlockedLevels3 = StaticVariables._levelNumber +1;
			}
			
		}
		
		else 
			return;
	
		// The flat 3000 matches the count-up in SetScore, which ends on 100 * 30 = 3000.
		StaticVariables._scoreVal += 3000;
		
		PlayerPrefs.SetInt("ScoreVal" ,StaticVariables._scoreVal);
		
		
		TotalPlayArea();//Turn off the play GUI since the level is completed
		
		
		
		
	}
	/// <summary>
	/// Levels the complete U.I in.
	/// </summary>
	public void LevelCompleteUIIn()
	{
		StartCoroutine("SetScore");//Add up the score coroutine - the shown value increases every 0.01 seconds
		
		_levelWin.CallAllAnims();//Play the animation to bring the panel from top ........
		
		SoundManager._soundManager.OnLevelWin();//Play win song
		
		Invoke("levelCompAdd",2.0f);
	}
	void levelCompAdd()
	{
			if(gameConfigs.mee)
			{
				gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
			}
	}
	void levelFailAdd()
	{
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
	}
	/// <summary>
	/// Levels the fail when level is completed - TextTo be displayed and gamestatus to be eddited ....
	/// </summary>
	public void LevelFail()
	{
		
		// An empty message means no wrong kill happened, so the failure came from running out of
		// chances.
		if(textTobeDisplayed == string.Empty)
			textTobeDisplayed = "YOU MISSED YOUR OPPORTUNITY";
		
		//if player failed make sure all the other fonts to be removed from the display
		StaticVariables._wind = string.Empty;
		StaticVariables._dis = string.Empty;
		
		// A completed level cannot be failed afterwards; the wind and distance statics above are
		// still cleared first.
		if(_status != GameStatus.completed)
			_status = GameStatus.fail;
		
		else
			return;
		
			TotalPlayArea();
			
			_levelFail.gameObject.SetActive(true);//The level fail panel has to be active for its animation to play
			_levelFail.CallAllAnims();//Plays all the animations of the level fail panel
			
			SoundManager._soundManager.OnLevelFail();//play the failed sound effect
			
			_levelFailText.text = textTobeDisplayed;//we need to display why the player has failed his mission
			
			// Freezing waits 2 seconds so the fail animations and sound play before timeScale
			// stops time-based updates.
			Invoke("AfterTimeScale" , 2.0f);//After displaying some time stop the whole game - till reomval of scene
			Invoke("levelFailAdd" , 1.5f);
	}
	/// <summary>
	/// Raises the after time scale event.
	/// </summary>
	void AfterTimeScale ()
	{
		Time.timeScale = 0.0f;
	}

	/// <summary>
	/// Totals the play area to off ALl the guis and reset wind and distance text.
	/// </summary>
	void TotalPlayArea ()
	{


		_zoomBtn.guiTexture.enabled = false;
		
		_shootBtn.guiTexture.enabled = false;
		
		_scope.guiTexture.enabled = false;
		
		_pause.guiTexture.enabled = false;
		
		_wind.text = string.Empty;
		
		_dis.text = string.Empty;
	
	}
	/// <summary>
	/// Totals the play area on and sets the wind and distance texts and the scope texture if they have values to be displayed.
	/// </summary>
	public void TotalPlayAreaOn ()
	{
		_zoomBtn.guiTexture.enabled = true;
		
		_shootBtn.guiTexture.enabled = true;
		
		_scope.guiTexture.enabled = true;
		
		_pause.guiTexture.enabled = true;
		
		
		
		// Both fields empty selects the plain scope; both non-null and not both empty shows the
		// values with the secondary scope. Null on one side skips both branches.
		if(StaticVariables._wind == string.Empty && StaticVariables._dis == string.Empty)
		{
			
			
			_scope.texture = _primaryScope;
		}
		
		
		else if(StaticVariables._wind != null && StaticVariables._dis != null)
		{
			_wind.text = StaticVariables._wind.ToString();
			
			_dis.text = StaticVariables._dis.ToString();

			_scope.texture = _secondaryScope;
		}
	}
	private void Update ()
	{
		
	}

	/// <summary>
	/// Moves on to the next level through the gun shop.
	/// </summary>
	public void NextLevel ()
	{
		// Level numbers are capped at 15, so after the last level the same number is reused.
		if(StaticVariables._levelNumber <15)
		{
			StaticVariables._levelNumber ++;
		}
	
		//return to gun shop
				LoadingScript.levelname = 	"GunSelectAfterLevelComplete";
		
					Application.LoadLevel("Loading");
	

	}
	IEnumerator  SetScore ()
	{
		
		yield return new WaitForSeconds (0.5f );
		// 101 steps from 0 to 3000 in steps of 30, about 1 second plus the 0.5 second lead-in, if
		// frames keep up with 0.01 seconds.
		for (int i =0 ; i <=100 ; i++)
		{
			_missionReward.text= (i*30).ToString ();
			yield return new WaitForSeconds (0.01f);
		}
	}	
}
