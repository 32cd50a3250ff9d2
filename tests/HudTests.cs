using System;
using System.IO;
using UnityEngine;
using Xunit;

//the game keeps its state in statics, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HudTests
{
	static string[] lines(Instructor hud)
	{
		return new string[] { hud.line1.text, hud.line2.text, hud.line3.text };
	}

	[Fact]
	public void FlashScrollsTheLinesAndHidesThemAfterTheirTime()
	{
		HudScene scene = new HudScene();
		Instructor hud = scene.instructor;
		Assert.Same(hud, Instructor.self);
		Assert.False(hud.driftLabel.gameObject.activeSelf);
		Assert.Equal(new string[] { "", "", "" }, lines(hud));

		Instructor.flash("A");
		Instructor.flash("B");
		Instructor.flash("C");
		Assert.Equal(new string[] { "C", "B", TT.alpha("A") }, lines(hud));
		scene.play(3f);
		Assert.True(hud.line3.gameObject.activeSelf);
		scene.play(0.2f);
		Assert.False(hud.line1.gameObject.activeSelf);

		Instructor.flash("D");
		Instructor.stopFlashing();
		scene.play(0.2f);
		Assert.True(hud.line1.gameObject.activeSelf);
		scene.play(0.1f);
		Assert.False(hud.line1.gameObject.activeSelf);

		Instructor.showingUnlock = true;
		Instructor.flash("E");
		Assert.Equal("D", hud.line1.text);
		Instructor.flash("F", false, true);
		Assert.Equal("F", hud.line1.text);
	}
}
