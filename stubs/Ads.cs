// Stand-in for the ad framework (gameConfigs, GameConfigs2015): it prints the ad it would show
// for a page, none once no-ads was bought, and what more games and share would open.
using UnityEngine;

public class gameConfigs
{
	public static gameConfigs mee = new gameConfigs ();
	/// <summary>The PlayerPrefs key that holds "true" once no-ads was bought.</summary>
	public static string NoAdsDone = "NoAds";
	public const string MENU_page = "menu", INGAME_page = "in-game", LEVELCOMPLETE_page = "level complete", LEVELFAIL_page = "level fail";

	public static implicit operator bool (gameConfigs configs)
	{
		return !ReferenceEquals (configs, null);
	}

	public void runActions (string page)
	{
		if (PlayerPrefs.GetString (NoAdsDone) != "true")
			Debug.Log ("Ad: " + page);
	}
}

public static class GameConfigs2015
{
	public static void moreGames () { Debug.Log ("Open: more games"); }
	public static void shareNew () { Debug.Log ("Open: share"); }
}
