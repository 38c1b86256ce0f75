/*
 * Scrolls its object vertically by dragging. Touch movement on mobile, or mouse Y while the left
 * button is held, adds to a target height that is clamped to _min.._max, and each frame the
 * transform eases toward that target. Because Start sets the target to _min, the object first
 * glides to _min.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour
{
	private GameObject _target;

	public float _min = 0.0f;//min origin
	public float _max = 0.0f;
	private Vector3 _targetVal;
	void Start()
	{
		_target = gameObject;

		_targetVal = transform.position;
		_targetVal.y = _min;
	}

	void Update ()	
	{
		if (StaticVariables.forMobile)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
				{
				}
				if (touch.phase == TouchPhase.Moved)
				{
					// deltaPosition is in pixels, so a 30-pixel move in a 0.02 s frame adds 0.6
					// units.
					_targetVal.y = _targetVal.y + touch.deltaPosition.y * Time.deltaTime * 1f;
				}
				if(touch.phase == TouchPhase.Ended)
				{
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
			}
			if (Input.GetMouseButton(0))
			{
				_targetVal.y = _targetVal.y + Input.GetAxis("Mouse Y") * Time.deltaTime * 1f;
			}
			if(Input.GetMouseButtonUp(0))
			{

			}
		}
		// With both limits left at 0, the object stays pinned at y 0.
		_targetVal.y = Mathf.Clamp (_targetVal.y, _min, _max);
		// At 60 fps the factor is about 0.033, closing roughly 3% of the remaining gap per frame.
		transform.position = Vector3.Lerp (transform.position, _targetVal, Time.deltaTime*2f);

	}

	
}
