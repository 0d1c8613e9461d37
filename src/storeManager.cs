using UnityEngine;

/// <summary>
/// A booster item's buy button on the shop screen: hands BravomanStore the item's price tag, shows
/// the item's saved price, or "Shop_Button_Equipped" once it is bought, and starts its purchase.
/// The price tags are static, so BravomanStore can mark an item as bought even while no shop
/// screen exists (null labels are skipped).
/// </summary>
public class storeManager : MonoBehaviour
{
	public static UILabel luckyCharmPriceTag;
	public static UILabel partMagnetPriceTag;
	public static UILabel partMultiplierPriceTag;

	/// <summary>
	/// 1, 2 and 3 pick the lucky charm, part magnet and part multiplier.
	/// </summary>
	public int type;
	public UILabel priceTag;
	string productID;

	public virtual void Start()
	{
		if(type == 1) Show(luckyCharmPriceTag = priceTag, "LuckyCharm", BravomanStore.LUCKY_CHARM_PRODUCT_ID);
		else if(type == 2) Show(partMagnetPriceTag = priceTag, "PartMagnet", BravomanStore.PART_MAGNET_PRODUCT_ID);
		else if(type == 3) Show(partMultiplierPriceTag = priceTag, "PartMultiplier", BravomanStore.PART_MULTIPLIER_PRODUCT_ID);
	}

	// The item's pref is 1 once it is bought; its price is saved as item + "Price".
	void Show(UILabel label, string item, string id)
	{
		productID = id;
		label.text = PlayerPrefs.GetInt(item) == 1 ? Localization.Localize("Shop_Button_Equipped") : BravomanStore.PriceString(item);
	}

	public void OnClick()
	{
		AndroidStoreControl.BuyItem(productID);
	}
}
