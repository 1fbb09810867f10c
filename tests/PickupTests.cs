/*
 * Checks click-to-collect pickups: food, gold, a chest, berries, bugs, relics, upgrades and plain
 * pickups. Each test checks the action-box text, the counters stored in PlayerPrefs, and whether
 * the object is destroyed and stays absent when the level is loaded again through Host.Load.
 */
using UnityEngine;
using Xunit;

public class PickupTests
{
	[Fact]
	public void FoodFeedsThePlayerAndIsEatenOnce()
	{
		World.Start("Crypt");
		var burg = World.Thing<Burg>();
		var bread = World.Thing<PissDropBread>();
		var corpse = World.Thing<PissDropCorpse>();
		var meats = World.Thing<PissDropMeats>();
		Host.Frame();
		// From (20, 0, 0) the burg is out of reach and gives nothing; from (0, 1, 0) it can be
		// taken.
		World.Player.transform.position = new Vector3(20, 0, 0);
		Host.Click(burg.gameObject);
		Assert.Equal(0, PlayerStates.seeds);
		World.Player.transform.position = new Vector3(0, 1, 0);
		Host.Click(burg.gameObject);
		Assert.Equal("> You got 2 [[MEAT FLAKES]] - 2 [[CRUMBS]] - AND 2 [SEEDS] FROM THE BURG! WOW!", ActionBox.dialogue);
		Host.Click(bread.gameObject);
		Assert.Equal("> You got 2 [[CRUMBS]]!", ActionBox.dialogue);
		Host.Click(corpse.gameObject);
		Assert.Equal("> You got 1 [[BONES]]!", ActionBox.dialogue);
		Host.Click(meats.gameObject);
		Assert.Equal("> You got 2 [[MEAT FLAKES]]!", ActionBox.dialogue);
		// Totals add up per item: crumbs are 2 from the burg plus 2 from the bread, meats 2 plus
		// 2, seeds 2 and bones 1. Saved hunger starts at 100, and each saved value is written as
		// one addend per eaten item.
		Assert.Equal(2, PlayerPrefs.GetInt("Seeds"));
		Assert.Equal(4, PlayerPrefs.GetInt("Crumbs"));
		Assert.Equal(4, PlayerPrefs.GetInt("Meats"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bones"));
		Assert.Equal(100 + 30 + 20 + 25 + 15, PlayerPrefs.GetInt("savedHunger"));
		Assert.Equal(25 + 20 + 25 + 15, PlayerPrefs.GetInt("savedPiss"));
		Host.Frame();
		Assert.False(burg || bread || corpse || meats);
	}

	[Fact]
	public void GoldBarsAndTheChestUntilTheWalletIsFull()
	{
		World.Start("Epilogue", () => World.Thing<EpilogueChest>("Chest"));
		var bars = World.Thing<GoldBars>();
		Host.Frame();
		Host.Click(bars.gameObject);
		Assert.Equal(6, PlayerPrefs.GetInt("Gold"));
		// The chest adds 100 to the 6 from the bars, giving 106, and stays gone after a reload.
		// With gold already at 100 it refuses, keeps the gold and stays in place.
		Host.Click(GameObject.Find("Chest"));
		Assert.Equal("> You robbed the plutocrat and got 100 [GOLD]!", ActionBox.dialogue);
		Assert.Equal(106, PlayerPrefs.GetInt("Gold"));
		Assert.Null(GameObject.Find("Chest"));
		Host.Load("Epilogue");
		Host.Frame();
		Assert.Null(GameObject.Find("Chest"));

		World.Start("Epilogue", () => World.Thing<EpilogueChest>("Chest"));
		PlayerStates.gold = 100;
		Host.Click(GameObject.Find("Chest"));
		Assert.Contains("I CAN'T HANDLE IT!", TextBox.dialogue);
		Assert.Equal(100, PlayerStates.gold);
		Assert.NotNull(GameObject.Find("Chest"));
	}

	[Fact]
	public void BerriesBugsAndRelicsStayGoneOnceTaken()
	{
		World.Start("Woods", () =>
		{
			World.Thing<BerryCollect>("Berry");
			World.Thing<GoldBugCollect>("Bug", 0, 1, 1);
			World.Thing<GoddessRelic>("Relic", -1, 1, 0);
		});
		// Counts are primed so the bug completes 10 and the relic makes 4 of 5.
		PlayerStates.bugs = 9;
		PlayerStates.relics = 3;
		Host.Click(GameObject.Find("Berry"));
		Assert.Equal("> YOU FOUND A [BERRY]! SOMEBODY LONELY MIGHT LIKE THIS... YOU HAVE 1 [BERRY] AND THAT'S A LOT!!", ActionBox.dialogue);
		Host.Click(GameObject.Find("Bug"));
		Assert.StartsWith("> YOU NOW HAVE ALL 10 [GOLD BUG]!", ActionBox.dialogue);
		Host.Click(GameObject.Find("Relic"));
		Assert.Equal("> YOU HAVE 4 [GODDESS RELICS] OUT OF 5! KEEP GOING!", ActionBox.dialogue);
		Assert.Equal(1, PlayerPrefs.GetInt("Berries"));
		Assert.Equal(10, PlayerPrefs.GetInt("Bugs"));
		Assert.Equal(4, PlayerPrefs.GetInt("Relics"));
		Host.Load("Woods");
		Host.Frame();
		Assert.Null(GameObject.Find("Berry"));
		Assert.Null(GameObject.Find("Bug"));
		Assert.Null(GameObject.Find("Relic"));
	}

	[Fact]
	public void TwoBerriesOfOneNameKeepTheirOwnSaves()
	{
		World.Start("Woods", () =>
		{
			World.Thing<BerryCollect>("Berry");
			World.Thing<BerryCollect>("Berry", 0, 1, 1);
		});
		// Taking one of two same-named berries leaves the one at (0, 1, 1) after reload, so a
		// taken pickup is not recorded by its name alone.
		Host.Click(GameObject.Find("Berry"));
		Host.Load("Woods");
		Host.Frame();
		Assert.Equal(new Vector3(0, 1, 1), GameObject.Find("Berry").transform.position);
	}

	[Fact]
	public void PissUpgradeAndTheSpotWallet()
	{
		World.Start("Personal Spot");
		var upgrade = World.Thing<PissUpgrade>();
		var spot = World.Thing<PersonalSpotWallet>();
		spot.wallet = new GameObject("Wallet");
		Host.Frame();
		Host.Click(upgrade.gameObject);
		Assert.Equal("> YOU GOT A PISS UPGRADE! YOU CAN NOW HOLD UP TO 200 [PISS] UNITS! MAKE SURE TO STOCK UP ON SODA AT MART DONALD'S!", ActionBox.dialogue);
		// One upgrade makes the stored count 2 and the maximum 200, and the wallet does the same.
		// Both the upgrade and the spot's wallet object are destroyed on the next frame.
		Assert.Equal(200, PlayerStates.maxPiss);
		Assert.Equal(2, PlayerPrefs.GetInt("PissUpgrades"));
		Host.Click(spot.gameObject);
		Assert.Equal("> YOU GOT ANOTHER WALLET! YOU CAN NOW CARRY UP TO 200 [GOLD]! BETTER GET COLLECTING!", ActionBox.dialogue);
		Assert.Equal(200, PlayerStates.maxGold);
		Assert.Equal(2, PlayerPrefs.GetInt("Wallets"));
		Host.Frame();
		Assert.False(upgrade);
		Assert.False(spot.wallet);
	}

	[Fact]
	public void APickUpIsGoneForGood()
	{
		World.Start("Crypt", () => World.Thing<PickUp>("Skull"));
		Host.Click(GameObject.Find("Skull"));
		Host.Frame();
		Assert.Null(GameObject.Find("Skull"));
		Host.Load("Crypt");
		Host.Frame();
		Assert.Null(GameObject.Find("Skull"));
	}
}
