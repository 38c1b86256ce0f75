/// <summary>
/// Process-wide mutable state is shared across scenes: the current page, level and camera numbers,
/// unlock progress, score, the selected gun and settings such as soundOff. Fields default to zero,
/// false or null until assigned, and forMobile is read once when the type is initialized.
/// </summary>
public static class StaticVariables
{
	/// <summary>
	/// The game starts on the Title page.
	/// </summary>
	public static eGamePage mGamePage = eGamePage.Title;
	public static int _levelNumber;
	public static int _camNumber;
	public static bool forMobile = UnityEngine.Application.isMobilePlatform;
	public static bool killWithOneBullet;
	public static int _selectedGunNumber;
	public static string _unlockedGuns;
	public static int _unlockedLevels3;
	public static int _scoreVal;
	public static int _unlockedLevels1;
	public static int _unlockedLevels2;
	public static bool soundOff;
	public static bool dayMode;
	public static bool tilting;
	public static bool helpPopupShown;
	public static string ThemeName;
	public static string levelFailDetails;
	public static string _dis;
	public static string _wind;
}
