/// <summary>
/// Price tags of the three booster items, set by the shop screen that shows them. Static, so
/// BravomanStore can mark an item as bought even while no shop screen exists (null labels are
/// skipped).
/// </summary>
public static class storeManager
{
	public static UILabel luckyCharmPriceTag;
	public static UILabel partMagnetPriceTag;
	public static UILabel partMultiplierPriceTag;
}
