using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void J5_TextBoxAndActionBoxShowWhatScriptsSet()
	{
		World.Start("Crypt");
		var mewl = World.Thing<Mewl>();
		mewl.dialogue = "> (MEWL) SAYS: \"MEW\"";
		var gold = World.Thing<GoldBars>("Gold Bars", 0, 1, 1);
		Host.Frame();
		Assert.True(World.Shows("> WELCOME TO THE 'SEIKLUS CRYPT' - AN UNFORGETTABLE EXPERIENCE IN ACTIVE LEARNING"));
		Host.Click(mewl.gameObject);
		Host.Click(gold.gameObject);
		Host.Frame();
		Assert.Contains(Host.screen, d => d.kind == "box" && d.rect.y > 0 && d.text == "> (MEWL) SAYS: \"MEW\"");
		Assert.Contains(Host.screen, d => d.kind == "box" && d.rect.y == 0 && d.text == "> You got 6 [[GOLD BARS]]!");
		Host.Load("The Final Showdown");
		Host.Frame();
		Assert.Equal(new[] { "> (MEWL) SAYS: \"MEW\"" }, Host.screen.Where(d => d.kind == "box").Select(d => d.text));
	}
}
