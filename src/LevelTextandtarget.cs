/*
 * Holds one level's settings and passes them on when the level scene starts. OnEnable copies the
 * camera number, extra wind, extra distance and day mode into StaticVariables. Start gives
 * GameManager the target count, description and level number, sets or clears the wind and distance
 * hint, stops time and records the one-bullet rule. After then reformats the description into
 * lines.
 */
using UnityEngine;

public class LevelTextandtarget : MonoBehaviour {
	
	public string _levelDescriptionText,_extraDis, _extraWind;
	
	public int _levelTargetCount ,_fontSize ,_targetTime ,_cameraNumber;
	
	public bool dayMode,killwithOneBullet;
	
	private void OnEnable ()
	{
		StaticVariables._camNumber = _cameraNumber;
		
		StaticVariables._wind = _extraWind;
		
		StaticVariables._dis = _extraDis;
		
		StaticVariables.dayMode = dayMode;
	}
	// Use this for initialization
	private void Start () 
	{
		
		
		GameManager._manager.targetCountOnLevel = _levelTargetCount;
		
		GameManager._manager._description.text = _levelDescriptionText;
		
		GameManager._manager._LevelNo.text = "Level : " + StaticVariables._levelNumber;
						
		// Only wind gets a default, so a distance with no wind shows "Wind: 0", while a wind with
		// no distance shows an empty distance.
		if(_extraDis != string.Empty || _extraWind != string.Empty)
		{
			if(_extraWind == string.Empty)
			{
				_extraWind = "0";
				
			}	
			GameManager._manager._hint.text = "Distance: " + _extraDis + "                 Wind: " + _extraWind;
			GameManager._manager._hintTexture.enabled = true;
		}
		
		else 
		{
			GameManager._manager._hintTexture.enabled = false;
			GameManager._manager._hint.text = string.Empty;
		}
		
		
		// Time stays frozen until something sets it back; GameManager.OnPuasePressed sets it to 1
		// whenever it finds 0.
		Time.timeScale = 0.0f;
		
		StaticVariables.killWithOneBullet = killwithOneBullet;
		
		After();
		
		
		
	}
	
	private void After ()
	{
		// A font size of 0 keeps the description's existing size.
		if(_fontSize != 0)
		{
			
			GameManager._manager._description.fontSize = _fontSize ;
		}
		
		
		
		string[] textAr = new string[] { _levelDescriptionText };
		
		// "Find him-Shoot him" becomes "Find him\nShoot him\n"; every piece, including the last,
		// ends with a newline.
		if(_levelDescriptionText.Contains("-"))
		{
			textAr = _levelDescriptionText.Split('-');
		}
		string _finalString = string.Empty;
		
		for( int i = 0 ; i < textAr.Length ; i++)
		{
			_finalString = _finalString + textAr[i] + "\n";
		}
		
		GameManager._manager._description.text = _finalString;
	}
}
