using UnityEngine;

public class Theme2Settings : MonoBehaviour
{

	public GameObject _dayModeLights;
	public GameObject _nightModeLights;
	public Material _theme2NightskyBox;
	public Material _theme2DaySkyBox;


	public GameObject[] _cameraPos;
	public GameObject[] _levels;
	
	
	// Use this for initialization
	void Start ()
	{
		// Uses the array length here, unlike the other themes, so any number of levels works.
		for (int i = 0; i < _levels.Length; i++)
		{
			if(i == StaticVariables._levelNumber - 1)
			{
				_levels[i].SetActive(true);
			}
			else
			{
				_levels[i].SetActive(false);
			}
		}
		SetThemeMode ();
		SetThemeCamera ();
	}
	/// <summary>
	/// Sets the theme camera.
	/// </summary>
	private void SetThemeCamera()
	{
		int _camNumber = StaticVariables._camNumber;
		Camera.main.transform.parent = _cameraPos[_camNumber].transform;
		Camera.main.transform.localPosition = Vector3.zero;
		Camera.main.transform.localRotation = Quaternion.Euler (Vector3.zero);
		// Five camera spots are assumed, so _cameraPos needs at least five entries.
		for(int i=0;i<5;i++)
		{
			if(i != _camNumber)
			{
				_cameraPos[i].SetActive(false);
			}
		}
	
	}
	/// <summary>
	/// Called to activate day mode/night mode based on selection in the main menu
	/// </summary>
	public void SetThemeMode()
	{
		// Day and night each switch both light groups and the skybox so they always match.
		bool _dayMode = StaticVariables.dayMode;
		if(_dayMode)
		{
			_dayModeLights.SetActive(true);
			_nightModeLights.SetActive (false);
			RenderSettings.skybox = _theme2DaySkyBox;
		}
		else
		{
			_dayModeLights.SetActive(false);
			_nightModeLights.SetActive (true);
			RenderSettings.skybox = _theme2NightskyBox;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
}
