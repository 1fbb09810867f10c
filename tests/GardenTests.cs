/*
 * Tests for the garden, holy-bowl and piss-reaction scripts. Garden is passed to World.Start as a
 * setup, so the menu, the plot and its four roots exist when the level starts. A root is not found
 * until a number key in the plot's menu plants it. Growth is driven by setting Schedule.day and
 * running a frame, and persistence is checked by reloading with Host.Load and seeing which objects
 * come back.
 */
using UnityEngine;
using Xunit;

public class GardenTests
{
	/// <summary>The garden level: the planting menu and one plot with its four roots, as a level holds them.</summary>
	static void Garden()
	{
		World.Menu("plantSelectionMenu", "Text").AddComponent<PlantSelectionMenu>();
		var plot = World.Thing<GardenPlot>("Plot");
		var apple = World.Thing<Apple>("Apple Root", 1, 0, 0);
		apple.appleBush = World.Hidden("Apple Bush");
		var meat = World.Thing<Meat>("Meat Root", 1, 0, 0);
		meat.meatHedron = World.Hidden("Meat Hedron");
		var bread = World.Thing<Bread>("Bread Root", 1, 0, 0);
		bread.breadBush = World.Hidden("Bread Bush");
		var corpse = World.Thing<Corpse>("Corpse Root", 1, 0, 0);
		corpse.corpseFull = World.Hidden("Corpse Full");
		corpse.bartFull = World.Hidden("Bart Full");
		corpse.bartHead = World.Hidden("Bart Head");
		plot.appleRoot = apple.gameObject;
		plot.meatRoot = meat.gameObject;
		plot.breadRoot = bread.gameObject;
		plot.corpseRoot = corpse.gameObject;
	}

	[Fact]
	public void ASeedPlantedInThePlotGrowsAnAppleBush()
	{
		World.Start("Garden", Garden);
		var plot = GameObject.Find("Plot");
		var text = plot.GetComponent<GardenPlot>().appleRoot;
		Assert.Null(GameObject.Find("Apple Root"));
		Host.Click(plot);
		Assert.False(CharacterMotor.canControl);
		Host.Frame();
		Assert.Equal("(1) PLANT [SEED]\n(2) PLANT [MEAT]\n(3) PLANT [CRUMB]\n(4) PLANT [BONE]\n(5) EXIT", GameObject.Find("Text").GetComponent<GUIText>().text);
		// The seed is given only after the menu opens; planting spends it and saves 0 under Seeds,
		// where the default of -1 would show that nothing was saved.
		PlayerStates.seeds = 1;
		World.Key("1");
		Assert.True(CharacterMotor.canControl);
		Assert.Null(GameObject.Find("Plot"));
		Assert.NotNull(GameObject.Find("Apple Root"));
		Assert.Equal(0, PlayerPrefs.GetInt("Seeds", -1));
		// By day 3 the apple root has become the bush and ActionBox announces it; after a reload
		// the plot stays gone.
		Schedule.day = 3;
		Host.Frame();
		Assert.NotNull(GameObject.Find("Apple Bush"));
		Assert.Null(GameObject.Find("Apple Root"));
		Assert.Equal("> CHECK YOUR GARDEN! NEW FOOD APPEARS.", ActionBox.dialogue);
		Host.Load("Garden");
		Host.Frame();
		Assert.Null(GameObject.Find("Plot"));
	}

