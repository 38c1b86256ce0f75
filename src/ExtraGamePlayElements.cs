/*
 * One character's scripted behaviour change is driven after a fixed delay, chosen by whichever
 * Inspector flag is set. Start caches the sibling CharacterController and schedules exactly one
 * named callback through Invoke. Most callbacks flip flags on the controller's _animationToPlay
 * and then call SetState to apply them, so the flags must be set before that call. Most of them
 * first check that GameManager still reports playing, so a level that has already ended is left
 * untouched.
 */
using UnityEngine;
public class ExtraGamePlayElements : MonoBehaviour
{
	private CharacterController _thisChar;
	public GameObject _suitCase;
	public bool level23;
	public bool level11;
	public bool level20;
	public bool level21;
	public bool theme1Level14Char3;
	public bool theme2Level2Char1;
	public bool theme2Level2Char2;
	public bool theme2Level3Char1;
	public bool theme2Level3Char2;
	public bool theme2Level5Char;
	public bool theme2Level12Char;
	public bool theme2Level13Char;
	public bool theme2Level13Char1;
	public bool theme2Level15char;
	private void Start()
	{
		_thisChar = GetComponent<CharacterController>();
		// This is an else-if chain, so only the first true flag in this order is scheduled;
		// theme1Level14Char3 only takes effect when no other flag is set.
		if (level23)
		{
			Invoke("After23", 16f);
		}
		else if (level11)
		{
			Invoke("After11", 14f);
		}
		else if (level20)
		{
			Invoke("After20", 20f);
		}
		else if (level21)
		{
			Invoke("After21", 10f);
		}
		else if (theme2Level2Char1)
		{
			Invoke("Theme2Level2Char1", 15f);
		}
		else if (theme2Level2Char2)
		{
			Invoke("Theme2Level2Char2", 15f);
		}
		else if (theme2Level3Char1)
		{
			Invoke("Theme2Level3Char1", 5f);
		}
		else if (theme2Level3Char2)
		{
			Invoke("Theme2Level3Char2", 5f);
		}
		else if (theme2Level5Char)
		{
			Invoke("Theme2Level5Char", 8f);
		}
		else if (theme2Level12Char)
		{
			Invoke("Theme2Level12Char", 50f);
		}
		else if (theme2Level13Char)
		{
			Invoke("Theme2Level13Char", 12f);
		}
		else if (theme2Level13Char1)
		{
			Invoke("Theme2Level13Char1", 13f);
		}
		else if (theme2Level15char)
		{
			Invoke("Theme2Level15char", 13f);
		}
		else if (theme1Level14Char3)
		{
			Invoke("Theme1Level14Char3", 5f);
		}
	}
	private void Update()
	{
	}
	/// <summary>
	/// This runs without a status check and hands this GameObject to the controller's Dead method.
	/// </summary>
	private void Theme2Level15char()
	{
		_thisChar.name = "Char";
		_thisChar.Dead(base.gameObject);
	}
	private void After21()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		base.gameObject.name = "Target";
		_thisChar.defaultWalk = true;
		_thisChar._animationToPlay.walk = true;
		_thisChar.SetState();
	}
	private void Theme2Level3Char1()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		_thisChar._animationToPlay.walk = false;
		_thisChar._animationToPlay.idle = true;
		// The suitcase shown is the one on the child ChracterElements, not the _suitCase field of
		// this component.
		_thisChar.transform.GetComponentInChildren<ChracterElements>()._suitCase.renderer.enabled = true;
		_thisChar.SetState();
	}
	private void Theme2Level3Char2()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		_thisChar._animationToPlay.walk = true;
		_thisChar._animationToPlay.idle = false;
		_thisChar.transform.GetComponentInChildren<ChracterElements>()._suitCase.renderer.enabled = false;
		_thisChar.SetState();
	}
	private void After20()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		_thisChar.defaultWalk = true;
		_thisChar._animationToPlay.walk = true;
		// Walk was just set to true, so dancing always ends up false here.
		_thisChar._animationToPlay.dancing = !_thisChar._animationToPlay.walk;
		// The Animator's Dancing parameter is cleared directly as well as through the flag.
		_thisChar._animator.SetBool("Dancing", false);
		_thisChar.SetState();
	}
	private void After11()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		_thisChar._animationToPlay.dead = true;
		_thisChar.SetState();
	}
	private void After23()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		// The Animator parameter is reset before the walk flags are applied by SetState.
		_thisChar._animator.SetBool("Dancing", false);
		_thisChar.defaultWalk = true;
		_thisChar._animationToPlay.walk = true;
		_thisChar.SetState();
	}
	private void After()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		_thisChar.defaultWalk = true;
		_thisChar._animationToPlay.walk = true;
		_thisChar.SetState();
	}
	private void Theme1Level14Char3()
	{
		Debug.Log("Change Anim");
		// This runs without a status check: the child's suitcase is hidden and the separate
		// _suitCase object is shown instead.
		_thisChar.transform.GetComponentInChildren<ChracterElements>()._suitCase.renderer.enabled = false;
		_thisChar.transform.name = "Target";
		_suitCase.renderer.enabled = true;
		_thisChar._animationToPlay.walk = true;
		_thisChar._animationToPlay.idle = false;
		_thisChar.SetState();
	}
	private void Theme2Level12Char()
	{
		_thisChar.transform.GetComponentInChildren<ChracterElements>()._suitCase.renderer.enabled = false;
		_thisChar.transform.name = "Target";
		// The separate suitcase is moved one unit below this object's position before it is made
		// visible. For example, an object at (3, 2, 0) puts it at (3, 1, 0).
		_suitCase.transform.position = base.transform.position + new Vector3(0f, -1f, 0f);
		_suitCase.renderer.enabled = true;
	}
	private void Theme2Level5Char()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		_thisChar._animationToPlay.walk = false;
		_thisChar._animationToPlay.idle = true;
		_thisChar.SetState();
	}
	private void Theme2Level2Char1()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		_thisChar._animationToPlay.dead = true;
		_thisChar.SetState();
		// The Dead call is deferred half a second, and AfterDead checks the status again before
		// making it.
		Invoke("AfterDead", 0.5f);
	}
	private void Theme2Level2Char2()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		_thisChar._animationToPlay.shoot = true;
		_thisChar._animationToPlay.walk = false;
		_thisChar.SetState();
	}
	private void Theme2Level13Char1()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		// Setting the status to fail here makes every other guarded callback in this class return
		// early from now on.
		GameManager._manager._status = GameManager.GameStatus.fail;
		Invoke("AfterShootWait", 0.5f);
	}
	/// <summary>
	/// This is reached only through the Invoke in Theme2Level13Char1, which has already set the
	/// status to fail, so it has no status check.
	/// </summary>
	private void AfterShootWait()
	{
		_thisChar.Dead(base.gameObject);
	}
	private void AfterDead()
	{
		if (GameManager._manager._status == GameManager.GameStatus.playing)
		{
			_thisChar.Dead(base.gameObject);
		}
	}
	private void Theme2Level13Char()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		_thisChar.name = "Target";
		_thisChar.transform.GetComponentInChildren<ChracterElements>()._smallGun.renderer.enabled = true;
		_thisChar._animationToPlay.shoot = true;
		_thisChar._animationToPlay.walk = false;
		_thisChar.SetState();
	}
}
