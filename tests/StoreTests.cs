/*
 * Tests the store's start-up, heart, character and booster purchases, and character choice.
 * GoogleIAB's test fields set prices, owned products and whether the next purchase is approved.
 * StartStore boots BravomanStore and runs one frame so its inventory answer is handled. Each test
 * builds only the UI components it needs, clicks through Host, and runs a few frames for the
 * purchase result. It then reads PlayerPrefs, label text and HeroBuilder character states.
 */
using UnityEngine;
using Xunit;

// J6, J7, J8: the store's start-up (prices, restore), buying lives, characters and boosters; choosing a character.
// The billing stand-in answers unpaid unless a test approves a purchase or sets what is owned.
public class StoreTests : GameTest
{
	/// <summary>
	/// Parallel to PriceKeys: the price of Products[i] is stored under PriceKeys[i]. The first
	/// three are the boosters, matching storeManager types 1 to 3 in BoosterShop.
	/// </summary>
	static readonly string[] Products =
	{
		"bravoman_noncon_lucky_charm", "bravoman_noncon_part_magnet", "bravoman_noncon_part_multiplier",
		"bravoman_con_hearts_10", "bravoman_con_hearts_100", "bravoman_con_hearts_500",
		"bravoman_noncon_char_alpha2", "bravoman_noncon_char_antibravoman", "bravoman_noncon_char_braveman",
		"bravoman_noncon_char_bravowoman", "bravoman_noncon_char_wayahime", "bravoman_noncon_char_allcharacters"
	};
	static readonly string[] PriceKeys =
	{
		"LuckyCharmPrice", "PartMagnetPrice", "PartMultiplierPrice", "ExtraLives1Price", "ExtraLives2Price", "ExtraLives3Price",
		"AlphaPrice", "AntiBravomanPrice", "BravemanPrice", "BravoWomanPrice", "WayaHimePrice", "AllCharactersPrice"
	};

	// The store as the start-up scene boots it; its inventory answer arrives at the next frame.
	static void StartStore()
	{
		// Clears any instance left from an earlier boot before initialize runs.
		BravomanStore.instance = null;
		BravomanStore.initialize();
		Host.Frame();
	}

	static UILabel PriceLabel(string credit)
	{
		// The label sits under "Buy_Button" under an object named for the credit pack; tests read
		// its text after getExtraLivesPrice has run.
		var button = Make("Buy_Button", Make(credit));
		return Make<UILabel>("Label", button);
	}

