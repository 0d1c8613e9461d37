/*
 * Sends Android in-app purchase requests to GoogleIAB. BuyItem rewrites the product id, consumes
 * heart packs, then starts the purchase. RestoreTransactions and GetPrices both query the
 * inventory for a fixed list of store product ids.
 */
using UnityEngine;
using System;

public class AndroidStoreControl : MonoBehaviour{

	[NonSerialized]
	static bool initialized;
	
	/// <summary>
	/// Only logs a marker line. It makes no store call itself.
	/// </summary>
	private static void Initialize() 
	{
		if(!initialized)
		{
			print("AndroidStore:init");
		}
	}
	
	public static void StoreOpening(){
		Initialize();
	}
	
	public static void BuyItem(string itemId)
	{
		//Android reads the product IDs as lower case, so we're switching it
		itemId = itemId.Replace("Alpha", "alpha2").ToLower();
		
		print("AndroidStore:BuyItem:"+itemId);
		
		
		Initialize();
		
		//Heart packs are consumables, so they are consumed before being bought again
		if(itemId.Contains("con_hearts_"))
		{
			GoogleIAB.consumeProduct(itemId);
		}
		
		GoogleIAB.purchaseProduct(itemId);
	}

	/// <summary>
	/// Restoring reuses the inventory query in GetPrices; no separate restore request is sent.
	/// </summary>
	public static void RestoreTransactions() {
		
		GetPrices();
	
	} 
	
	public static void GetPrices()
	{
		print("GetPrices");
		
		// These twelve ids are sent as BravomanStore holds them, without the Alpha rename and
		// lowercasing that BuyItem applies.
		string[] productIdentifiers =
		{
			BravomanStore.LUCKY_CHARM_PRODUCT_ID,
			BravomanStore.PART_MAGNET_PRODUCT_ID,
			BravomanStore.PART_MULTIPLIER_PRODUCT_ID,
			BravomanStore.HEARTS_10_PRODUCT_ID,
			BravomanStore.HEARTS_100_PRODUCT_ID,
			BravomanStore.HEARTS_500_PRODUCT_ID,
			BravomanStore.CHAR_Alpha_PRODUCT_ID,
			BravomanStore.CHAR_AntiBravoman_PRODUCT_ID,
			BravomanStore.CHAR_Braveman_PRODUCT_ID,
			BravomanStore.CHAR_BravoWoman_PRODUCT_ID,
			BravomanStore.CHAR_WayaHime_PRODUCT_ID,
			BravomanStore.CHAR_ALLCHARACTERS_PRODUCT_ID
		};
		
		GoogleIAB.queryInventory(productIdentifiers); 
		
	}
	
	
}
