/*
 * Turns a camera to aim from mouse motion, one-finger drags or device tilt, and eases its field of
 * view toward a shared static target that ZoomCamera toggles. Update first eases the field of
 * view. Then, only while GameManager reports play, it turns input into clamped rotationX (yaw) and
 * rotationY (pitch) degrees. Outside mobile tilt mode those angles are approached gradually
 * through FinalRotWithLerp and a tiny sway is added; in tilt mode they are applied directly.
 * Sensitivity and drag scale shrink in proportion to the target field of view, so zooming in slows
 * aiming.
 */
using UnityEngine;

public class CameraController:MonoBehaviour
{
	public float _minXAngle;

	public float _maxXAngle;

	public float _minYAngle;

	public float _maxYAngle;

	public float sensitivityX;

	public float sensitivityY;

	private Camera _targetCamera;

	/// <summary>
	/// Static, so every instance and any other code share one zoom target. Start resets it to 40,
	/// and ZoomCamera switches it.
	/// </summary>
	public static float _targetFieldOfView;

	public static float speed;

	public float rotationY;

	public float rotationX;

	private Vector3 firstPoint;

	private Vector3 secondPoint;

	/// <summary>
	/// Eased aim: x trails rotationX and y trails rotationY a little each frame.
	/// </summary>
	private Vector3 FinalRotWithLerp;

	private float extraXVal;

	private float extraYVal;

	private float xTemp;

	private float yTemp;

	private float downTime;

	private float fingerId;

	private float scopeVal;

	private float tempRotationY;

	private float tempRotationX;

	private bool zoomMode;

	public int _targetZoomVal;

	private void Start()
	{
		Vector3 angles;
		angles.x = - this.rotationY + this.extraXVal;
		angles.y = this.rotationX + this.extraYVal;
		angles.z = 0f;
		base.transform.localEulerAngles = angles;
		// The desktop accumulators and the eased aim start from the set starting angles.
		this.tempRotationX = this.FinalRotWithLerp.x = this.rotationX;
		this.tempRotationY = this.FinalRotWithLerp.y = this.rotationY;
		CameraController._targetFieldOfView = 40f;
		CameraController.speed = 20f;
		this._targetCamera = base.camera;
	}

	private void SetFieldOfView()
	{
		// Moves at speed degrees per second, so with speed 20 a change from 40 to a zoom value of
		// 20 takes about a second. Within 1 degree of the target it snaps exactly, so the
		// inequality above stops further steps.
		if (CameraController._targetFieldOfView != this._targetCamera.fieldOfView)
		{
			if (this._targetCamera.fieldOfView > CameraController._targetFieldOfView + 1f)
			{
				this._targetCamera.fieldOfView = this._targetCamera.fieldOfView - Time.deltaTime * CameraController.speed;
				return;
			}
			if (this._targetCamera.fieldOfView < CameraController._targetFieldOfView - 1f)
			{
				this._targetCamera.fieldOfView = this._targetCamera.fieldOfView + Time.deltaTime * CameraController.speed;
				return;
			}
			this._targetCamera.fieldOfView = CameraController._targetFieldOfView;
		}
	}

	/// <summary>
	/// Rebases the drag anchor on the current touch and aim, so the next drag is measured from
	/// here. It leaves fingerId unchanged, so Moved events apply only if they match the finger
	/// stored at Began.
	/// </summary>
	public void SetTouchPosition()
	{
		if (Input.touchCount == 1)
		{
			this.firstPoint = Input.GetTouch(0).position;
			this.xTemp = this.rotationX;
			this.yTemp = this.rotationY;
			this.downTime = Time.time;
		}
	}

