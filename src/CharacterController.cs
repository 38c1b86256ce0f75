/*
 * Drives one scripted character in a level. It registers itself with GameManager, spawns its model
 * as a child, copies its animation flags from _animationToPlay into the Animator, and in Update
 * walks back and forth between its start point and _endPoint. When Dead is called, the character
 * stops, plays a random death pose and calls ScareAndRun on every other registered character
 * within 15 units. A scared character either flees toward the scene object named EndPoint or, with
 * levelFailifFind set, raises an alert and fails the level unless it dies within 3 seconds.
 */
using System;
using UnityEngine;

public class CharacterController:MonoBehaviour
{
	public ChatracterAnimations _animationToPlay;

	public ChatracterWearingObjects _characterWearing;

	/// <summary>
	/// Walk target. It must be assigned when walk starts true, since Start and Update measure
	/// distance to it.
	/// </summary>
	public Transform _endPoint;

	public float walkspeed;

	[HideInInspector]
	public Animator _animator;

	public GameObject _characterPrefab;

	/// <summary>
	/// Moves the character along its route even without the walk animation flag; ScareAndRun sets
	/// it so the character flees.
	/// </summary>
	public bool defaultWalk;

	/// <summary>
	/// Set by Dead so later scares are ignored, except by characters with levelFailifFind.
	/// </summary>
	public bool canNotRun;

	public bool levelFailifFind;

	public bool walkNoLoop;

	private Vector3 _startPoint;

	/// <summary>
	/// Distance from _endPoint at which a return trip ends and walking toward the end resumes.
	/// </summary>
	private float startDis;

	/// <summary>
	/// True while heading back to the start point.
	/// </summary>
	private bool moveBak;

	/// <summary>
	/// Makes Update drop the body 5 units per second after a death on the rope.
	/// </summary>
	private bool deadFromClimbRope;

	/// <summary>
	/// Runs 3 seconds after an alert. A character killed in the meantime does not fail the level.
	/// </summary>
	private void After()
	{
		if (!this._animationToPlay.dead)
		{
			base.transform.LookAt(Camera.main.transform);
			GameManager._manager._status = GameManager.GameStatus.fail;
			GameManager._manager.LevelFail();
		}
	}

	private void CheckAllNearByCharactersAndRun()
	{
		foreach (CharacterController _character in GameManager._manager._characters)
		{
			if (_character == this)
			{
				continue;
			}
			// Only characters closer than 15 units react; the caller itself is skipped.
			float distance = Vector3.Distance(base.transform.position, _character.transform.position);
			if (distance >= 15f)
			{
				continue;
			}
			_character.ScareAndRun();
		}
	}

	public void Dead(GameObject _obj)
	{
		// Freezes the animator mid-climb instead of letting the death animation play, and Update
		// then lets the body fall.
		if (this._animationToPlay.climbingRope)
		{
			this._animationToPlay.climbingRope = false;
			this._animator.speed = 0f;
			this.deadFromClimbRope = true;
		}
		this.canNotRun = true;
		base.transform.position = base.transform.position + new Vector3(0f, 0.15f, 0f);
		this._animationToPlay.dead = true;
		this._animator.SetBool("Dead", this._animationToPlay.dead);
		this._animationToPlay.run = false;
		this._animator.SetBool("Run", this._animationToPlay.run);
		this._animationToPlay.walk = false;
		this._animator.SetBool("Walk", this._animationToPlay.walk);
		this._animationToPlay.dancing = false;
		this._animator.SetBool("Dancing", this._animationToPlay.dancing);
		// Zero speed stops the Update walk even if defaultWalk is still true.
		this.walkspeed = 0f;
		if (this._animationToPlay.hide)
		{
			// Halts the back-and-forth rotation of the parent that Start began.
			iTween.Stop(base.transform.parent.gameObject);
		}
		// Nearby characters are scared before this one is removed through DeleteCharacter.
		this.CheckAllNearByCharactersAndRun();
		GameManager._manager.DeleteCharacter(base.gameObject);
	}

	public void ScareAndRun()
	{
		// A dead or otherwise blocked character ignores scares, but one with levelFailifFind
		// always raises the alert.
		if (this.canNotRun && !this.levelFailifFind)
		{
			return;
		}
		if (this.levelFailifFind)
		{
			this._animationToPlay.walk = false;
			this._animator.SetBool("Walk", false);
			this.defaultWalk = false;
			this._animator.SetTrigger("Alert");
			// Stops walking and plays the alert; After decides in 3 seconds whether the level
			// fails.
			base.Invoke("After", 3f);
			return;
		}
		// Flees at speed 10 toward the object named EndPoint. startDis is measured again so the
		// return-trip logic in Update uses the new route.
		this._animationToPlay.slowRun = true;
		this._animationToPlay.idle = false;
		this._animationToPlay.dancing = false;
		this.SetState();
		this.walkspeed = 10f;
		SoundManager._soundManager.SetConvertation();
		this._endPoint = GameObject.Find("EndPoint").transform;
		this.defaultWalk = true;
		this.startDis = Vector3.Distance(base.transform.position, this._endPoint.position);
	}

