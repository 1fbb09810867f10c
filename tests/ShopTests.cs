/*
 * Checks the shop menus. Each test builds a shop with Shop, opens it with a click, picks an option
 * with World.Key and checks the menu with Opened and Closed, then the gold, stock and flags stored
 * in PlayerPrefs. Menu text is read from the GUIText after one or two frames, and some tests set
 * flags by hand to reach later menu states.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>A shop near the player, its menu with the text script on the menu's text.</summary>
	static T Shop<T, TText>(string menu, string text, out GameObject menuText) where T : Component, new() where TText : Component, new()
	{
		// The shop type needs a public backgroundTexture field, set here by reflection. Without
		// one, GetField returns null and the SetValue call throws.
		World.Start("Crypt");
		menuText = World.Menu(menu, text);
		menuText.AddComponent<TText>();
		var shop = World.Thing<T>();
		shop.GetType().GetField("backgroundTexture").SetValue(shop, new Texture2D(1, 1));
		Host.Frame();
		return shop;
	}

	/// <summary>
	/// Opened and Closed are mirror checks. Opening shows the menu, takes control and gives the
	/// menu's parent a texture; closing undoes all three.
	/// </summary>
	static void Opened(GameObject menuText, string greeting)
	{
		Assert.True(menuText.activeSelf);
		Assert.False(CharacterMotor.canControl);
		Assert.NotNull(menuText.transform.parent.GetComponent<GUITexture>().texture);
		Assert.Contains(greeting, TextBox.dialogue);
	}

	static void Closed(GameObject menuText, string line)
	{
		Assert.False(menuText.activeSelf);
		Assert.True(CharacterMotor.canControl);
		Assert.Null(menuText.transform.parent.GetComponent<GUITexture>().texture);
		Assert.Contains(line, TextBox.dialogue);
	}

	[Fact]
	public void MartDonaldsSellsBurgersAndSoda()
	{
		var shop = Shop<MartDonalds, MartDonaldsSelectionMenu>("martDonaldsMenu", "martDonaldsText", out var text);
		Host.Click(shop.gameObject);
		Opened(text, "WELCOME TO MART DONALD'S!");
		Host.Frame();
		Assert.StartsWith("(1) MINIBURG\nFOR: 5 [GOLD]", text.GetComponent<GUIText>().text);
		// 12 gold minus the miniburg's 5 leaves 7. The purchase saves hunger 115, piss 10, 1 crumb
		// and 25 points, and option 2 is then refused with 7 gold.
		PlayerStates.gold = 12;
		World.Key("1");
		Closed(text, "ENJOY YOUR MINIBURG! YOU NOW HAVE 25 MD POINTS!");
		Assert.Equal(7, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(115, PlayerPrefs.GetInt("savedHunger"));
		Assert.Equal(10, PlayerPrefs.GetInt("savedPiss"));
		Assert.Equal(1, PlayerPrefs.GetInt("Crumbs"));
		Assert.Equal(25, PlayerPrefs.GetInt("mdPoints"));
		Host.Click(shop.gameObject);
		World.Key("2");
		Closed(text, "NOT ENOUGH GOLD! GET OUT!");
		Assert.Equal(7, PlayerStates.gold);
	}

	[Fact]
	public void DendybarSellsSodaAndTheYellowDrink()
	{
		var shop = Shop<Dendybar, DendybarMenu>("dendybarMenu", "dendybarText", out var text);
		Host.Click(shop.gameObject);
		Opened(text, "WELCOME TO THE DENDYGAR...");
		Host.Frame();
		Host.Frame();
		Assert.Contains("(3) [YELLOW DRINK]", text.GetComponent<GUIText>().text);
		// Soda takes gold from 20 to 5 and saves piss 100. The yellow drink is refused at 5 gold
		// but sold at 10, after which option 3 leaves the menu.
		PlayerStates.gold = 20;
		World.Key("1");
		Closed(text, "I MADE THAT SODA, JUST FOR YOU");
		Assert.Equal(100, PlayerPrefs.GetInt("savedPiss"));
		Assert.Equal(5, PlayerPrefs.GetInt("Gold"));
		Host.Click(shop.gameObject);
		World.Key("3");
		Closed(text, "YOU DON'T HAVE ENOUGH (GOLD BARS)!");
		PlayerStates.gold = 10;
		Host.Click(shop.gameObject);
		World.Key("3");
		Closed(text, "THAT STUFF IS TOXIC!!");
		Assert.Equal("True", PlayerPrefs.GetString("hasYellowDrink"));
		Host.Click(shop.gameObject);
		Host.Frame();
		Host.Frame();
		Assert.DoesNotContain("(3)", text.GetComponent<GUIText>().text);
	}

	[Fact]
	public void AfterContinueTheUsedYellowDrinkIsNotSoldAgain()
	{
		// A save with the drink Used and DatingProgress 1 is continued into Bar. Option 3 must be
		// absent, and pressing 3 must leave the 20 gold untouched.
		World.Saved(() =>
		{
			World.Start("House");
			PlayerPrefs.SetInt("GamePlayed", 1);
			PlayerPrefs.SetString("LastLevel", "Bar");
			PlayerPrefs.SetInt("Gold", 20);
			PlayerPrefs.SetInt("DatingProgress", 1);
			PlayerPrefs.SetString("hasYellowDrink", "Used");
			Application.Quit();

			World.Boot();
			Host.Level("Bar", () =>
			{
				World.Menu("dendybarMenu", "dendybarText").AddComponent<DendybarMenu>();
				World.Thing<Dendybar>();
			});
			Host.PressGui("Continue");
			Host.Frame();
			Host.Frame();
			Host.Click(GameObject.Find("Dendybar"));
			Host.Frame();
			Host.Frame();
			var text = GameObject.Find("dendybarText").GetComponent<GUIText>().text;
			Assert.Contains("(2)", text);
			Assert.DoesNotContain("(3)", text);
			World.Key("3");
			Assert.Equal(20, PlayerStates.gold);
		});
	}

	[Fact]
	public void FarmerMarketBuysFarmingMaterials()
	{
		var shop = Shop<FarmerMarket, FarmerMarketMenu>("farmerMarketMenu", "farmerMarketText", out var text);
		Host.Click(shop.gameObject);
		Opened(text, "I'LL BUY ANY EXTRA FARMING MATERIALS");
		Host.Frame();
		Assert.Contains("(4) 5 [BONES]\nFOR: 50 [GOLD]", text.GetComponent<GUIText>().text);
		// Option 1 sells 5 seeds for 10 gold, so 12 seeds become 7 and gold goes from 0 to 10.
		PlayerStates.seeds = 12;
		World.Key("1");
		Closed(text, "10 [GOLD] FOR THESE PATHETIC SEEDS");
		Assert.Equal("> GOT 10 [GOLD]", ActionBox.dialogue);
		Assert.Equal(7, PlayerPrefs.GetInt("Seeds"));
		Assert.Equal(10, PlayerPrefs.GetInt("Gold"));
		Host.Click(shop.gameObject);
		World.Key("2");
		Closed(text, "DON'T EVEN HAVE 5 [MEAT FLAKES]!");
	}

	[Fact]
	public void CuriosityShopSellsEachItemOnce()
	{
		var shop = Shop<CuriosityShop, GUIText>("curiosityShopMenu", "curiosityShopText", out var text);
		var items = World.Thing<CuriosityShopItems>();
		items.bug = new GameObject("Bug");
		items.wallet = new GameObject("Wallet");
		items.pendant = new GameObject("Pendant");
		Host.Click(shop.gameObject);
		Opened(text, "WELCOME TO MY SHOP!");
		World.Key("2");
		Closed(text, "YOU NEED MORE BONES!");
		// Option 2 is refused without bones. With 160 gold the bug is bought and its display
		// object destroyed while the wallet stays. After the wallet is bought with 5 bones, gold
		// is 0 and the shop has nothing left.
		PlayerStates.gold = 160;
		Host.Click(shop.gameObject);
		World.Key("1");
		Closed(text, "THE ELUSIVE GOLD BUG!");
		Assert.Equal(1, PlayerPrefs.GetInt("Bugs"));
		Assert.Equal("true", PlayerPrefs.GetString("boughtCBug"));
		Host.Frame();
		Assert.False(items.bug);
		Assert.True(items.wallet);
		Host.Click(shop.gameObject);
		World.Key("3");
		PlayerStates.bones = 5;
		Host.Click(shop.gameObject);
		World.Key("2");
		Assert.Equal("> YOU GOT ANOTHER WALLET! YOU CAN NOW CARRY UP TO 200 [GOLD]! BETTER GET COLLECTING!", ActionBox.dialogue);
		Assert.Equal(0, PlayerStates.gold);
		Host.Click(shop.gameObject);
		Closed(text, "I HAVE NOTHING LEFT TO SELL!");
	}

	[Fact]
	public void MDMachineTradesPointsAndTheCyborgHacksIt()
	{
		var shop = Shop<MDMachine, MDMachineText>("mdPointsMenu", "mdPointsText", out var text);
		World.Thing<PersonalCaveState>("Cave Before");
		Host.Click(shop.gameObject);
		Opened(text, "YOU CURRENTLY HAVE 0 MD POINTS!");
		World.Key("1");
		Closed(text, "NOT ENOUGH POINTS! YOU ONLY HAVE 0 MD POINTS!");
		// 500 points buy option 4, the personal spot, leaving 0, and the Before cave object is
		// removed. With the caverns owned and isCyborg set, option 4 leaves the menu, the (H) hack
		// appears and the After object stays.
		PlayerStates.mdPoints = 500;
		Host.Click(shop.gameObject);
		World.Key("4");
		Closed(text, "PERSONAL SPOT. CHECK YOUR BASEMENT!");
		Assert.Equal("True", PlayerPrefs.GetString("PersonalCavernsObtained"));
		Assert.Equal(0, PlayerPrefs.GetInt("mdPoints"));
		Assert.Null(GameObject.Find("Cave Before"));
		World.Thing<PersonalCaveState>("Cave After");
		PlayerStates.isCyborg = "True";
		Host.Click(shop.gameObject);
		Host.Frame();
		Host.Frame();
		Assert.Equal("SELECT YOUR PURCHASE:\n(1) 10 [GOLD]\nFOR: (100 MDP)\n(2) [EXTRA WALLET]\nFOR: (200 MDP)\n(3) TRASH DISPOSAL ROOM\nFOR: (350 MDP)\n(5) EXIT\n\n(H) HACK: [WALLET]-[PISS UPGRADE]\n", text.GetComponent<GUIText>().text);
		Assert.NotNull(GameObject.Find("Cave After"));
		// The hack gives the wallet and the piss upgrade together, making PissUpgrades 2 and
		// storing MDMachineHacked.
		World.Key("h");
		Closed(text, "DOES NOT COMPUTE");
		Assert.Equal("> YOU GOT A [WALLET] AND [PISS UPGRADE]! YOU CAN NOW CARRY UP TO 200 [GOLD] AND 200 [PISS]! BETTER GET COLLECTING!", ActionBox.dialogue);
		Assert.Equal("True", PlayerPrefs.GetString("MDMachineHacked"));
		Assert.Equal(2, PlayerPrefs.GetInt("PissUpgrades"));
	}

	[Fact]
	public void TheArchaeologistDigsOpenTheGratesInTurn()
	{
		var shop = Shop<Archaeologist, ArchaeologistText>("archaeologistMenu", "archaeologistText", out var text);
		shop.alphaGrate = new GameObject("Alpha");
		shop.betaGrate = new GameObject("Beta");
		shop.omegaGrate = new GameObject("Omega");
		World.Thing<CityGrateAlphaState>("Alpha Before");
		Host.Frame();
		Host.Click(shop.gameObject);
		Opened(text, "I AM AN ARCHAEOLOGIST!");
		Host.Frame();
		Assert.Equal("START A NEW DIG? (10 [GOLD])\n(Y) / (N)", text.GetComponent<GUIText>().text);
		World.Key("y");
		Closed(text, "YOU DON'T HAVE ENOUGH GOLD!");
		// 20 gold pays for two 10-gold digs. Each loop starts a dig and gets the wait line, is
		// still digging 3 days later, and finishes one day after that, when the next click can
		// start a new dig.
		PlayerStates.gold = 20;
		for (int dig = 0; dig < 2; dig++)
		{
			Host.Click(shop.gameObject);
			World.Key("y");
			Closed(text, "I'LL GET RIGHT ON IT!");
			Host.Click(shop.gameObject);
			Assert.Contains("GIMME SOME TIME", TextBox.dialogue);
			Schedule.day += 3;
			Host.Frame();
			Assert.Equal("True", PlayerPrefs.GetString("IsDigging"));
			Schedule.day++;
			Host.Frame();
		}
		// The two digs open Alpha and then Beta, but not Omega. Alpha's Before object is gone, and
		// of the new state objects only the one for an open grate stays.
		Assert.Equal("True", PlayerPrefs.GetString("CityGrateAlphaOpen"));
		Assert.Equal("> CITY RUINS BETA HAVE BEEN UNLOCKED!", ActionBox.dialogue);
		Assert.Equal("False", PlayerPrefs.GetString("CityGrateOmegaOpen", "False"));
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
		Assert.Null(GameObject.Find("Alpha Before"));
		World.Thing<CityGrateAlphaState>("Alpha After");
		World.Thing<CityGrateOmegaState>("Omega After");
		Host.Frame();
		Assert.NotNull(GameObject.Find("Alpha After"));
		Assert.Null(GameObject.Find("Omega After"));
	}

	[Fact]
	public void LeyakTradesTheTape()
	{
		var shop = Shop<Leyak, LeyakText>("leyakMenu", "leyakText", out var text);
		// Without the tape, Leyak only hints and no menu opens. With an unsigned tape, answering
		// no closes the menu; a signed tape trades for 100 gold and the key and clears HasTape,
		// and after that Leyak has nothing more.
		Host.Click(shop.gameObject);
		Assert.Contains("I'VE HEARD RUMORS", TextBox.dialogue);
		Assert.False(text.activeSelf);
		PlayerStates.hasTape = "True";
		Host.Click(shop.gameObject);
		Opened(text, "HOW DOES 100 GOLD SOUND?");
		World.Key("n");
		Closed(text, "THAT'S DISAPPOINTING");
		PlayerStates.tapeSigned = "True";
		Host.Click(shop.gameObject);
		Opened(text, "THE KEYS TO MY HOUSE");
		Host.Frame();
		Assert.Equal("TRADE SIGNED TAPE\nFOR: [LEYAK HOUSE KEY]\n100 [GOLD]\n(Y)/(N)?", text.GetComponent<GUIText>().text);
		World.Key("y");
		Closed(text, "HERE'S YOUR STUFF");
		Assert.Contains("[LEYAK HOUSE KEY]", ActionBox.dialogue);
		Assert.Equal(100, PlayerPrefs.GetInt("Gold"));
		Assert.Equal("True", PlayerPrefs.GetString("HasLeyakKey"));
		Assert.Equal("False", PlayerPrefs.GetString("HasTape"));
		Host.Click(shop.gameObject);
		Assert.Contains("EVEN MORE EMPTY", TextBox.dialogue);
	}
}
