/*
 * Tests the race, mission and free-roam readouts in the side labels, the rivals' markers, the
 * drift label and the boost gauge. startMission makes a 60 s mission with five pickup locations.
 * Its startTime is set back so that getTimeLeft returns the time left that the test asks for.
 */
using System;
using UnityEngine;
using Xunit;

public class RaceHudTests
{
	static MissionManager startMission(float inTimeLeft)
	{
		MissionManager mission = new GameObject("Mission").AddComponent<MissionManager>();
		mission.timeLimit = 60f;
		// With inTimeLeft 25 at Time.time 1/30, startTime is 1/30 - 35, so 60 - 35 leaves 25.
		mission.startTime = Time.time - (60f - inTimeLeft);
		mission.pickup_locations = new Transform[5];
		MissionManager.currentMission = mission;
		MissionManager.lastMission = mission;
		return mission;
	}

	[Fact]
	public void RaceShowsLapAndPlace()
	{
		HudScene scene = new HudScene();
		Instructor hud = scene.instructor;
		Competitor[] competitors = scene.race.competitors;
		scene.startRace();
		competitors[0].lapDistance = 50f;
		competitors[1].lapDistance = 100f;
		competitors[2].currentLap = 1;
		// The player is at 50 on lap 0. Rival 1 is ahead on the same lap at 100, rival 2 is a lap
		// ahead and rivals 3 to 5 sit at 0. That gives place 2, shown as POS 3/6, while lap 0
		// shows as LAP 1/3.
		scene.play(0.1f);
		Assert.Equal("LAP 1/3", hud.lbl_RIGHT.text);
		Assert.Equal("POS 3/6", hud.lbl_LEFT.text);

		competitors[0].currentLap = 2;
		// On lap 2 nobody is on a later lap or further along lap 2, so the place is 0 and the HUD
		// shows POS 1/6.
		scene.play(0.1f);
		Assert.Equal(TT.red("LAST LAP!"), hud.line1.text);
		Assert.Equal("LAP 3/3", hud.lbl_RIGHT.text);
		Assert.Equal("POS 1/6", hud.lbl_LEFT.text);
		Assert.True(hud.lbl_RIGHT.gameObject.activeSelf && hud.lbl_LEFT.gameObject.activeSelf);

		RaceManager.isTutorialRace = true;
		Instructor.forceTick = true;
		// With forceTick set, one frame must switch both labels to the tutorial's single lap and
		// single rider.
		scene.play(HudScene.frameTime);
		Assert.Equal("LAP 1/1", hud.lbl_RIGHT.text);
		Assert.Equal("POS 1/1", hud.lbl_LEFT.text);

		Moo_MissionStart.doingIntro = true;
		// During the intro both labels must be emptied.
		scene.play(HudScene.frameTime);
		Assert.Equal("", hud.lbl_RIGHT.text);
		Assert.Equal("", hud.lbl_LEFT.text);
	}

	[Fact]
	public void MarkersShowRivalsInRangeAndOffAxis()
	{
		HudScene scene = new HudScene();
		Instructor hud = scene.instructor;
		Competitor me = scene.player.competitor;
		scene.startRace();
		// Only slot 1 is both within range and off axis, and a negative angle counts as off axis.
		// Slot 2 is near straight ahead, 3 is too far, 4 is too near and 5 is dead ahead.
		float[] distances = { 0f, 50f, 50f, 500f, 2f, 50f };
		float[] angles = { 0f, -0.5f, 0.1f, 0.5f, 0.5f, 0f };
		Array.Copy(distances, me.cachedVehicleDistances, 6);
		Array.Copy(angles, me.cachedVehicleAngles, 6);
		scene.play(HudScene.frameTime);
		Assert.False(hud.anchorSprites[0].gameObject.activeSelf);
		Assert.True(hud.markerSprites[1].gameObject.activeSelf && hud.anchorSprites[1].enabled);
		Assert.Equal(1f, hud.markerSprites[1].alpha);
		Assert.Equal(Vector3.one, hud.markerSprites[1].transform.localScale);
		Assert.Same(scene.race.competitors[1].transform, hud.anchorSprites[1].target);
		for (int i = 2; i < 6; i++)
		{
			Assert.False(hud.markerSprites[i].gameObject.activeSelf);
		}

		me.cachedVehicleAngles[1] = 0.1f;
		scene.play(2 * HudScene.frameTime);
		// Turning rival 1 toward the axis fades its marker to a quarter over two frames instead of
		// hiding it.
		Assert.Equal(0.25f, hud.markerSprites[1].alpha);

		me.cachedVehicleAngles[1] = 0.5f;
		// Turning doShowMarkers off hides the marker, and so does a tutorial race.
		me.doShowMarkers = false;
		scene.play(HudScene.frameTime);
		Assert.False(hud.markerSprites[1].gameObject.activeSelf);

		me.doShowMarkers = true;
		RaceManager.isTutorialRace = true;
		scene.play(HudScene.frameTime);
		Assert.False(hud.markerSprites[1].gameObject.activeSelf);
	}

