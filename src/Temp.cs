using UnityEngine;

public class Temp : MonoBehaviour
{

	public Transform _target;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Logs the distance along this object's forward axis to the target: positive when the
		// target is behind it.
		Vector3 payerToTargetDist = transform.position - _target.position;
		float _distance = Vector3.Dot (payerToTargetDist, transform.forward);
		Debug.Log (_distance);
	}
}
