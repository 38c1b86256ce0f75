// Stand-in for the Google billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo, Prime31.Utils). It answers unpaid: a purchase fails and the inventory holds no
// purchases. Only a test's own call (SucceedNextPurchase) makes the next purchase go through.
// Like the plug-in, init finishes its set-up on a later frame; an inventory query before then fails.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void Clear ()
	{
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		consumePurchaseSucceededEvent = null;
		consumePurchaseFailedEvent = null;
	}

	internal static void BillingSupported () { billingSupportedEvent?.Invoke (); }
	internal static void PurchaseSucceeded (GooglePurchase p) { purchaseSucceededEvent?.Invoke (p); }
	internal static void PurchaseFailed (string error, int response) { purchaseFailedEvent?.Invoke (error, response); }
	internal static void InventorySucceeded (List<GooglePurchase> p, List<GoogleSkuInfo> s) { queryInventorySucceededEvent?.Invoke (p, s); }
	internal static void InventoryFailed (string error) { queryInventoryFailedEvent?.Invoke (error); }
	internal static void ConsumeSucceeded (GooglePurchase p) { consumePurchaseSucceededEvent?.Invoke (p); }
	internal static void ConsumeFailed (string error) { consumePurchaseFailedEvent?.Invoke (error); }
}

public static class GoogleIAB
{
	private static readonly List<string> _owned = new List<string> ();
	private static bool _paid, _setUp;

	/// <summary>For a test's own call only: the next purchase succeeds, as if paid.</summary>
	internal static void SucceedNextPurchase ()
	{
		_paid = true;
	}

	internal static void Reset ()
	{
		_owned.Clear ();
		_paid = _setUp = false;
		GoogleIABManager.Clear ();
	}

	public static void init (string publicKey)
	{
		Debug.Log ("Billing: init");
		Engine.nextFrame.Add (() =>
		{
			_setUp = true;
			GoogleIABManager.BillingSupported ();
		});
	}

	public static void queryInventory (string[] skus)
	{
		if (!_setUp)
		{
			Debug.Log ("Billing: query before set-up");
			GoogleIABManager.InventoryFailed ("billing is not set up");
			return;
		}
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo> ();
		foreach (string sku in skus)
			infos.Add (new GoogleSkuInfo { productId = sku, price = "$0.99" });
		List<GooglePurchase> purchases = _owned.ConvertAll (id => new GooglePurchase { productId = id });
		GoogleIABManager.InventorySucceeded (purchases, infos);
	}

	public static void purchaseProduct (string sku)
	{
		Debug.Log ("Billing: purchase " + sku);
		if (!_paid)
		{
			GoogleIABManager.PurchaseFailed ("unpaid", 1);
			return;
		}
		_paid = false;
		_owned.Add (sku);
		GoogleIABManager.PurchaseSucceeded (new GooglePurchase { productId = sku });
	}

	public static void consumeProduct (string sku)
	{
		if (_owned.Remove (sku))
			GoogleIABManager.ConsumeSucceeded (new GooglePurchase { productId = sku });
		else
			GoogleIABManager.ConsumeFailed ("not owned: " + sku);
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject (object obj)
		{
			IEnumerable items = obj as IEnumerable;
			if (items == null)
			{
				Debug.Log (obj);
				return;
			}
			List<string> names = new List<string> ();
			foreach (object item in items)
			{
				GooglePurchase p = item as GooglePurchase;
				GoogleSkuInfo s = item as GoogleSkuInfo;
				names.Add (p != null ? p.productId : s != null ? s.productId + " " + s.price : "" + item);
			}
			Debug.Log ("[" + string.Join (", ", names) + "]");
		}
	}
}