	[Fact]
	public void RefusalsExitAndEachCropsGrowingTime()
	{
		World.Start("Garden", Garden);
		var plot = GameObject.Find("Plot").GetComponent<GardenPlot>();
		Host.Click(plot.gameObject);
		World.Key("2");
		Assert.Equal("> YOU DON'T HAVE ANY [MEATS]", TextBox.dialogue);
		Assert.True(CharacterMotor.canControl);
		Host.Click(plot.gameObject);
		World.Key("5");
		Assert.Null(GameObject.Find("Text"));
		Assert.True(CharacterMotor.canControl);
		// A second plot with its own apple root: planting from it shows only its own root and
		// leaves the first plot in place.
		var other = World.Thing<GardenPlot>("Plot F", 0, 1, 1);
		other.appleRoot = World.Hidden("Apple Root F");
		Host.Frame();
		Host.Click(other.gameObject);
		PlayerStates.seeds = 1;
		World.Key("1");
		Assert.NotNull(GameObject.Find("Apple Root F"));
		Assert.Null(GameObject.Find("Apple Root"));
		Assert.NotNull(GameObject.Find("Plot"));
		Assert.Equal(0, PlayerStates.seeds);
		// The other roots are switched on by hand to time their growth. Meat is absent on day 3
		// and grown on day 4, and bread is grown on day 5. The corpse root, given a piss amount of
		// 25, shows Bart Head and by day 6 has become Bart Full rather than Corpse Full.
		plot.meatRoot.SetActive(true);
		plot.breadRoot.SetActive(true);
		plot.corpseRoot.SetActive(true);
		World.Piss(plot.corpseRoot, 25);
		Host.Frame();
		Assert.NotNull(GameObject.Find("Bart Head"));
		Schedule.day = 3;
		Host.Frame();
		Assert.Null(GameObject.Find("Meat Hedron"));
		Schedule.day = 4;
		Host.Frame();
		Assert.NotNull(GameObject.Find("Meat Hedron"));
		Assert.Null(GameObject.Find("Bread Bush"));
		Schedule.day = 5;
		Host.Frame();
		Assert.NotNull(GameObject.Find("Bread Bush"));
		Schedule.day = 6;
		Host.Load("Garden");
		Host.Frame();
		Assert.NotNull(GameObject.Find("Bart Full"));
		Assert.Null(GameObject.Find("Corpse Full"));
	}

	[Fact]
	public void TheHolyBowlPaysOnceADay()
	{
		World.Start("Temple", () =>
		{
			var other = World.Thing<HolyBowlPiss>("Other Bowl", 2, 1, 0);
			other.bowlObj = other.gameObject;
			other.pissInBowl = World.Hidden("Other Piss");
			var made = World.Thing<HolyBowlPiss>("Holy Bowl");
			made.bowlObj = made.gameObject;
			made.pissInBowl = World.Hidden("Piss In Bowl");
			World.Thing<GoldBugTemple>("Priestess", 0, 1, 1);
		});
		var bowl = GameObject.Find("Holy Bowl");
		Host.Click(GameObject.Find("Priestess"));
		Assert.Contains("HAVE YOU COME TO WORSHIP TODAY?", TextBox.dialogue);
		// An amount of 20 shows the piss in the bowl; 50 in all pays 50 gold, saves it and removes
		// the bowl.
		World.Piss(bowl, 20, true);
		Host.Frame();
		Assert.NotNull(GameObject.Find("Piss In Bowl"));
		World.Piss(bowl, 30, true);
		Host.Frame();
		Assert.Contains("YOU RECEIVE 50 [GOLD]!", TextBox.dialogue);
		Assert.Equal(50, PlayerPrefs.GetInt("Gold"));
		Assert.False(bowl);
		Host.Click(GameObject.Find("Priestess"));
		Assert.Contains("ALREADY RECEIVED YOUR BLESSING", TextBox.dialogue);
		Host.Load("Temple");
		Host.Frame();
		Assert.Null(GameObject.Find("Holy Bowl"));
		Assert.Equal(50, PlayerStates.gold);
		// On day 2 the bowl is back, but 49 pays nothing, so the 50 from day 1 is not carried
		// over.
		Schedule.day = 2;
		Host.Load("Temple");
		Host.Frame();
		World.Piss(GameObject.Find("Holy Bowl"), 49, true);
		Host.Frame();
		Assert.Equal(50, PlayerStates.gold);
	}

	[Fact]
	public void PissFillsThePeeHoleThenShowsTheBug()
	{
		World.Start("Crypt");
		var fill = World.Thing<PeeHoleFill>();
		fill.empty = new Texture2D(1, 1);
		fill.full = new Texture2D(1, 1);
		fill.hole = new GameObject("Hole");
		var hole = fill.hole.AddComponent<Renderer>();
		fill.bug = World.Hidden("Bug");
		Host.Frame();
		World.Piss(fill.gameObject, 10, true);
		Host.Frame();
		// An amount of 10 raises the hole to y 0.05 and gives it the full texture; 50 in all
		// raises it to 0.4, shows the bug and deactivates the filler.
		Assert.Equal(0.05f, fill.hole.transform.localPosition.y);
		Assert.Equal(fill.full, hole.material.mainTexture);
		World.Piss(fill.gameObject, 40, true);
		Host.Frame();
		Assert.Equal(0.4f, fill.hole.transform.localPosition.y);
		Assert.NotNull(GameObject.Find("Bug"));
		Assert.False(fill.gameObject.activeSelf);
	}