	private void SetDifferentAnimsState()
	{
		// Only flags that are true are pushed, and only once, from Start. Triggers fire a single
		// transition rather than holding a state.
		if (this._animationToPlay.withGun)
		{
			this._animator.SetBool("WithGun", this._animationToPlay.withGun);
		}
		if (this._animationToPlay.climbingRope)
		{
			this._animator.SetBool("ClimbingRope", this._animationToPlay.climbingRope);
		}
		if (this._animationToPlay.dancing)
		{
			this._animator.SetBool("Dancing", this._animationToPlay.dancing);
		}
		if (this._animationToPlay.sitting)
		{
			this._animator.SetTrigger("Sitting");
		}
		if (this._animationToPlay.psycoRun)
		{
			this._animator.SetBool("PsycoRun", this._animationToPlay.psycoRun);
		}
		if (this._animationToPlay.talkingOnPhone)
		{
			this._animator.SetBool("TalkingOnPhone", this._animationToPlay.talkingOnPhone);
		}
		if (this._animationToPlay.girlTalking)
		{
			this._animator.SetBool("GirlTalking", this._animationToPlay.girlTalking);
		}
		if (this._animationToPlay.tellingSecret)
		{
			this._animator.SetTrigger("TellingSecret");
		}
		if (this._animationToPlay.sitOnRoad)
		{
			this._animator.SetTrigger("SittingOnRoad");
		}
		if (this._animationToPlay.yelling)
		{
			this._animator.SetTrigger("YellingTrigger");
		}
		if (this._animationToPlay.hanging)
		{
			this._animator.SetBool("Hanging", this._animationToPlay.hanging);
		}
	}

	public void SetIdleNumber()
	{
		this._animator.SetBool("Idle", false);
	}

	/// <summary>
	/// Pushes the seven movement and pose flags; ScareAndRun calls it after changing them.
	/// </summary>
	public void SetState()
	{
		this._animator.SetBool("Run", this._animationToPlay.run);
		this._animator.SetBool("Walk", this._animationToPlay.walk);
		this._animator.SetBool("Dead", this._animationToPlay.dead);
		this._animator.SetBool("Idle", this._animationToPlay.idle);
		this._animator.SetBool("Crouch", this._animationToPlay.crouch);
		this._animator.SetBool("Shoot", this._animationToPlay.shoot);
		this._animator.SetBool("SlowRun", this._animationToPlay.slowRun);
	}

	private void Start()
	{
		// Characters without a GameManager still run, but CheckAllNearByCharactersAndRun never
		// reaches them.
		if (GameManager._manager != null)
		{
			GameManager._manager._characters.Add(this);
		}
		if (this._characterPrefab != null)
		{
			GameObject character = UnityEngine.Object.Instantiate(this._characterPrefab) as GameObject;
			character.transform.parent = base.transform;
			character.transform.localPosition = Vector3.zero;
			character.transform.localRotation = Quaternion.Euler(Vector3.zero);
		}
		// Must follow the instantiation above, since the Animator is searched for in children,
		// including the new model.
		this._animator = base.transform.GetComponentInChildren<Animator>();
		this._startPoint = base.transform.position;
		// The integer Range excludes its upper bound, so the death variant is 0 to 5.
		this._animationToPlay.deadNumber = UnityEngine.Random.Range(0, 6);
		this._animator.SetInteger("DeadNumber", this._animationToPlay.deadNumber);
		this.SetDifferentAnimsState();
		this.SetState();
		if (this._animationToPlay.idle)
		{
			this.defaultWalk = false;
		}
		if (this._animationToPlay.walk)
		{
			this.startDis = Vector3.Distance(base.transform.position, this._endPoint.position);
		}
		if (this._animationToPlay.hide)
		{
			// Rocks the parent by 30 degrees about z over 3 seconds, back and forth indefinitely,
			// until Dead stops it.
			iTween.RotateAdd(base.transform.parent.gameObject, iTween.Hash("z", -30f, "time", 3, "easetype", iTween.EaseType.easeOutSine, "looptype", iTween.LoopType.pingPong));
		}
		if (this._animationToPlay.psycoRun)
		{
			// Sets the knife flag that ChracterElements reads in its Start to show the knife.
			this._characterWearing._knife = true;
		}
		if (this._animationToPlay.girlTalking || this._animationToPlay.talkingOnPhone || this._animationToPlay.tellingSecret || this._animationToPlay.yelling)
		{
			SoundManager._soundManager.SetConvertation();
		}
	}

	private void Update()
	{
		// Pressing S scares every character running this Update.
		if (Input.GetKeyDown(KeyCode.S))
		{
			this.ScareAndRun();
		}
		if (this._animationToPlay.walk || this.defaultWalk)
		{
			// Example with startDis 30: the character walks toward the end until within 5 units,
			// then heads back toward the start until it is 30 or more from the end. That clears
			// moveBak, so the next frame it walks toward the end again.
			if (Vector3.Distance(base.transform.position, this._endPoint.position) <= 5f || this.moveBak)
			{
				this.moveBak = true;
				if (Vector3.Distance(base.transform.position, this._endPoint.position) >= this.startDis)
				{
					this.moveBak = false;
				}
				else
				{
					Vector3 startPoint = this._startPoint;
					// The target is levelled to the character's height, so LookAt turns it only
					// about the vertical axis before it moves forward.
					startPoint.y = base.transform.position.y;
					base.transform.LookAt(startPoint);
					base.transform.Translate(Vector3.forward * Time.deltaTime * this.walkspeed);
				}
			}
			else
			{
				Vector3 endPoint = this._endPoint.position;
				endPoint.y = base.transform.position.y;
				base.transform.LookAt(endPoint);
				base.transform.Translate(Vector3.forward * Time.deltaTime * this.walkspeed);
			}
		}
		if (this._animationToPlay.climbingRope)
		{
			// Climbing rises 0.8 units per second.
			base.transform.Translate(Vector3.up * Time.deltaTime * 0.8f);
		}
		if (this.deadFromClimbRope)
		{
			base.transform.Translate(Vector3.up * Time.deltaTime * -5f);
		}
	}
}