	[Fact]
	public void DriftLabelShowsThePathAndHoldsTwoSeconds()
	{
		HudScene scene = HudTests.driftingRace();
		UILabel label = scene.instructor.driftLabel;
		Assert.Equal("DRIFT: 4m", label.text);          //14 frames of a third of a metre
		// Rival 1 is off to one side, and the label must sit anchored within the last fifth of the
		// width.
		Assert.InRange(label.leftAnchor.relative, 0.8f, 1f);
		Instructor.forceCheck();                       //a forced redraw keeps the distance
		Assert.Equal("DRIFT: 4m", label.text);

		scene.player.drifting = false;
		// Once drifting stops, the label keeps its text until somewhere between 1.9 and 2.1 s.
		scene.play(1.9f);
		Instructor.forceCheck();
		Assert.True(label.gameObject.activeSelf);
		Assert.Equal("DRIFT: 4m", label.text);
		scene.play(0.2f);
		Assert.False(label.gameObject.activeSelf);
	}

	[Fact]
	public void BoostGaugeFollowsTheFuel()
	{
		HudScene scene = new HudScene();
		Instructor hud = scene.instructor;
		scene.player.boostFuel = 0.5f;
		// Ten seconds let the gauge settle on the fuel level.
		scene.play(10f);
		Assert.True(hud.fuelSpriteBG.gameObject.activeSelf);
		Assert.Equal(0.55f, hud.fuelSpriteReal.fillAmount, 0.001f);
		Assert.Equal(0.55f, hud.fuelSpriteBack.fillAmount, 0.001f);

		scene.player.boostFuel = 0f;
		// After fuelConsumed the back sprite keeps the old fill at full alpha for 0.9 s while the
		// real fill drops. After ten more seconds it has caught up and faded out.
		hud.fuelConsumed();
		scene.play(0.9f);
		Assert.Equal(1f, hud.fuelSpriteBack.alpha);
		Assert.Equal(0.55f, hud.fuelSpriteBack.fillAmount, 0.001f);
		Assert.True(hud.fuelSpriteReal.fillAmount < 0.4f);
		scene.play(10f);
		Assert.Equal(0.1f, hud.fuelSpriteBack.fillAmount, 0.001f);
		Assert.True(hud.fuelSpriteBack.alpha < 0.01f);

		CarMain.accelerometerControls = true;
		TiltQuat.self.weightedXPos = 0.5f;
		scene.play(HudScene.frameTime);
		// A smoothed tilt of 0.5 must turn the gauge background by 15 degrees.
		Assert.Equal(15f, hud.fuelSpriteBG.transform.localEulerAngles.z);
	}

	[Fact]
	public void MissionTimerIsColouredByTheTimeLeft()
	{
		HudScene scene = new HudScene();
		UILabel label = scene.instructor.lbl_LEFT;
		MissionManager mission = startMission(25f);
		mission.chaseMode = true;
		Func<string, string>[] colours = { TT.blue, TT.green, TT.yellow, TT.red };
		float[] timesLeft = { 25f, 15f, 7f, 3f };
		for (int i = 0; i < 4; i++)
		{
			// Each step plays 0.2 s after setting the time left, so 24.8 s shows as 0:24 in blue,
			// then green at 14.8, yellow at 6.8 and red at 2.8.
			mission.startTime = Time.time - (60f - timesLeft[i]);
			scene.play(0.2f);
			Assert.True(label.gameObject.activeSelf);
			Assert.Equal("Time: " + colours[i](TT.formatTime(mission.getTimeLeft())), label.text);
		}

		Moo_Eval.doingEval = true;
		// During the eval the finish time counts: 42 s used of 60 leaves 18, shown as 0:18.
		mission.finishTime = mission.startTime + 42f;
		scene.play(HudScene.frameTime);
		Assert.Equal("Time: " + TT.green("0:18"), label.text);

		MissionManager.lastMission = null;              //an eval with no mission recorded
		// With no mission recorded, the frame must only run through without throwing.
		scene.play(HudScene.frameTime);
	}

	[Fact]
	public void FreeRoamShowsCollectablesAndDistance()
	{
		HudScene scene = new HudScene();
		Instructor hud = scene.instructor;
		CollectableManager.maxCache[0] = 40;
		CollectableManager.collCache[0] = 7;
		// 12345.6 m shows as 12.3 km, and 7 of 40 collectables are shown.
		CheevieManager.stat_distance = 12345.6f;
		scene.play(HudScene.frameTime);
		Assert.Equal("7" + TT.blue("/") + "40", hud.lbl_RIGHT.text);
		Assert.Equal(TT.white("12.3 km"), hud.lbl_LEFT.text);
		Assert.True(hud.lbl_RIGHT.gameObject.activeSelf && hud.lbl_LEFT.gameObject.activeSelf);
	}

	[Fact]
	public void PickupMissionShowsBothScores()
	{
		HudScene scene = new HudScene();
		UILabel label = scene.instructor.lbl_RIGHT;
		MissionManager mission = startMission(50f);
		mission.playerScore = 2;
		mission.enemyScore = 1;
		// A stunt with a current mission shows both scores out of 5, which is the length of
		// pickup_locations.
		Screen_Manager.currentlyStunt = true;
		MissionHandler.otherTeamName = "Reds";
		scene.play(0.2f);
		Assert.True(label.gameObject.activeSelf);
		Assert.Equal(TT.realBlue("YOU: ") + "2" + TT.blue("/") + "5\nReds" + TT.red(": ") + "1" + TT.blue("/") + "5", label.text);
	}
}