	[Fact]
	public void ThePissManiacShrinksTalksAndTurnsIntoABug()
	{
		World.Start("Pilgrime Village", () => World.Thing<PissManiacShrink>("Piss Maniac").bug = World.Hidden("Gold Bug"));
		var maniac = GameObject.Find("Piss Maniac");
		World.Piss(maniac, 5);
		Host.Frame();
		// An amount of 5 shrinks the maniac to scale (1.25, 2.6, 0.001). Forty-five more hits of 1
		// turn it into the gold bug, which stays after a reload while the maniac does not.
		Assert.Equal(new Vector3(1.25f, 2.6f, 0.001f), maniac.transform.localScale);
		Assert.Contains("WHAT ARE YOU DOING?", TextBox.dialogue);
		for (int hit = 0; hit < 45; hit++)
		{
			World.Piss(maniac, 1);
			Host.Frame();
		}
		Assert.Contains("I AM NOTHING BUT A GOLDEN BUG!", TextBox.dialogue);
		Assert.False(maniac);
		Assert.NotNull(GameObject.Find("Gold Bug"));
		Host.Load("Pilgrime Village");
		Host.Frame();
		Assert.Null(GameObject.Find("Piss Maniac"));
		Assert.NotNull(GameObject.Find("Gold Bug"));
	}

	[Theory]
	[InlineData(typeof(PissOnCharacter))]
	[InlineData(typeof(PissOnCharacter_Backup))]
	public void PissMayMakeACharacterDropItsItemOnceADay(System.Type type)
	{
		World.Start("Pilgrime Village");
		var go = new GameObject("Pilgrime");
		go.transform.position = new Vector3(1, 1, 0);
		// The component type is a test parameter, so AddComponent is called through reflection and
		// the fields, which both types have, are set through dynamic.
		dynamic character = go.GetType().GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
		character.pissItem = Host.Prefab("Bone");
		character.pissDialogueNoItem = "> NOTHING LEFT";
		character.pissDialogueItemUnobtained = "> NOT TODAY";
		Host.Frame();
		// World.Roll decides each roll. Above 3 gives the not-today line and 3 or less drops the
		// Bone. After the drop, a hit finds nothing left, and the saved day under the object's
		// SaveName key is 1.
		World.Roll(r => r > 3);
		World.Piss(go, 1);
		Assert.Equal("> NOT TODAY", TextBox.dialogue);
		World.Roll(r => r <= 3);
		World.Piss(go, 1);
		Assert.NotNull(GameObject.Find("Bone(Clone)"));
		World.Roll(r => r <= 3);
		World.Piss(go, 1);
		Assert.Equal("> NOTHING LEFT", TextBox.dialogue);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveName.id(go, "dayPissedOn")));
	}

	[Fact]
	public void PissActivatesTheOtherAndOtherHitsDestroy()
	{
		World.Start("Crypt");
		var activate = World.Thing<ActivateOtherOnPiss>();
		activate.pissItem = World.Hidden("Piss Item");
		var glass = World.Thing<DestroyOnCollision>("Glass");
		var rock = new GameObject("Rock");
		rock.AddComponent<Rigidbody>().isKinematic = true;
		Host.Frame();
		World.Piss(activate.gameObject, 1);
		Assert.NotNull(GameObject.Find("Piss Item"));
		// Piss shows the hidden item and deactivates the object that was hit.
		Assert.False(activate.gameObject.activeSelf);
		World.Piss(glass.gameObject, 1);
		// Neither piss nor a bump from the player breaks the glass. A collision with the kinematic
		// rock destroys the glass and makes the rock non-kinematic.
		Host.Collide(glass.gameObject, World.Player);
		Host.Frame();
		Assert.True(glass);
		Host.Collide(glass.gameObject, rock);
		Host.Frame();
		Assert.False(glass);
		Assert.False(rock.GetComponent<Rigidbody>().isKinematic);
	}
}
