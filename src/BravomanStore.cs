/*
 * Connects the Google Play in-app billing plugin to the game's saved state in PlayerPrefs.
 * initialize creates one persistent "iAPStore" object that carries this component, and setup
 * registers its two handlers and then calls AndroidStoreControl.GetPrices. When a purchase
 * succeeds, it is recorded through SetItemAsPurchased, heart packs are consumed, and any KO screen
 * is told. When the inventory query succeeds, every owned product is replayed through
 * SetItemAsPurchased as a restore, and each SKU's price string is cached under a key that
 * PriceString later reads. The only shared state is PlayerPrefs and the static instance.
 */
using System;

[Serializable]
public class BravomanStore : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The single store component, assigned by initialize; its Unity bool test is what stops a
    /// second store from being created.
    /// </summary>
    [NonSerialized]
    public static BravomanStore instance;
    [NonSerialized]
    public static bool initialized;
    public BravomanStore() : base()
    {
    }
    /// <summary>
    /// Both handlers compare product ids by exact string equality, so each constant must match the
    /// productId the billing plugin reports, character for character.
    /// </summary>
    [NonSerialized]
    public static readonly string LUCKY_CHARM_PRODUCT_ID = "bravoman_noncon_lucky_charm";
    [NonSerialized]
    public static readonly string PART_MAGNET_PRODUCT_ID = "bravoman_noncon_part_magnet";
    [NonSerialized]
    public static readonly string PART_MULTIPLIER_PRODUCT_ID = "bravoman_noncon_part_multiplier";
    /// <summary>
    /// Heart packs are the only ids containing "con_hearts_". purchaseSucceededEvent consumes them,
    /// and SetItemAsPurchased grants their lives only on a fresh purchase, never on a restore.
    /// </summary>
    [NonSerialized]
    public static readonly string HEARTS_10_PRODUCT_ID = "bravoman_con_hearts_10";
    [NonSerialized]
    public static readonly string HEARTS_100_PRODUCT_ID = "bravoman_con_hearts_100";
    [NonSerialized]
    public static readonly string HEARTS_500_PRODUCT_ID = "bravoman_con_hearts_500";
    /// <summary>
    /// Static readonly initializers run in textual order, so this prefix must stay declared above
    /// the character ids built from it. For example, the Alpha id becomes
    /// "bravoman_noncon_char_alpha2".
    /// </summary>
    [NonSerialized]
    public static readonly string CHAR_PREFIX = "bravoman_noncon_char_";
    [NonSerialized]
    public static readonly string CHAR_Alpha_PRODUCT_ID = CHAR_PREFIX + "alpha2";
    [NonSerialized]
    public static readonly string CHAR_AntiBravoman_PRODUCT_ID = CHAR_PREFIX + "antibravoman";
    [NonSerialized]
    public static readonly string CHAR_Braveman_PRODUCT_ID = CHAR_PREFIX + "braveman";
    [NonSerialized]
    public static readonly string CHAR_BravoWoman_PRODUCT_ID = CHAR_PREFIX + "bravowoman";
    [NonSerialized]
    public static readonly string CHAR_WayaHime_PRODUCT_ID = CHAR_PREFIX + "wayahime";
    /// <summary>
    /// Unlocks all five characters in one purchase; see the last branch of SetItemAsPurchased.
    /// </summary>
    [NonSerialized]
    public static readonly string CHAR_ALLCHARACTERS_PRODUCT_ID = CHAR_PREFIX + "allcharacters";
    /// <summary>
    /// Repeat calls return early once a live instance exists. Otherwise this builds a GameObject
    /// that survives scene loads, attaches this component by type name, and runs setup on it, so
    /// the billing handlers are not registered a second time.
    /// </summary>
    public static void initialize()
    {
        UnityEngine.MonoBehaviour.print("BravomanStore:initialize");
        // Unity's bool conversion is false both for null and for a destroyed object, so a
        // destroyed store would be rebuilt here.
        if ((bool)BravomanStore.instance)
        {
            return;
        }
        UnityEngine.GameObject o = new UnityEngine.GameObject("iAPStore");
        // Keeps the store, and with it the event subscriptions made in setup, alive across scene
        // changes.
        UnityEngine.Object.DontDestroyOnLoad(o);
        // AddComponent with a string finds the type by its class name, so this string must follow
        // any rename of the class.
        BravomanStore.instance = ((BravomanStore)(o.AddComponent("BravomanStore")));
        BravomanStore.instance.setup();
    }
    /// <summary>
    /// Initializes billing before subscribing the handlers. The subscriptions use += with no
    /// matching -=, so running setup twice on one object would run each handler twice per event.
    /// </summary>
    public virtual void setup()
    {
        GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
        GoogleIABManager.queryInventorySucceededEvent += new System.Action<System.Collections.Generic.List<GooglePurchase>, System.Collections.Generic.List<GoogleSkuInfo>>(this.queryInventorySucceededEvent);
        GoogleIABManager.purchaseSucceededEvent += new System.Action<GooglePurchase>(this.purchaseSucceededEvent);
        AndroidStoreControl.GetPrices();
    }
    /// <summary>
    /// Runs for each successful purchase. It logs the purchase, sends an analytics event, applies
    /// the item as a fresh purchase, consumes it if it is a heart pack, and finally notifies the KO
    /// screen when one exists.
    /// </summary>
    public virtual void purchaseSucceededEvent(GooglePurchase purchase)
    {
        UnityEngine.MonoBehaviour.print("purchaseSucceededEvent: " + purchase.productId);
        EasyAnalytics.Instance.sendEventWith("GAME", "Bought item " + purchase.productId, string.Empty, 0L);
        // isRestore is false here, so heart packs add their lives.
        this.SetItemAsPurchased(purchase.productId, false);
        // This is a substring test. All three heart ids match it, while "noncon" ids such as
        // "bravoman_noncon_lucky_charm" do not, because "con_" in them is followed by something
        // other than "hearts_".
        if (purchase.productId.Contains("con_hearts_"))
        {
            GoogleIAB.consumeProduct(purchase.productId);
        }
        // FindObjectOfType returns null when no KOScreenControl is active, and in that case the
        // notification is skipped.
        KOScreenControl KOControl =
            ((KOScreenControl)UnityEngine.Object.FindObjectOfType(typeof(KOScreenControl)));
        if ((bool)KOControl)
        {
            KOControl.OnPurchase();
        }
    }
    /// <summary>
    /// Maps a product id to its effect; an unknown id does nothing. Permanent items set an
    /// "...ItemBought" flag and their item flag to 1. Characters set "Unlocked" plus the enum name
    /// to 1. Heart packs add lives. Inventory replay calls this with isRestore true each time it
    /// runs, so every branch may repeat. Setting a flag to 1 again changes nothing, and heart packs
    /// skip granting on restore.
    /// </summary>
    public virtual void SetItemAsPurchased(string productID, bool isRestore)
    {
        string loc_1 = productID;
        if (loc_1 == (LUCKY_CHARM_PRODUCT_ID))
        {
            UnityEngine.PlayerPrefs.SetInt("luckyCharmItemBought", 1);
            UnityEngine.PlayerPrefs.SetInt("LuckyCharm", 1);
            // The price tag is relabelled only when storeManager's tag passes the Unity bool test.
            // The PlayerPrefs flags above are saved either way.
            if ((bool)storeManager.luckyCharmPriceTag)
            {
                storeManager.luckyCharmPriceTag.text = Localization.Localize("Shop_Button_Equipped");
            }
        }
        else
        {
            if (loc_1 == (PART_MAGNET_PRODUCT_ID))
            {
                UnityEngine.PlayerPrefs.SetInt("partMagnetItemBought", 1);
                UnityEngine.PlayerPrefs.SetInt("PartMagnet", 1);
                if ((bool)storeManager.partMagnetPriceTag)
                {
                    storeManager.partMagnetPriceTag.text = Localization.Localize("Shop_Button_Equipped");
                }
            }
            else
            {
                if (loc_1 == (PART_MULTIPLIER_PRODUCT_ID))
                {
                    UnityEngine.PlayerPrefs.SetInt("partMultiplierItemBought", 1);
                    UnityEngine.PlayerPrefs.SetInt("PartMultiplier", 1);
                    if ((bool)storeManager.partMultiplierPriceTag)
                    {
                        storeManager.partMultiplierPriceTag.text =
                            Localization.Localize("Shop_Button_Equipped");
                    }
                }
                else
                {
                    if (loc_1 == (HEARTS_10_PRODUCT_ID))
                    {
                        // A restored heart pack adds nothing. For example, a fresh purchase of the
                        // 10-heart id calls boughtLives(10) once.
                        if (!isRestore)
                        {
                            LifeManager.boughtLives(10);
                        }
                    }
                    else
                    {
                        if (loc_1 == (HEARTS_100_PRODUCT_ID))
                        {
                            if (!isRestore)
                            {
                                LifeManager.boughtLives(100);
                            }
                        }
                        else
                        {
                            if (loc_1 == (HEARTS_500_PRODUCT_ID))
                            {
                                if (!isRestore)
                                {
                                    LifeManager.boughtLives(500);
                                }
                            }
                            else
                            {
                                if (loc_1 == (CHAR_Alpha_PRODUCT_ID))
                                {
                                    // Concatenating an enum with a string uses the member name, so
                                    // this key is "UnlockedAlpha".
                                    UnityEngine.PlayerPrefs.SetInt("Unlocked" + PlayableCharacter.Alpha, 1);
                                    // Find returns null when no object named "HeroBuilder" exists
                                    // in the scene. Then only the saved flag changes.
                                    if ((bool)UnityEngine.GameObject.Find("HeroBuilder"))
                                    {
                                        ((HeroBuilder)(UnityEngine.GameObject.Find("HeroBuilder").GetComponent(typeof(HeroBuilder)))).
                                            BoughtCharacter(PlayableCharacter.Alpha);
                                    }
                                }
                                else
                                {
                                    if (loc_1 == (CHAR_AntiBravoman_PRODUCT_ID))
                                    {
                                        UnityEngine.PlayerPrefs.SetInt("Unlocked" + PlayableCharacter.AntiBravoman, 1);
                                        if ((bool)UnityEngine.GameObject.Find("HeroBuilder"))
                                        {
                                            ((HeroBuilder)(UnityEngine.GameObject.Find("HeroBuilder").GetComponent(typeof(HeroBuilder)))).
                                                BoughtCharacter(PlayableCharacter.AntiBravoman);
                                        }
                                    }
                                    else
                                    {
                                        if (loc_1 == (CHAR_Braveman_PRODUCT_ID))
                                        {
                                            UnityEngine.PlayerPrefs.SetInt("Unlocked" + PlayableCharacter.Braveman, 1);
                                            if ((bool)UnityEngine.GameObject.Find("HeroBuilder"))
                                            {
                                                ((HeroBuilder)(UnityEngine.GameObject.Find("HeroBuilder").GetComponent(typeof(HeroBuilder)))).
                                                    BoughtCharacter(PlayableCharacter.Braveman);
                                            }
                                        }
                                        else
                                        {
                                            if (loc_1 == (CHAR_BravoWoman_PRODUCT_ID))
                                            {
                                                UnityEngine.PlayerPrefs.SetInt(
                                                    "Unlocked" + PlayableCharacter.BravoWoman,
                                                    1);
                                                if ((bool)UnityEngine.GameObject.Find("HeroBuilder"))
                                                {
                                                    ((HeroBuilder)(UnityEngine.GameObject.Find("HeroBuilder").GetComponent(typeof(HeroBuilder)))).
                                                        BoughtCharacter(PlayableCharacter.BravoWoman);
                                                }
                                            }
                                            else
                                            {
                                                if (loc_1 == (CHAR_WayaHime_PRODUCT_ID))
                                                {
                                                    UnityEngine.PlayerPrefs.SetInt(
                                                        "Unlocked" + PlayableCharacter.WayaHime,
                                                        1);
                                                    if ((bool)UnityEngine.GameObject.Find("HeroBuilder"))
                                                    {
                                                        ((HeroBuilder)(UnityEngine.GameObject.Find("HeroBuilder").GetComponent(
                                                            typeof(HeroBuilder)))).BoughtCharacter(PlayableCharacter.WayaHime);
                                                    }
                                                }
                                                else
                                                {
                                                    // Writes the same five keys that the
                                                    // single-character branches write, so the saved
                                                    // state is identical however the characters were
                                                    // unlocked. HeroBuilder is told with
                                                    // BoughtAllCharacters rather than five separate
                                                    // calls.
                                                    if (loc_1 == (CHAR_ALLCHARACTERS_PRODUCT_ID))
                                                    {
                                                        UnityEngine.PlayerPrefs.SetInt(
                                                            "Unlocked" + PlayableCharacter.BravoWoman.ToString(),
                                                            1);
                                                        UnityEngine.PlayerPrefs.SetInt(
                                                            "Unlocked" + PlayableCharacter.Braveman.ToString(),
                                                            1);
                                                        UnityEngine.PlayerPrefs.SetInt(
                                                            "Unlocked" + PlayableCharacter.WayaHime.ToString(),
                                                            1);
                                                        UnityEngine.PlayerPrefs.SetInt(
                                                            "Unlocked" + PlayableCharacter.Alpha.ToString(),
                                                            1);
                                                        UnityEngine.PlayerPrefs.SetInt(
                                                            "Unlocked" + PlayableCharacter.AntiBravoman.ToString(),
                                                            1);
                                                        if ((bool)UnityEngine.GameObject.Find("HeroBuilder"))
                                                        {
                                                            ((HeroBuilder)(UnityEngine.GameObject.Find("HeroBuilder").GetComponent(
                                                                typeof(HeroBuilder)))).BoughtAllCharacters();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Makes two passes. First, every purchase the plugin reports as owned is re-applied as a
    /// restore. Then each SKU's price is logged and cached in PlayerPrefs for the shop labels.
    /// </summary>
    public virtual void queryInventorySucceededEvent(
        System.Collections.Generic.List<GooglePurchase> purchases,
        System.Collections.Generic.List<GoogleSkuInfo> skus)
    {
        UnityEngine.MonoBehaviour.print(string.Format(
                "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}",
                purchases.Count,
                skus.Count));
        System.Collections.IEnumerator enumerator =
            UnityScript.Lang.UnityRuntimeServices.GetEnumerator(purchases);
        while (enumerator.MoveNext())
        {
            GooglePurchase purchase;
            object o = enumerator.Current;
            // Each element is checked against GooglePurchase, and coerced to it if needed, before
            // its productId is read.
            if (!(o is GooglePurchase))
            {
                o = Boo.Lang.Runtime.RuntimeServices.Coerce(o, typeof(GooglePurchase));
            }
            purchase = (GooglePurchase)o;
            // Restore mode means any heart pack still listed as owned adds no lives a second time.
            this.SetItemAsPurchased(purchase.productId, true);
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, purchase);
        }
        System.Collections.IEnumerator enumerator0 =
            UnityScript.Lang.UnityRuntimeServices.GetEnumerator(skus);
        while (enumerator0.MoveNext())
        {
            GoogleSkuInfo sku;
            object o0 = enumerator0.Current;
            if (!(o0 is GoogleSkuInfo))
            {
                o0 = Boo.Lang.Runtime.RuntimeServices.Coerce(o0, typeof(GoogleSkuInfo));
            }
            sku = (GoogleSkuInfo)o0;
            // Every SKU is logged, including ids that none of the branches below handle.
            UnityEngine.MonoBehaviour.print(sku.productId + ":" + sku.price);
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
            // Heart prices are keyed by position, not amount. For example, the 100-heart SKU is
            // stored as "ExtraLives2Price". An id that matches no branch stores nothing.
            string loc_2 = sku.productId;
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
            if (loc_2 == (BravomanStore.LUCKY_CHARM_PRODUCT_ID))
            {
                // The price is saved as the display string the plugin supplies, so PriceString can
                // show it unchanged.
                UnityEngine.PlayerPrefs.SetString("LuckyCharmPrice", sku.price);
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
            }
            else
            {
                if (loc_2 == (BravomanStore.PART_MAGNET_PRODUCT_ID))
                {
                    UnityEngine.PlayerPrefs.SetString("PartMagnetPrice", sku.price);
                    UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
                }
                else
                {
                    if (loc_2 == (BravomanStore.PART_MULTIPLIER_PRODUCT_ID))
                    {
                        UnityEngine.PlayerPrefs.SetString("PartMultiplierPrice", sku.price);
                        UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
                    }
                    else
                    {
                        if (loc_2 == (BravomanStore.HEARTS_10_PRODUCT_ID))
                        {
                            UnityEngine.PlayerPrefs.SetString("ExtraLives1Price", sku.price);
                            UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
                        }
                        else
                        {
                            if (loc_2 == (BravomanStore.HEARTS_100_PRODUCT_ID))
                            {
                                UnityEngine.PlayerPrefs.SetString("ExtraLives2Price", sku.price);
                                UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
                            }
                            else
                            {
                                if (loc_2 == (BravomanStore.HEARTS_500_PRODUCT_ID))
                                {
                                    UnityEngine.PlayerPrefs.SetString("ExtraLives3Price", sku.price);
                                    UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
                                }
                                else
                                {
                                    // Character price keys follow the pattern read by PriceString:
                                    // its argument with "Price" appended. For example,
                                    // PriceString("WayaHime") reads "WayaHimePrice".
                                    if (loc_2 == (BravomanStore.CHAR_BravoWoman_PRODUCT_ID))
                                    {
                                        UnityEngine.PlayerPrefs.SetString("BravoWomanPrice", sku.price);
                                        UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
                                    }
                                    else
                                    {
                                        if (loc_2 == (BravomanStore.CHAR_Braveman_PRODUCT_ID))
                                        {
                                            UnityEngine.PlayerPrefs.SetString("BravemanPrice", sku.price);
                                            UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
                                        }
                                        else
                                        {
                                            if (loc_2 == (BravomanStore.CHAR_WayaHime_PRODUCT_ID))
                                            {
                                                UnityEngine.PlayerPrefs.SetString("WayaHimePrice", sku.price);
                                                UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
                                            }
                                            else
                                            {
                                                if (loc_2 == (BravomanStore.CHAR_Alpha_PRODUCT_ID))
                                                {
                                                    UnityEngine.PlayerPrefs.SetString("AlphaPrice", sku.price);
                                                    UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
                                                }
                                                else
                                                {
                                                    if (loc_2 == (BravomanStore.CHAR_AntiBravoman_PRODUCT_ID))
                                                    {
                                                        UnityEngine.PlayerPrefs.SetString("AntiBravomanPrice", sku.price);
                                                        UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
                                                    }
                                                    else
                                                    {
                                                        if (loc_2 == (BravomanStore.CHAR_ALLCHARACTERS_PRODUCT_ID))
                                                        {
                                                            UnityEngine.PlayerPrefs.SetString("AllCharactersPrice", sku.price);
                                                            UnityScript.Lang.UnityRuntimeServices.Update(enumerator0, sku);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns the localized "Shop_Buy_For" text, a space, and the cached price.
    /// PlayerPrefs.GetString yields an empty string for a missing key, so until the inventory query
    /// has cached a price the label reads "BUY".
    /// </summary>
    public static string PriceString(string charID)
    {
        string price = UnityEngine.PlayerPrefs.GetString(charID + "Price");
        return (string)(!((price == string.Empty)) ? Localization.Localize("Shop_Buy_For") + " " + price : "BUY");
    }
    public virtual void Main()
    {
    }
}
