/*
 * Keeps a loading scene shown for at least three seconds, then loads the scene named in the static
 * levelname once it has fully streamed, falling back to "Menu" when no name was set. Before
 * loading, it copies the name into LoadingScript.levelname.
 */
using UnityEngine;
using System.Collections;

public class LoadingGame : MonoBehaviour
{
	public static string levelname;
	public GUIText _loadingText;
	private bool loadGame;
	
	void Start () 
	{
		// Invoke and WaitForSeconds run on scaled time, so a previous scene that left time at 0
		// would stall this screen.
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
				LoadingScript.levelname = levelname;
				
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
		
		// Restarting itself makes the text cycle ".", "..", "..." until the scene changes.
		StartCoroutine("SetText" , "...");
	}
}
