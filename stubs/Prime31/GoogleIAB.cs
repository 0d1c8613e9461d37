// Stand-in for the Prime31 Google Play in-app billing plugin (not the real library). It answers unpaid: the inventory
// holds nothing and has no prices, and no purchase succeeds, unless a test's own call sets the *ForTest members.
// Answers arrive as the plugin's events at the next Host.Tick (after the frame's Updates), never inside the call.
// All is reset on Host.Resetting.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	// Test only (not in the plugin): products the user owns, and product prices ("$0.99") by product ID.
	public static readonly List<string> ownedForTest = new List<string>();
	public static readonly Dictionary<string, string> pricesForTest = new Dictionary<string, string>();
	// Test only (not in the plugin): the next purchaseProduct of a product not owned succeeds (the user paid).
	public static bool approveNextPurchaseForTest;

	static GoogleIAB()
	{
		Host.Resetting += () => { ownedForTest.Clear(); pricesForTest.Clear(); approveNextPurchaseForTest = false; };
	}

	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB.init");
	}

	// Reports every owned product, and the price of each asked-for product that has one.
	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = ownedForTest.ConvertAll(id => new GooglePurchase { productId = id });
		List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
			if (pricesForTest.ContainsKey(sku))
				skuInfos.Add(new GoogleSkuInfo { productId = sku, price = pricesForTest[sku] });
		GoogleIABManager.QueryInventorySucceeded(purchases, skuInfos);
	}

	// Succeeds only when approved, and not for a product still owned (a consumable must be consumed first).
	public static void purchaseProduct(string sku)
	{
		bool paid = approveNextPurchaseForTest && !ownedForTest.Contains(sku);
		approveNextPurchaseForTest = false;
		Debug.Log("GoogleIAB.purchaseProduct " + sku + (paid ? ": purchased" : ": not purchased"));
		if (!paid)
			return;
		ownedForTest.Add(sku);
		GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku });
	}

	public static void consumeProduct(string sku)
	{
		Debug.Log("GoogleIAB.consumeProduct " + sku);
		ownedForTest.Remove(sku);
	}
}

public static class GoogleIABManager
{
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;

	static readonly List<Action> due = new List<Action>();

	static GoogleIABManager()
	{
		Host.Tick += () => { Action[] now = due.ToArray(); due.Clear(); foreach (Action a in now) a(); };
		Host.Resetting += () => { due.Clear(); queryInventorySucceededEvent = null; purchaseSucceededEvent = null; };
	}

	// Used by GoogleIAB: each event is raised at the next Host.Tick.
	internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		due.Add(() => queryInventorySucceededEvent?.Invoke(purchases, skus));
	}

	internal static void PurchaseSucceeded(GooglePurchase purchase)
	{
		due.Add(() => purchaseSucceededEvent?.Invoke(purchase));
	}
}

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}
