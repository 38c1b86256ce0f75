/*
 * Each flag set in the Inspector schedules its own timed callback from Start by method-name
 * string, so flags combine rather than exclude each other, and renaming a target method silently
 * breaks its Invoke. Every path ends in GameManager's LevelFail, either directly or after one
 * character's animation flags change.
 */
using UnityEngine;
public class ExtraGamePlayElementTheme3 : MonoBehaviour
{
	public CharacterController[] _characters;
	public bool level9;
	public bool level12;
	public bool level10;
	public bool theme2Level9;
	private void Start()
	{
		if (level9)
		{
			Invoke("ForLevel9", 10f);
		}
		if (level12)
		{
			Invoke("ForLevel12", 15f);
		}
		if (level10)
		{
			Invoke("LevelFail", 15f);
		}
		if (theme2Level9)
		{
			Invoke("LevelFail", 25f);
		}
	}
	private void ForLevel12()
	{
		_characters[0]._animationToPlay.yelling = false;
		_characters[0]._animationToPlay.walk = true;
		_characters[0].name = "Target";
		_characters[0].SetState();
		Invoke("LevelFail", 10f);
	}
	private void ForLevel9()
	{
		// The integer Range excludes its upper bound, so this yields 0 to 9, and values 0 to 4
		// pick the first character: an even split.
		int randval = UnityEngine.Random.Range(0, 10);
		if (randval < 5)
		{
			_characters[0]._animationToPlay.idle = false;
			_characters[0]._animationToPlay.shoot = true;
			_characters[0].SetState();
			_characters[0].name = "Target";
		}
		else
		{
			_characters[1]._animationToPlay.idle = false;
			_characters[1]._animationToPlay.shoot = true;
			_characters[1].SetState();
			_characters[1].name = "Target";
		}
		Invoke("LevelFail", 2f);
	}
	private void LevelFail()
	{
		GameManager._manager.LevelFail();
	}
	private void Update()
	{
	}
}
