using UnityEngine;

public class SoundManager : MonoBehaviour
{


	public static SoundManager _soundManager;
	public AudioClip _levelWin;
	public AudioClip _levelFail;
	public AudioClip _playArea;
	public AudioClip _menu;
	public AudioClip _shoot;
	public AudioClip _reload;
	public AudioClip _shellFall;
	public AudioClip _characterFall;
	public AudioClip _convertation;
	public AudioClip _convertation1;
	
	private GameObject _audio=null;
	
	
	/// <summary>
	/// Sets the instance
	/// </summary>
	void OnEnable()
	{
		// Only the first enabled instance registers as the shared sound manager.
		if (_soundManager == null)
		{
			_soundManager = this;
		}
	}
	/// <summary>
	/// Disbale the instance
	/// </summary>
	void OnDisable()
	{
		if (_soundManager == this)
		{
			_soundManager = null;
		}
	}

	/// <summary>
	/// Raises the level win event.
	/// </summary>
	public void OnLevelWin()
	{
		// Win, fail and menu music also mute the background chatter loop; the play-area music does
		// not.
		audio.clip = _levelWin;
		audio.Play();
		StopConvertation();
	}

	/// <summary>
	/// Raises the level fail event.
	/// </summary>
	public void OnLevelFail()
	{
		audio.clip = _levelFail;
		audio.Play();
		StopConvertation();
	}

	/// <summary>
	/// Raises the menu event.
	/// </summary>
	public void OnMenu()
	{
		audio.clip = _menu;
		audio.Play();
		StopConvertation();
	}

	/// <summary>
	/// Raises the play area event.
	/// </summary>
	public void OnPlayArea()
	{
		audio.clip = _playArea;
		audio.Play();
	}

	#region SOUND_METHODS

	/// <summary>
	/// Shoots the sound
	/// </summary>
	public void Shoot()
	{
		AudioSource.PlayClipAtPoint (_shoot, Vector3.zero);
		AudioSource.PlayClipAtPoint (_shellFall, Vector3.zero,0.5f);
		// Indexed by the selected gun, so _gunReloadTimes needs an entry for every gun number.
		float _reload_time= GameManager._manager._gunReloadTimes[StaticVariables._selectedGunNumber];
		// The reload sound plays halfway through the gun's reload time, for example at 1 second
		// for a 2 second reload.
		Invoke ("OnReload",_reload_time/2f);
	}

	/// <summary>
	/// Raises the reload event.
	/// </summary>
	public void OnReload()
	{
		AudioSource.PlayClipAtPoint(_reload, Vector3.zero);
	}
	
	/// <summary>
	/// Called to play falling/ death sound
	/// </summary>
	public void CharacterFall()
	{
		AudioSource.PlayClipAtPoint (_characterFall, Vector3.zero);
	}
	/// <summary>
	/// Called to pplay convertation background sound
	/// </summary>
	public void SetConvertation()
	{
		// Only one chatter loop is created; later calls return until _audio is cleared.
		if(_audio != null)
			return ;
		// Range(0,10) gives 0 to 9, so values 6 to 9 pick the first clip (4 in 10) and 0 to 5 pick
		// the second (6 in 10).
		int randval=UnityEngine.Random.Range(0,10);
		_audio = new GameObject();		//Create audio for the bgm
		_audio.AddComponent<AudioSource>();
		if(randval>5)
			_audio.audio.clip = _convertation ;
		else
			_audio.audio.clip = _convertation1 ;
		_audio.audio.volume = 0.1f ;
		_audio.audio.loop = true;
		_audio.audio.Play();
	}
	
	public void StopConvertation()
	{
		if(_audio != null)
		{
			// The loop is muted but keeps playing, and _audio stays set, so SetConvertation will
			// not make a new one.
			_audio.audio.volume = 0f ;
		}
	}
	#endregion
	#region INITIAL_METHODS

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		
	}

	#endregion
}
