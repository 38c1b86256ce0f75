using UnityEngine;

/// <summary>
/// Level manager.
/// </summary>
public class LevelManager : MonoBehaviour {


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
