/*
 * Hides purchase buttons according to saved PlayerPrefs values when the component starts, then on
 * each left mouse press tests the press position against every button's screen rectangle. A hit on
 * a button that is still active starts a Google Play in-app purchase for the SKU at a fixed index
 * in OBMENOInApps.Instance.allSkus. Button visibility is computed only once, in Start, so it
 * reflects the prefs as they were at that moment.
 */
using UnityEngine;

public class Store_Integer : MonoBehaviour {
	

	
	public GUITexture Btn_Buy_NoAds;
	public GUITexture Btn_Buy_UnLckAllLevels;
	public GUITexture Btn_Buy_UnLckLvlnTrucks;

	
		

	// Use this for initialization
	void Start () {
		checkLocks();
	}
	
	

	
	
	
	// Update is called once per frame
	void Update () {
				if(Input.GetMouseButtonDown(0) == true)
				{
					MovementControl(Input.mousePosition);
				}

		
	}
	
	void MovementControl(Vector2 position)
	{
		// Both the hit test and the active check must pass. The three checks are independent ifs,
		// so a press inside overlapping rectangles starts every matching purchase.
		if(Btn_Buy_NoAds.GetScreenRect().Contains(position) && Btn_Buy_NoAds.gameObject.activeInHierarchy == true)
		{
			GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus [0]);
			print("Btn_Buy_NoAdds Is Released");
		}
		
		if(Btn_Buy_UnLckAllLevels.GetScreenRect().Contains(position) && Btn_Buy_UnLckAllLevels.gameObject.activeInHierarchy == true)
		{					
			print("Btn_Buy_UnLckAllLevels Is Released");
				GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus [1]);
		}
		
		
		if(Btn_Buy_UnLckLvlnTrucks.GetScreenRect().Contains(position) && Btn_Buy_UnLckLvlnTrucks.gameObject.activeInHierarchy == true)
		{	
			print("Btn_Buy_UnLckLvlnTrucks Is Released");
			// Index 3 is used here; index 2 is bought from the main menu's unlock dialog instead.
			GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus [3]);
		}		
	}
	
	
	
	
		
	void checkLocks()
	{

		
	if(PlayerPrefs.GetString("NoAds")  == "true")
		{
			Btn_Buy_NoAds.gameObject.SetActive(false);
		}	


	if((PlayerPrefs.GetString("UnlockedGuns")  == "1_1_1_1_1_1_1_1_1_1"))
			{
				Btn_Buy_UnLckAllLevels.gameObject.SetActive(false);
			}	


	// Hides the unlock-all button again and also hides the trucks button, but only when the gun
	// string and all three level counts equal the values UnlockSetter.UnlockAll writes.
	if((PlayerPrefs.GetString("UnlockedGuns")  == "1_1_1_1_1_1_1_1_1_1") && 
	   (PlayerPrefs.GetInt("UnlockedLevels1")  == 15) && 
	   (PlayerPrefs.GetInt("UnlockedLevels2")  == 15) && 
	   (PlayerPrefs.GetInt("UnlockedLevels3")  == 15))
			{
				Btn_Buy_UnLckAllLevels.gameObject.SetActive(false);
				Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive(false);
			}	
		
	}
	
			
}
