using UnityEngine;

/// <summary>
/// A page of buttons that waits off the screen: CallAllAnims slides the whole page onto the screen
/// and ReverseAll slides it off again, each within the 0.8 seconds the menus wait.
/// </summary>
public class ButtonAnims : MonoBehaviour {

	public Vector3 _offScreen = new Vector3 (0f, 2f, 0f);

	public float _time = 0.5f;

	void Awake ()
	{
		transform.position = _offScreen;
	}

	/// <summary>
	/// Slides the page onto the screen.
	/// </summary>
	public void CallAllAnims ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", Vector3.zero, "time", _time));
	}

	/// <summary>
	/// Slides the page off the screen.
	/// </summary>
	public void ReverseAll ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", _offScreen, "time", _time));
	}
}