	private void Update()
	{
		// A zero time scale stops everything, including field-of-view easing. Outside play the
		// easing still runs, but input is ignored.
		if (Time.timeScale == 0f)
		{
			return;
		}
		this.SetFieldOfView();
		if (GameManager._manager._status != GameManager.GameStatus.playing)
		{
			return;
		}
		if (Input.GetKeyDown(KeyCode.Z))
		{
			this.ZoomCamera();
		}
		if (!GameManager._manager.forMobile)
		{
			// These raw sums keep growing past the limits. After pushing into a limit, the mouse
			// must travel back the same amount before the clamped angle moves again.
			this.tempRotationX = this.tempRotationX + Input.GetAxis("Mouse X") * this.sensitivityX;
			this.tempRotationY = this.tempRotationY + Input.GetAxis("Mouse Y") * this.sensitivityY;
			this.rotationX = Mathf.Clamp(this.tempRotationX, this._minXAngle, this._maxXAngle);
			this.rotationY = Mathf.Clamp(this.tempRotationY, this._minYAngle, this._maxYAngle);
			// This gives 5 at a 40 degree field of view and 2.5 at 20; the new value takes effect
			// on the next frame.
			this.sensitivityX = 5f * CameraController._targetFieldOfView / 40f;
			this.sensitivityY = 5f * CameraController._targetFieldOfView / 40f;
		}
		else if (!GameManager._manager.acclometer)
		{
			if (Input.touchCount != 0)
			{
				// Began stores the finger and snapshots the aim, so Moved computes an absolute
				// angle from the drag start rather than adding per-frame deltas.
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					this.fingerId = Input.GetTouch(0).fingerId;
					this.firstPoint = Input.GetTouch(0).position;
					this.xTemp = this.rotationX;
					this.yTemp = this.rotationY;
				}
				if (Input.GetTouch(0).phase == TouchPhase.Moved && this.fingerId == Input.GetTouch(0).fingerId)
				{
					this.secondPoint = Input.GetTouch(0).position;
					// At a 40 degree field of view, a full-width drag turns 180 degrees and a
					// full-height drag 90 degrees; at 20 degrees both halve.
					float x = this.xTemp + (this.secondPoint.x - this.firstPoint.x) * 180f / Screen.width * (CameraController._targetFieldOfView / 40f);
					float y = this.yTemp + (this.secondPoint.y - this.firstPoint.y) * 90f / Screen.height * (CameraController._targetFieldOfView / 40f);
					// Both limits shift by the field of view over 20, which is 2 degrees at 40.
					this.rotationX = Mathf.Clamp(x, this._minXAngle + CameraController._targetFieldOfView / 20f, this._maxXAngle + CameraController._targetFieldOfView / 20f);
					this.rotationY = Mathf.Clamp(y, this._minYAngle + CameraController._targetFieldOfView / 20f, this._maxYAngle + CameraController._targetFieldOfView / 20f);
				}
			}
		}
		else
		{
			this.sensitivityX = 5f * CameraController._targetFieldOfView / 40f;
			this.sensitivityY = 5f * CameraController._targetFieldOfView / 40f;
			// Tilt mode adds to the angle every frame, so a device held steady at a tilt keeps
			// turning. At sensitivity 5, an x acceleration of 0.2 adds 0.2 degrees per frame.
			this.rotationX = this.rotationX + Input.acceleration.x * this.sensitivityX / 5f;
			this.rotationY = this.rotationY + (Input.acceleration.y + 0.35f) * this.sensitivityY / 5f;
			this.rotationX = Mathf.Clamp(this.rotationX, this._minXAngle + CameraController._targetFieldOfView / 20f, this._maxXAngle + CameraController._targetFieldOfView / 20f);
			this.rotationY = Mathf.Clamp(this.rotationY, this._minYAngle + CameraController._targetFieldOfView / 20f, this._maxYAngle + CameraController._targetFieldOfView / 20f);
		}
		// Sway of at most 0.01 degree on each axis, a quarter cycle apart.
		this.extraXVal = Mathf.Sin(Time.time) / 100f;
		this.extraYVal = Mathf.Cos(Time.time) / 100f;
		// Closes a fraction of the gap equal to twice the frame time, about 3% per frame at 60
		// frames per second.
		this.FinalRotWithLerp.x = Mathf.Lerp(this.FinalRotWithLerp.x, this.rotationX, Time.deltaTime * 2f);
		this.FinalRotWithLerp.y = Mathf.Lerp(this.FinalRotWithLerp.y, this.rotationY, Time.deltaTime * 2f);
		this.FinalRotWithLerp.z = 0f;
		// Only mobile tilt mode skips easing and sway. Pitch is the negated rotationY, so upward
		// input tilts the camera up.
		if (!GameManager._manager.acclometer || !GameManager._manager.forMobile)
		{
			Vector3 angles = new Vector3();
			angles.x = -this.FinalRotWithLerp.y + this.extraXVal;
			angles.y = this.FinalRotWithLerp.x + this.extraYVal;
			angles.z = 0f;
			base.transform.localEulerAngles = angles;
			return;
		}
		base.transform.localEulerAngles = new Vector3(-this.rotationY, this.rotationX, 0f);
	}

	/// <summary>
	/// Reached by the Z key here and by the ZOOM button via SendMessage. It toggles the target
	/// between _targetZoomVal and 40 and leaves the actual change to SetFieldOfView.
	/// </summary>
	private void ZoomCamera()
	{
		if (!this.zoomMode)
		{
			this.zoomMode = true;
			CameraController._targetFieldOfView = this._targetZoomVal;
			return;
		}
		this.zoomMode = false;
		CameraController._targetFieldOfView = 40f;
	}
}
