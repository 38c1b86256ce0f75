using UnityEngine;

public class Theme3Settings : MonoBehaviour
	
{
	public GameObject[] _cameraPos;
	public GameObject[] _levels;
	

	void Start ()
	{
		SetTheLevel ();
		SetThemeCamera ();
	}
	/// <summary>
	/// Called to alctivate the level and remaining other levels and themes are deactivated.
	/// </summary>
	private void SetTheLevel()
	{
		// Expects 15 levels, the same as the unlock limit of 15 per theme.
		for (int i = 0; i < 15; i++)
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
		// Five camera spots are expected, and _camNumber must be a valid index into them.
		for(int i=0;i<5;i++)
		{
			if(i != _camNumber)
			{
				_cameraPos[i].SetActive(false);
			}
		}

	}
	// Update is called once per frame
	void Update ()
	{
		
	}
}
