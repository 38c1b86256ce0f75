/*
 * Routes clicks on scene buttons by the clicked object's name. Names of one or two characters are
 * level numbers, sent to whichever level screen exists. Any other name is looked up under the
 * current StaticVariables.mGamePage, so the same name, such as SOUND or STORE, can do different
 * things on different pages. Handlers reach the menu, game and gun screens through their static
 * instances and persist choices in PlayerPrefs.
 */
using UnityEngine;

public class ClickEventManager : MonoBehaviour
{
	/// <summary>
	/// A click on this button hands its name and object to the routing.
	/// </summary>
	private void OnMouseUpAsButton()
	{
		CheckGUIClick(name, gameObject);
	}

	/// <summary>
	/// Only the Setting name has an effect, and it just logs; other names are ignored.
	/// </summary>
	public static void CheckGUIClick(string clickedGUI)
	{
		if (clickedGUI == null)
		{
			return;
		}
		if (clickedGUI == "Setting")
		{
			Debug.Log("setting clicked");
			return;
		}
	}

	public static void CheckGUIClick(string clickedGUI, GameObject _obj)
	{
		if (clickedGUI == null)
		{
			return;
		}
		Debug.Log(clickedGUI);
		// Names this short must be digits, since int.Parse throws on anything else. Numbers above
		// 25 are ignored.
		if (clickedGUI.Length <= 2)
		{
			int levelNumber = int.Parse(clickedGUI);
			if (levelNumber <= 25)
			{
				// The main menu takes priority when both screens exist; Unity objects test false
				// once destroyed.
				if (MainMenu._menu)
				{
					MainMenu._menu.LevelClicked(levelNumber);
				}
				else if (GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp)
				{
					GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.LevelClicked(levelNumber);
				}
			}
			return;
		}
		// Names not listed for the current page fall through with no effect.
		switch (StaticVariables.mGamePage)
		{
			case eGamePage.Title:
			{
				switch (clickedGUI)
				{
					case "PLAY":
					{
						MainMenu._menu.OnPlayClick();
						break;
					}
					case "SETTINGS":
					{
						MainMenu._menu.OnSettingsClick(false);
						break;
					}
					case "STORE":
					{
						MainMenu._menu.OnStoreClick();
						break;
					}
					case "MOREGAMES":
					{
						Debug.Log("More Games");
						GameConfigs2015.moreGames();
						break;
					}
					case "TILT":
					{
						MainMenu._menu.ChangeTiltTexture();
						break;
					}
					case "RemoveAds":
					{
						// Each purchase button passes a fixed index into allSkus: 0 here, 2 for
						// unlockAllMissions and 1 for UnlockAllGuns.
						GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
						break;
					}
					case "Rateus":
					{
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stickmansniper&hl=en");
						break;
					}
				}
				break;
			}
			case eGamePage.Settings:
			{
				switch (clickedGUI)
				{
					case "MOREGAMES":
					{
						Debug.Log("More Games");
						break;
					}
					case "SETTINGS_HOME":
					{
						MainMenu._menu.OnSettingsHomeClick();
						MainMenu._menu.OnPromoSucess();
						break;
					}
					case "SOUND":
					{
						// The flag flips first, then the object tagged ClickEventPrefab is asked
						// to redraw its texture from it.
						StaticVariables.soundOff = !StaticVariables.soundOff;
						GameObject.FindGameObjectWithTag("ClickEventPrefab").SendMessage("ChangeTexture");
						break;
					}
					case "PROMO CODE":
					{
						break;
					}
				}
				break;
			}
			case eGamePage.Store:
			{
				switch (clickedGUI)
				{
					case "MOREGAMES":
					{
						Debug.Log("More Games");
						GameConfigs2015.moreGames();
						break;
					}
					case "STOREHOME":
					{
						MainMenu._menu.StoreHome();
						break;
					}
				}
				break;
			}
			case eGamePage.ThemeSelection:
			{
				switch (clickedGUI)
				{
					case "THEME_BACK":
					{
						MainMenu._menu.OnThemeBack();
						break;
					}
					case "T 1":
					{
						MainMenu._menu.OnThemeSelection(1);
						break;
					}
					case "T 2":
					{
						MainMenu._menu.OnThemeSelection(2);
						break;
					}
					case "T 3":
					{
						MainMenu._menu.OnThemeSelection(3);
						break;
					}
					case "MOREGAMES":
					{
						Debug.Log("More Games");
						GameConfigs2015.moreGames();
						break;
					}
					case "THEME_NEXT":
					{
						MainMenu._menu.ThemeNext();
						break;
					}
					case "THEME_PRE":
					{
						MainMenu._menu.ThemePre();
						break;
					}
				}
				break;
			}
			case eGamePage.LevelSelection:
			{
				switch (clickedGUI)
				{
					case "MISSIONS_BACK":
					{
						MainMenu._menu.OnMissionBack();
						break;
					}
					case "GUN SHOP":
					{
						// The visit counter rises before the shop opens, on both the menu and the
						// in-game level screens.
						GunsandLevelsUnlocker.gunVisitCount++;
						MainMenu._menu.OnGunShopClick();
						break;
					}
					case "unlockAllMissions":
					{
						GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
						break;
					}
				}
				break;
			}
			case eGamePage.GunSelection:
			{
				switch (clickedGUI)
				{
					case "GUNSHOPSETTINGS":
					{
						MainMenu._menu.OnSettingsClick(true);
						break;
					}
					case "STORE":
					{
						MainMenu._menu.OnStoreClick();
						break;
					}
					case "GUNS_BACK":
					{
						MainMenu._menu.OnGunSelectionBack();
						break;
					}
					case "BUY1":
					{
						// BUY numbers start at 1 while EQUIP numbers start at 0, so gun 0 can be
						// equipped but is never bought here.
						MainMenu._menu._gunandLevels.PurchaseGun(1);
						break;
					}
					case "BUY2":
					{
						MainMenu._menu._gunandLevels.PurchaseGun(2);
						break;
					}
					case "BUY3":
					{
						MainMenu._menu._gunandLevels.PurchaseGun(3);
						break;
					}
					case "BUY4":
					{
						MainMenu._menu._gunandLevels.PurchaseGun(4);
						break;
					}
					case "EQUIP0":
					{
						// The static value serves the current session, and the SelectedGunNumber
						// key keeps it across launches. Equipping also closes the gun screen.
						StaticVariables._selectedGunNumber = 0;
						PlayerPrefs.SetInt("SelectedGunNumber", 0);
						MainMenu._menu.OnGunSelectionBack();
						break;
					}
					case "EQUIP1":
					{
						StaticVariables._selectedGunNumber = 1;
						PlayerPrefs.SetInt("SelectedGunNumber", 1);
						MainMenu._menu.OnGunSelectionBack();
						break;
					}
					case "EQUIP2":
					{
						StaticVariables._selectedGunNumber = 2;
						PlayerPrefs.SetInt("SelectedGunNumber", 2);
						MainMenu._menu.OnGunSelectionBack();
						break;
					}
					case "EQUIP3":
					{
						StaticVariables._selectedGunNumber = 3;
						PlayerPrefs.SetInt("SelectedGunNumber", 3);
						MainMenu._menu.OnGunSelectionBack();
						break;
					}
					case "EQUIP4":
					{
						StaticVariables._selectedGunNumber = 4;
						PlayerPrefs.SetInt("SelectedGunNumber", 4);
						MainMenu._menu.OnGunSelectionBack();
						break;
					}
					case "UnlockAllGuns":
					{
						GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
						break;
					}
				}
				break;
			}
			case eGamePage.GamePlay:
			{
				switch (clickedGUI)
				{
					case "HOME":
					{
						// Scene changes go through the Loading scene, which reads its target from
						// LoadingScript.levelname, so that must be set first.
						LoadingScript.levelname = "Menu";
						Application.LoadLevel("Loading");
						break;
					}
					case "MOREGAMES":
					{
						Debug.Log("More Games");
						GameConfigs2015.moreGames();
						break;
					}
					case "BULLET":
					{
						// SendMessage reaches every component on the main camera with that method
						// name; ZoomCamera is the CameraController toggle.
						Camera.main.SendMessage("ShootBullet");
						break;
					}
					case "ZOOM":
					{
						Camera.main.SendMessage("ZoomCamera");
						break;
					}
					case "PAUSE":
					{
						GameManager._manager.OnPuasePressed();
						break;
					}
					case "SOUND":
					{
						StaticVariables.soundOff = !StaticVariables.soundOff;
						GameObject.FindGameObjectWithTag("ClickEventPrefab").SendMessage("ChangeTexture");
						break;
					}
					case "START":
					{
						// Restoring the time scale to 1 lets CameraController's Update run again,
						// since it returns while the scale is 0.
						GameManager._manager._missionInfo.SetActive(false);
						GameManager._manager.TotalPlayAreaOn();
						Time.timeScale = 1f;
						break;
					}
					case "N MISSION":
					{
						GameManager._manager.NextLevel();
						break;
					}
					case "RETRY":
					{
						// Retry reloads the current scene through the same Loading path.
						LoadingScript.levelname = Application.loadedLevelName;
						Application.LoadLevel("Loading");
						break;
					}
					case "HELPOK":
					{
						GameManager._manager.PopUpOFF();
						break;
					}
					case "SHARE":
					{
						GameConfigs2015.shareNew();
						break;
					}
					case "OkBtn":
					{
						// Both rate buttons close the rating panel and show the level complete
						// screen. Only OK opens the store page and records RateMeShow as 1.
						GameManager._manager._rateMe.ReverseAll();
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stickmansniper&hl=en");
						PlayerPrefs.SetInt("RateMeShow", 1);
						GameManager._manager.LevelCompleteUIIn();
						break;
					}
					case "CloseBtn":
					{
						GameManager._manager._rateMe.ReverseAll();
						GameManager._manager.LevelCompleteUIIn();
						break;
					}
				}
				break;
			}
			case eGamePage.Game_GunSelect:
			{
				switch (clickedGUI)
				{
					case "BUY1":
					{
						// This page uses the gun screen opened after a level instead of the main
						// menu.
						GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp._gunandLevels.PurchaseGun(1);
						break;
					}
					case "BUY2":
					{
						GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp._gunandLevels.PurchaseGun(2);
						break;
					}
					case "BUY3":
					{
						GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp._gunandLevels.PurchaseGun(3);
						break;
					}
					case "BUY4":
					{
						GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp._gunandLevels.PurchaseGun(4);
						break;
					}
					case "EQUIP0":
					{
						StaticVariables._selectedGunNumber = 0;
						PlayerPrefs.SetInt("SelectedGunNumber", 0);
						GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunSelectionBack();
						break;
					}
					case "EQUIP1":
					{
						StaticVariables._selectedGunNumber = 1;
						PlayerPrefs.SetInt("SelectedGunNumber", 1);
						GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunSelectionBack();
						break;
					}
					case "EQUIP2":
					{
						StaticVariables._selectedGunNumber = 2;
						PlayerPrefs.SetInt("SelectedGunNumber", 2);
						GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunSelectionBack();
						break;
					}
					case "EQUIP3":
					{
						StaticVariables._selectedGunNumber = 3;
						PlayerPrefs.SetInt("SelectedGunNumber", 3);
						GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunSelectionBack();
						break;
					}
					case "EQUIP4":
					{
						StaticVariables._selectedGunNumber = 4;
						PlayerPrefs.SetInt("SelectedGunNumber", 4);
						GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunSelectionBack();
						break;
					}
				}
				break;
			}
			case eGamePage.Game_LevelSelect:
			{
				// Only GUN SHOP acts here. Break and return end the method the same way, since
				// nothing follows the switch.
				if (clickedGUI == "GUN SHOP")
				{
					GunsandLevelsUnlocker.gunVisitCount++;
					GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunShopClick();
					break;
				}
				else
				{
					return;
				}
			}
		}
	}
}
