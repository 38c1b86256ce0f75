/*
 * Draws a loading bar and percentage with OnGUI, then loads the scene named in
 * LoadingScript.levelname. Update eases progress toward 1, and OnGUI turns progress into the bar
 * width and into proStatus. Once proStatus passes 99, Update loads the scene as soon as it has
 * fully streamed.
 */
using UnityEngine;

public class LoadingHandler : MonoBehaviour {
	
	
	float progress;
	
	float endProgress;
	
	public GUIStyle fontStyle;
	
	public Texture[] LoadingBar;
	
	public int xpos = 0;
	
	public int ypos = 0;
	
	public int zpos = 0;
	
	public int apos = 0;
	
	public static int levelnumber;

	
	int proStatus;

	static Vector3 Vec3;

	void Start ()
	{
		proStatus = 0;
		
		endProgress = 1.0f;
		
		fontStyle.fontSize = 30;
		
		fontStyle.normal.textColor = Color.white;
		
		fontStyle.fontStyle = FontStyle.Bold;
	}
	
	void ChangeScene ()
	{
		if(Application.GetStreamProgressForLevel(LoadingScript.levelname)== 1.0f)
		{
			Application.LoadLevel(LoadingScript.levelname);
		}
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		// Moves a fraction 0.8 times deltaTime of the remaining gap each frame, so progress
		// approaches 1 without ever quite reaching it.
		progress = Mathf.Lerp(progress, endProgress, 0.8f*Time.deltaTime);
		
		if(proStatus > 99)
		{
			ChangeScene();
		}
		
	}
	
	/// <summary>
	/// Raises the GU event.
	/// </summary>
	void OnGUI ()
	{
		
		// While this texture is missing, proStatus is never updated, so Update never reaches
		// ChangeScene.
		if(LoadingBar[0] == null)
			return;
		
		setGUIScale();
		
		
		
		GUI.DrawTexture(new Rect(900,757,305,16),LoadingBar[0]);
		
		
		// The group clips the full-width fill texture; at progress 0 its width of 27 still shows
		// part of the fill.
		GUI.BeginGroup(new Rect(900,757,305*progress+27, 16));
		
		GUI.DrawTexture(new Rect(0,0,305,16), LoadingBar[1]);
		
		GUI.EndGroup();
		
		
		// The added 9 lets the count reach 100 at progress 0.91, so the scene change begins before
		// the bar is full.
		proStatus = System.Convert.ToInt16(progress*100+9);
		
		GUI.Label(new Rect(1115,722,100,100), " " + proStatus.ToString("0") + "%", fontStyle);
	}
	
	public static void setGUIScale ()
	{
		// Positions are written for a 1280 by 800 screen; on a 1920 by 1200 screen both factors
		// are 1.5.
		Vec3 = new Vector3(Screen.width/1280f, Screen.height/800f, 1.0f);
		GUI.matrix = Matrix4x4.Scale(Vec3);
		
	}

}
