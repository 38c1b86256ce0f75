/*
 * Holds the store configuration and grants purchased content. allSkus and key are set on the scene
 * object. Instance finds that object on demand, and the billing manager reads both fields from it.
 * purchaseSucessEvent matches a consumed purchase's product id against allSkus by position. It
 * updates StaticVariables and saves to PlayerPrefs so unlocks survive restarts.
 */
using UnityEngine;

public class OBMENOInApps : MonoBehaviour
{
    /// <summary>
    /// Order matters: index 0 removes ads, 1 unlocks guns, 2 unlocks levels and 3 unlocks both; a
    /// match at indexes 4 to 8 grants nothing.
    /// </summary>
    public string[] allSkus;
    /// <summary>
    /// Passed to GoogleIAB.init; when empty, billing is never initialized.
    /// </summary>
    public string key;

    private static OBMENOInApps _instance;
    /// <summary>
    /// Searches the scene while the cached value is null, so it returns null, and searches again on
    /// later calls, if no OBMENOInApps object exists.
    /// </summary>
    public static OBMENOInApps Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(OBMENOInApps)) as OBMENOInApps;
            }
            return _instance;
        }
    }


    public void purchaseSucessEvent(GooglePurchase purchase)
    {
        Debug.Log("Purchased successfully");
        if (purchase.productId == allSkus[0])
        {
            // NO ADS
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
        }
        else if (purchase.productId == allSkus[1])
        {
            // ALL UNLOCK GUNS
            StaticVariables._unlockedGuns = "1_1_1_1_1_1_1_1_1_1";
            // Saved under the same key as the static field so the unlock persists.
            PlayerPrefs.SetString("UnlockedGuns", StaticVariables._unlockedGuns);            
        }
        else if (purchase.productId == allSkus[2])
        {
            // ALL UNLOCK LEVELS
            StaticVariables._unlockedLevels1 = 15;
            // All three level sets are raised to 15, each saved under its own key.
            PlayerPrefs.SetInt("UnlockedLevels1", StaticVariables._unlockedLevels1);
            StaticVariables._unlockedLevels2 = 15;
            PlayerPrefs.SetInt("UnlockedLevels2", StaticVariables._unlockedLevels2);
            StaticVariables._unlockedLevels3 = 15;
            PlayerPrefs.SetInt("UnlockedLevels3", StaticVariables._unlockedLevels3);            
        }
        else if (purchase.productId == allSkus[3])
        {
            // ALL UNLOCK
            StaticVariables._unlockedGuns = "1_1_1_1_1_1_1_1_1_1";
            // Grants both the gun unlock and the level unlock of the two branches above.
            PlayerPrefs.SetString("UnlockedGuns", StaticVariables._unlockedGuns);            
            StaticVariables._unlockedLevels1 = 15;
            PlayerPrefs.SetInt("UnlockedLevels1", StaticVariables._unlockedLevels1);
            StaticVariables._unlockedLevels2 = 15;
            PlayerPrefs.SetInt("UnlockedLevels2", StaticVariables._unlockedLevels2);
            StaticVariables._unlockedLevels3 = 15;
            PlayerPrefs.SetInt("UnlockedLevels3", StaticVariables._unlockedLevels3);
        }
        else if (purchase.productId == allSkus[4])
        {
           
        }
        else if (purchase.productId == allSkus[5])
        {
            
        }
        else if (purchase.productId == allSkus[6])
        {
            
        }
        else if (purchase.productId == allSkus[7])
        {
           
        }
        else if (purchase.productId == allSkus[8])
        {
           
        }
    }




}
