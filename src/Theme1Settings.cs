/*
 * Sets up the scene on start by activating only the chosen level. It then parents the main camera
 * to the chosen camera holder, hides the other holders, and sets one Animator bool on the train
 * that matches the camera index.
 */
using UnityEngine;

public class Theme1Settings : MonoBehaviour {

	public Animator _train;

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
	void SetTheLevel ()
	{
		// The bound is fixed at 25, so _levels needs at least 25 entries. _levelNumber is 1-based:
		// level 3 activates index 2, and 0 or anything above 25 leaves every level inactive.
		for (int i = 0; i < 25; i++)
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
		// _camNumber must be a valid index into _cameraPos, otherwise this line throws.
		Camera.main.transform.parent = _cameraPos[_camNumber].transform;
		Camera.main.transform.localPosition = Vector3.zero;
		Camera.main.transform.localRotation = Quaternion.Euler (Vector3.zero);
		for(int i=0;i<3;i++)
		{
			if(i != _camNumber)
			{
				_cameraPos[i].SetActive(false);
			}
		}
		// Only values 0 to 2 set a train flag.
		if(_camNumber == 0)
		{
			_train.SetBool ("Snow",true);
		}
		if(_camNumber == 1)
		{
			_train.SetBool ("Dust",true);
		}

		if(_camNumber == 2)
		{
			_train.SetBool ("Fire",true);
		}
	}
}
