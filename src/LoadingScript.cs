/*
 * Keeps the loading screen up for at least three seconds, animating dots, then loads the scene
 * named in the static levelname once it has fully streamed. When no name was set, it loads "Menu".
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {

	public static string levelname;
	public GUIText _loadingText;
	private bool loadGame;
	
	void Start () 
	{
		// Without resetting time here, a scene left at timeScale 0 would never fire the Invoke or
		// the dot animation.
		Time.timeScale = 1.0f;
		
		Invoke("After" , 3.0f);
		
		StartCoroutine("SetText" , "...");
	}
	
	
	private void After ()
	{
		loadGame = true;
	}
	// Update is called once per frame
	void Update () 
	{
		if(levelname == null)
		{
			levelname = "Menu";
		}
	
		if(loadGame == true)
		{
			if(Application.GetStreamProgressForLevel(levelname) == 1.0f)
			{
				Application.LoadLevel(levelname);
			}
		}
	}
	
	IEnumerator SetText (string _text)
	{
		
		string temp = string.Empty;
		
		for(int i = 0 ;  i < _text.Length ; i++)
		{
			temp = temp.Insert(i, _text[i].ToString());
			
			_loadingText.text = temp;
			
			yield return new WaitForSeconds(0.2f);
		}
		
		// Starting again after three dots keeps the dots cycling until the next scene loads.
		StartCoroutine("SetText" , "...");
	}
}
