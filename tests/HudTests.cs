/*
 * xUnit tests of the HUD's flashing lines, car choice, pause, hints, frame counter, controls and
 * hide conditions. Each test builds a fresh HudScene, which clears objects and resets statics. It
 * then sets flags or fields, plays frames and checks what the widgets hold. driftingRace is shared
 * with RaceHudTests.
 */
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

	//half a second into a race, the player drifting at 10 m/s with rival 1 beside it
	public static HudScene driftingRace()
	{
		HudScene scene = new HudScene();
		scene.startRace();
		scene.speed = 10f;
		scene.player.drifting = true;
		scene.player.competitor.cachedVehicleDistances[1] = 50f;
		scene.player.competitor.cachedVehicleAngles[1] = 0.5f;
		// 0.5 s is 15 frames, at a third of a metre each.
		scene.play(0.5f);
		return scene;
	}

	[Fact]
	public void FlashScrollsTheLinesAndHidesThemAfterTheirTime()
	{
		HudScene scene = new HudScene();
		Instructor hud = scene.instructor;
		// Building the scene must already have set Instructor.self.
		Assert.Same(hud, Instructor.self);
		Assert.False(hud.driftLabel.gameObject.activeSelf);
		Assert.Equal(new string[] { "", "", "" }, lines(hud));

		Instructor.flash("A");
		Instructor.flash("B");
		Instructor.flash("C");
		// The newest flash goes on line1 and the oldest moves to line3, dimmed with TT.alpha.
		Assert.Equal(new string[] { "C", "B", TT.alpha("A") }, lines(hud));
		// The lines are still up after 90 frames and gone 6 frames later.
		scene.play(3f);
		Assert.True(hud.line3.gameObject.activeSelf);
		scene.play(0.2f);
		Assert.False(hud.line1.gameObject.activeSelf);

		Instructor.flash("D");
		// After stopFlashing, D must still be showing at 0.2 s and be gone by 0.3 s.
		Instructor.stopFlashing();
		scene.play(0.2f);
		Assert.True(hud.line1.gameObject.activeSelf);
		scene.play(0.1f);
		Assert.False(hud.line1.gameObject.activeSelf);

		// While showingUnlock is set, a plain flash leaves line1 alone; a third argument of true
		// replaces it anyway.
		Instructor.showingUnlock = true;
		Instructor.flash("E");
		Assert.Equal("D", hud.line1.text);
		Instructor.flash("F", false, true);
		Assert.Equal("F", hud.line1.text);
	}

	[Fact]
	public void TryCarSelectsOnlyUnlockedCars()
	{
		HudScene scene = new HudScene();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// The console is captured because the car choice is checked through the analytics lines it
		// writes.
		Console.SetOut(log);
		VehicleManager.selectedVehicle = 5;
		scene.hud.SetActive(false);

		Instructor.tryCar(0);
		Assert.Equal(0, VehicleManager.selectedVehicle);
		Assert.True(scene.hud.activeSelf);
		Assert.Contains("Player chose car 0", log.ToString());
		// After the constructor's one frame Time.time is 1/30, so tryCar(0) must have pushed the
		// interstitial 60 s past that.
		Assert.Equal(Time.time + 60f, GameManager.Instance.nextInterstitialTime);

		Instructor.tryCar(3);
		Assert.Equal(0, VehicleManager.selectedVehicle);
		Assert.Contains("Player chose LOCKED car 3", log.ToString());
		Console.SetOut(console);
		Assert.Equal(TT.red("LOCKED!"), scene.instructor.line1.text);
		Assert.Equal("", scene.instructor.line2.text);

		// Passing true as the second argument must select locked car 3.
		Instructor.tryCar(3, true);
		Assert.Equal(3, VehicleManager.selectedVehicle);
	}

	[Fact]
	public void SetCarOpensTheGarageOnThatCar()
	{
		HudScene scene = new HudScene();
		scene.instructor.setCar(4);
		Assert.False(scene.hud.activeSelf);
		Assert.True(scene.garage.activeSelf);
		// setCar must hand car 4 over through autoLoadCarID. Moo_Purchase.OnEnable takes it when
		// the garage opens and sets it back to -1.
		Assert.Equal(4, scene.purchase.currentCarID);
		Assert.Equal(-1, Moo_Purchase.autoLoadCarID);
	}

	[Fact]
	public void PauseSwapsThePauseAndInGameObjects()
	{
		HudScene scene = new HudScene();
		Instructor hud = scene.instructor;
		Instructor.flash("A");
		FrameTicker.doingPause = true;
		scene.play(2 * HudScene.frameTime);
		Assert.True(hud.pauseMenuStuff[0].activeSelf);
		Assert.False(hud.inGameStuff[0].activeSelf);
		Assert.False(hud.line1.gameObject.activeSelf);

		FrameTicker.doingPause = false;
		scene.play(HudScene.frameTime);
		Assert.False(hud.pauseMenuStuff[0].activeSelf);
		Assert.True(hud.inGameStuff[0].activeSelf);
	}

	[Fact]
	public void EachExampleShowsItsOwnHint()
	{
		HudScene scene = new HudScene();
		Instructor hud = scene.instructor;
		GameObject[] hints = { hud.boostText_Touch, hud.boostText2_Touch, hud.driftText_Touch, hud.driftText2_Touch };
		for (int i = 0; i < 4; i++)
		{
			RaceManager.doingBoostExample = i == 0;
			RaceManager.doingBoostExample2 = i == 1;
			RaceManager.doingDriftExample = i == 2;
			RaceManager.doingDriftExample2 = i == 3;
			// After 6 frames the hint is still off and after 9 it is on, so each hint appears
			// between 0.2 and 0.3 s into its example.
			scene.play(0.2f);
			Assert.False(hints[i].activeSelf);
			scene.play(0.1f);
			for (int j = 0; j < 4; j++)
			{
				Assert.Equal(i == j, hints[j].activeSelf);
			}

			RaceManager.doingBoostExample = RaceManager.doingBoostExample2 = RaceManager.doingDriftExample = RaceManager.doingDriftExample2 = false;
			// Within one frame of every flag clearing, all four hints must be off.
			scene.play(HudScene.frameTime);
			Assert.DoesNotContain(hints, hint => hint.activeSelf);
		}
	}

	[Fact]
	public void LiteModeCountsFramesEachSecond()
	{
		HudScene scene = new HudScene();
		UILabel fips = scene.instructor.fips;
		Assert.False(fips.gameObject.activeSelf);

		GameManager.liteMode = true;
		scene.play(1f);
		// The text after the four-character FiPS prefix starts with the first second's count,
		// followed by five zeros.
		string first = fips.text.Substring(4).Split(',')[0];
		Assert.Equal("FiPS" + first + ",0,0,0,0,0", fips.text);
		//frame times add up in floats, so a second holds 30 frames give or take one
		scene.play(1f);
		// The second second's count goes in front, pushing the first one along.
		Assert.Matches("^FiPS(29|30|31)," + first + ",0,0,0,0$", fips.text);
	}

	[Fact]
	public void TouchAndTiltObjectsFollowTheControls()
	{
		HudScene scene = new HudScene();
		GameObject touch = scene.instructor.touchOnlyObjects[0];
		GameObject tilt = scene.instructor.tiltOnlyObjects[0];
		Assert.True(touch.activeSelf);
		Assert.False(tilt.activeSelf);

		CarMain.accelerometerControls = true;
		scene.play(HudScene.frameTime);
		Assert.False(touch.activeSelf);
		Assert.True(tilt.activeSelf);
	}

	[Fact]
	public void EachHideConditionTakesTheDriftLabelGaugeAndMarkersOff()
	{
		// Each condition alone, on a drifting race with rival 1 in view, must hide the drift label
		// and the gauge and disable rival 1's marker.
		Action<HudScene>[] conditions =
		{
			scene => ClearSettings.inScreenieMode = true,
			scene => Moo_MissionStart.doingIntro = true,
			scene => RaceManager.midRace = false,
			scene => Motorcycle_Controller.playerCar = null,
			scene => Moo_Settings.showing = true,
			scene => FrameTicker.doingTutorial = true,
			scene => RaceManager.doingTutorialEffect = true,
			scene => scene.player.doingTimeeffects = true,
			scene => scene.player.doingCinematic = true,
		};
		foreach (Action<HudScene> condition in conditions)
		{
			// A new scene for each condition, because the constructor resets the flags the
			// previous condition set.
			HudScene scene = driftingRace();
			Instructor hud = scene.instructor;
			Assert.True(hud.driftLabel.gameObject.activeSelf && hud.fuelSpriteBG.gameObject.activeSelf && hud.anchorSprites[1].enabled);

			condition(scene);
			scene.play(HudScene.frameTime);
			Assert.False(hud.driftLabel.gameObject.activeSelf);
			Assert.False(hud.fuelSpriteBG.gameObject.activeSelf);
			Assert.False(hud.anchorSprites[1].enabled);
		}
	}

	[Fact]
	public void KeepObjectAwakeTurnsItsTargetBackOn()
	{
		HudScene scene = new HudScene();
		scene.keepAwake.targetObject.SetActive(false);
		// One frame is enough for KeepObjectAwake to turn its target back on.
		scene.play(HudScene.frameTime);
		Assert.True(scene.keepAwake.targetObject.activeSelf);
	}
}
