using UnityEngine;

/// <summary>
/// Fires the gun through the scope's centre when the BULLET button sends ShootBullet to the main
/// camera; the next shot waits for the selected gun's reload time.
/// </summary>
public class GunController : MonoBehaviour {

	private float _nextShotTime;

	private void ShootBullet ()
	{
		if (GameManager._manager._status != GameManager.GameStatus.playing || Time.time < _nextShotTime)
		{
			return;
		}
		_nextShotTime = Time.time + GameManager._manager._gunReloadTimes [StaticVariables._selectedGunNumber];
		SoundManager._soundManager.Shoot ();
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit))
		{
			CharacterController _character = hit.transform.GetComponentInParent<CharacterController> ();
			if (_character != null)
			{
				Instantiate (GameManager._manager._bloodEffect, hit.point, Quaternion.identity);
				_character.Dead (_character.gameObject);
			}
		}
	}
}
