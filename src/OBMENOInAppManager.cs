/*
 * Connects Google Play billing events to the game's reward logic. Start initializes billing with
 * the key from OBMENOInApps and subscribes the handlers, and OnDestroy removes them. When billing
 * is supported, the inventory for every configured SKU is queried. Each new purchase, and each
 * owned item found in the inventory, is consumed at once. OBMENOInApps.purchaseSucessEvent grants
 * the content only from the consume-success handler. The static storeProducts keeps the SKU list
 * from the latest successful query.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class OBMENOInAppManager : MonoBehaviour
{

    /// <summary>
    /// Stays null until the first successful inventory query and is replaced by each later one.
    /// </summary>
    public static List<GoogleSkuInfo> storeProducts; 


    void Start()
    {
        // With an empty key, init is skipped, but the handlers below are still subscribed.
        if (!string.IsNullOrEmpty(OBMENOInApps.Instance.key))
            GoogleIAB.init(OBMENOInApps.Instance.key);

        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;

        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;

        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		print("InApp initialize the store");

    }

    void OnDestroy()
    {
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void billingSupportedEvent()
    {
		Debug.Log("InApp billingSupportedEvent");
        // The inventory query fills storeProducts and lets owned purchases be consumed, so billing
        // support is where the store flow starts.
        GoogleIAB.queryInventory(OBMENOInApps.Instance.allSkus);
    }

    void billingNotSupportedEvent(string error)
    {
		Debug.Log("InApp billingNotSupportedEvent: " + error);
    }
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
		Debug.Log("InApp purchased Item=" + purchase.productId);
        // The reward is granted only when the consume succeeds, so a purchase that is never
        // consumed grants nothing and can't be bought again.
        GoogleIAB.consumeProduct(purchase.productId);
    }

    void purchaseFailedEvent(string error, int response)
    {
		Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        // Re-querying means a purchase that did go through despite the error shows up as owned and
        // is consumed below.
        GoogleIAB.queryInventory(OBMENOInApps.Instance.allSkus);
    }

    /// <summary>
    /// A failed query is ignored, so storeProducts keeps its earlier value or stays null.
    /// </summary>
    void queryInventoryFailedEvent(string error)
    {

    }
    void  queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        storeProducts = skus;
		Debug.Log(string.Format("queryInventorySucceededEvent.=="));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
        // Owned items are consumed here, and each successful consume grants its reward through
        // consumePurchaseSucceededEvent.
        foreach (GooglePurchase i in purchases) {
			Debug.Log("InApp found owned Item Warning..###" + i.productId);
            GoogleIAB.consumeProduct(i.productId);
        }
        foreach (GoogleSkuInfo ii in skus) {
			Debug.Log("InApp found items and price =" + ii.price);
        }
       
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
		Debug.Log("consumePurchaseSucceededEvent: " + purchase.productId);
        // Hands the consumed purchase to OBMENOInApps, which picks the reward by product id.
        OBMENOInApps.Instance.purchaseSucessEvent(purchase);

    }

    void consumePurchaseFailedEvent(string error)
    {
		Debug.Log("consumePurchaseFailedEvent: " + error);
    }



}