	[Fact]
	public void StartUpRestoresOwnedItemsAndTheShopsShowThem()
	{
		// One non-consumable booster and one consumable heart pack are owned; only the heart pack
		// has a price.
		GoogleIAB.ownedForTest.Add("bravoman_noncon_part_magnet");
		GoogleIAB.ownedForTest.Add("bravoman_con_hearts_10");
		GoogleIAB.pricesForTest["bravoman_con_hearts_10"] = "$0.99";
		StartStore();
		Assert.True(GameObject.Find("iAPStore").GetComponent<BravomanStore>());
		Assert.Equal(1, PlayerPrefs.GetInt("PartMagnet"));
		Assert.Equal(1, PlayerPrefs.GetInt("partMagnetItemBought"));
		// Restoring sets the magnet's flags, but the owned hearts_10 adds no lives, which stay at
		// 0.
		Assert.Equal(0, LifeManager.getLivesRemaining());
		Assert.Equal("$0.99", PlayerPrefs.GetString("ExtraLives1Price"));

		UILabel label10 = null, label100 = null;
		Host.Build(() =>
		{
			label10 = PriceLabel("Credit10");
			label100 = PriceLabel("Credit100");
			PriceLabel("Credit500");
			Make<getExtraLivesPrice>("ShopPrices");
		});
		Host.Frame();
		Assert.Equal(Localization.Localize("Shop_Buy_For") + " $0.99", label10.text);
		// Credit100 has no stored price, so its label falls back to "BUY".
		Assert.Equal("BUY", label100.text);
		var boosterTags = BoosterShop();
		// The magnet is booster index 1, so its tag reads Equipped while the lucky charm at index
		// 0 still reads BUY.
		Assert.Equal(Localization.Localize("Shop_Button_Equipped"), boosterTags[1].text);
		Assert.Equal("BUY", boosterTags[0].text);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void StartUpAsksForAllTwelveProductsAndStoresEachPrice()
	{
		// Prices "$0" to "$11" are all different, so a price stored under the wrong key would fail
		// the check.
		for (int i = 0; i < Products.Length; i++) GoogleIAB.pricesForTest[Products[i]] = "$" + i;
		StartStore();
		for (int i = 0; i < Products.Length; i++) Assert.Equal("$" + i, PlayerPrefs.GetString(PriceKeys[i]));
	}

	// --- J7: lives ---

	static GameObject LivesButton(int type)
	{
		var button = Make<BuyLivesButtonControl>("Buy_Button");
		// The type picks the heart pack: types 1, 2 and 3 give 10, 100 and 500 lives in the tests
		// below.
		button.type = type;
		return button.gameObject;
	}

	// The KO panel (its modal hidden) with the lives shop open over it.
	static void KOScreenWithShopOpen(out GameObject koModal, out GameObject shop)
	{
		var ko = Make<KOScreenControl>("KOPanel(Clone)");
		ko.PlayAnimation();
		koModal = Make("AnchorRight", ko.gameObject);
		// The KO modal starts hidden so the tests can see the back button or a purchase show it
		// again.
		koModal.SetActive(false);
		shop = Make("CreditShopPanel");
		var back = Make<BuyLivesKOBackControl>("CloseButton", Make("Top Anchor", shop));
		back.KOScreenModal = koModal;
		back.buyLivesScreenModal = shop;
	}

	/// <summary>
	/// Type 1 unpaid and type 4 approved both leave lives at 3 and nothing owned, since 4 matches
	/// no pack.
	/// </summary>
	[Theory]
	[InlineData(1, false)]
	[InlineData(4, true)]
	public void UnpaidOrUnknownHeartPackLeavesLivesUnchanged(int type, bool approve)
	{
		StartStore();
		LifeManager.boughtLives(3);
		GoogleIAB.approveNextPurchaseForTest = approve;
		Host.Click(LivesButton(type));
		Host.Frames(2);
		Assert.Equal(3, LifeManager.getLivesRemaining());
		Assert.Empty(GoogleIAB.ownedForTest);
	}

	[Theory]
	[InlineData(1, 10)]
	[InlineData(2, 100)]
	[InlineData(3, 500)]
	public void PaidHeartPackAddsItsLivesOnceAndReturnsToTheKOScreen(int type, int lives)
	{
		StartStore();
		LifeManager.boughtLives(3);
		KOScreenWithShopOpen(out var koModal, out var shop);
		GoogleIAB.approveNextPurchaseForTest = true;
		Host.Click(LivesButton(type));
		Host.Frames(3);
		// Type 2, for example, gives 3 + 100 = 103. The owned list stays empty because the hearts
		// are consumed.
		Assert.Equal(3 + lives, LifeManager.getLivesRemaining());
		Assert.Empty(GoogleIAB.ownedForTest);
		Assert.True(koModal.activeSelf);
		Assert.False(shop.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void BackButtonReturnsFromTheLivesShopToTheKOPanel()
	{
		KOScreenWithShopOpen(out var koModal, out var shop);
		// This path follows the hierarchy built in KOScreenWithShopOpen: CreditShopPanel, then
		// "Top Anchor", then CloseButton.
		Host.Click(shop.transform.Find("Top Anchor/CloseButton").gameObject);
		Assert.True(koModal.activeSelf);
		Assert.False(shop.activeSelf);
		Assert.Empty(Host.errors);
	}

	// --- J8: characters and boosters ---

	static HeroBuilder HeroSelection()
	{
		return Make<HeroBuilder>("HeroBuilder");
	}

	static GameObject CharacterButton(HeroBuilder heroBuilder, PlayableCharacter character)
	{
		var button = Make<BuyCharacterButtonControl>("BuyButton");
		button.heroBuilder = heroBuilder;
		button.character = character;
		return button.gameObject;
	}

	[Fact]
	public void CharacterIsUnlockedOnlyWhenThePurchaseSucceeds()
	{
		StartStore();
		var heroes = HeroSelection();
		var button = CharacterButton(heroes, PlayableCharacter.WayaHime);
		Host.Click(button);
		Host.Frames(2);
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedWayaHime"));
		// A failed first purchase leaves the character Unlockable and writes 0 or no unlock key.
		Assert.Equal(CharacterState.Unlockable, heroes.characterStates[(int)PlayableCharacter.WayaHime]);

		GoogleIAB.approveNextPurchaseForTest = true;
		Host.Click(button);
		Host.Frames(2);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedWayaHime"));
		Assert.Equal(CharacterState.Unlocked, heroes.characterStates[(int)PlayableCharacter.WayaHime]);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(PlayableCharacter.Alpha, "alpha2")]
	[InlineData(PlayableCharacter.AntiBravoman, "antibravoman")]
	[InlineData(PlayableCharacter.Braveman, "braveman")]
	[InlineData(PlayableCharacter.BravoWoman, "bravowoman")]
	public void EachCharacterIsBoughtUnderItsProductID(PlayableCharacter character, string product)
	{
		StartStore();
		var heroes = HeroSelection();
		GoogleIAB.approveNextPurchaseForTest = true;
		Host.Click(CharacterButton(heroes, character));
		Host.Frames(2);
		// Exactly one product is owned, its ID formed from CHAR_PREFIX; Alpha, for example, is
		// bought as CHAR_PREFIX + "alpha2".
		Assert.Equal(new[] { BravomanStore.CHAR_PREFIX + product }, GoogleIAB.ownedForTest);
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocked" + character));
		Assert.Equal(CharacterState.Unlocked, heroes.characterStates[(int)character]);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AllCharactersUnlockTheFiveForSaleOnlyOnSuccess(bool paid)
	{
		StartStore();
		var heroes = HeroSelection();
		var button = Make<BuyAllCharactersButton>("BuyAllButton");
		button.heroBuilder = heroes;
		GoogleIAB.approveNextPurchaseForTest = paid;
		Host.Click(button.gameObject);
		Host.Frames(2);
		// The five characters for sale. BravoMaster is not among them: it stays Blocked and gets
		// no PlayerPrefs key in either case.
		foreach (var c in new[] { PlayableCharacter.BravoWoman, PlayableCharacter.Braveman, PlayableCharacter.WayaHime, PlayableCharacter.Alpha, PlayableCharacter.AntiBravoman })
		{
			Assert.Equal(paid ? 1 : 0, PlayerPrefs.GetInt("Unlocked" + c));
			Assert.Equal(paid ? CharacterState.Unlocked : CharacterState.Unlockable, heroes.characterStates[(int)c]);
		}
		Assert.False(PlayerPrefs.HasKey("UnlockedBravoMaster"));
		Assert.Equal(CharacterState.Blocked, heroes.characterStates[(int)PlayableCharacter.BravoMaster]);
	}

	[Fact]
	public void OnlyABoughtCharacterIsChosenForTheNextStage()
	{
		StartStore();
		var heroes = HeroSelection();
		GoogleIAB.approveNextPurchaseForTest = true;
		Host.Click(CharacterButton(heroes, PlayableCharacter.WayaHime));
		Host.Frames(2);
		Host.Click(StageScene.ChooseButton(PlayableCharacter.WayaHime));
		// Braveman was never bought, so choosing it leaves WayaHime as the activated player.
		Host.Click(StageScene.ChooseButton(PlayableCharacter.Braveman));
		Assert.Equal((int)PlayableCharacter.WayaHime, PlayerPrefs.GetInt("ActivatedPlayer"));
		// Loading stage 1 with WayaHime's index makes the game play as WayaHime.
		Assert.Equal(PlayableCharacter.WayaHime, StageScene.Load(1, (int)PlayableCharacter.WayaHime).game.currentCharacter);
		Assert.Empty(Host.errors);
	}

	// The booster shop screen: each item's buy button (storeManager, types 1 to 3) and its price label.
	static UILabel[] BoosterShop()
	{
		var tags = new UILabel[3];
		Host.Build(() =>
		{
			for (int i = 0; i < 3; i++)
			{
				var button = Make<storeManager>("Buy_Button", Make("Booster" + i));
				// Types 1 to 3 line up with Products[0..2], whose prices the booster test sets to
				// "$0" to "$2".
				button.type = i + 1;
				tags[i] = button.priceTag = Make<UILabel>("Label", button.gameObject);
			}
		});
		// One frame lets each storeManager fill in its price tag.
		Host.Frame();
		return tags;
	}

	[Theory]
	[InlineData(0, "LuckyCharm", "luckyCharmItemBought")]
	[InlineData(1, "PartMagnet", "partMagnetItemBought")]
	[InlineData(2, "PartMultiplier", "partMultiplierItemBought")]
	public void BoosterIsEquippedOnlyWhenThePurchaseSucceeds(int item, string key, string boughtKey)
	{
		for (int i = 0; i < 3; i++) GoogleIAB.pricesForTest[Products[i]] = "$" + i;
		StartStore();
		var tags = BoosterShop();
		// The tag's parent is the Buy_Button that carries the storeManager.
		var button = tags[item].transform.parent.gameObject;
		Host.Click(button);
		Host.Frames(2);
		// An unpaid purchase writes no key at all, not even 0.
		Assert.False(PlayerPrefs.HasKey(key));

		GoogleIAB.approveNextPurchaseForTest = true;
		Host.Click(button);
		Host.Frames(2);
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(1, PlayerPrefs.GetInt(boughtKey));
		// For item 1, for example, the tags read "Shop_Buy_For $0", Equipped and "Shop_Buy_For
		// $2".
		for (int i = 0; i < tags.Length; i++)
			Assert.Equal(i == item ? Localization.Localize("Shop_Button_Equipped") : Localization.Localize("Shop_Buy_For") + " $" + i, tags[i].text);

		// Stage 1 with character 0. The equipped booster's icon is fully opaque (alpha 1) and the
		// others are dimmed to 0.3.
		StageScene.Load(1, 0);
		Host.Frame();
		foreach (var icon in new[] { "LuckyCharm", "PartMagnet", "PartMultiplier" })
			Assert.Equal(icon == key ? 1f : .3f, GameObject.Find(icon).GetComponent<UISprite>().color.a);
		Assert.Empty(Host.errors);
	}
}
