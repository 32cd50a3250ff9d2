/*
 * Checks race placing, mission timing and text formatting by setting public fields and the clock
 * directly, then asserting on the results.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void PlaceCountsThoseOnALaterLapOrFurtherAlongTheSameLap()
	{
		int[] laps = { 1, 2, 1, 0, 1 };
		float[] distances = { 50f, 10f, 50f, 300f, 60f };
		RaceManager race = new GameObject("Race").AddComponent<RaceManager>();
		race.competitors = new Competitor[5];
		for (int i = 0; i < 5; i++)
		{
			race.competitors[i] = new GameObject("Competitor").AddComponent<Competitor>();
			race.competitors[i].currentLap = laps[i];
			race.competitors[i].lapDistance = distances[i];
		}
		// The static position lookup reads competitors from lastRace, so this must be set first.
		RaceManager.lastRace = race;
		// Competitor 0 trails 1 (later lap) and 4 (60 beats 50); exact tie 2 isn't counted.
		Assert.Equal(2, RaceManager.getPositionForCompetitor(0));
		Assert.Equal(0, RaceManager.getPositionForCompetitor(1));
		Assert.Equal(2, RaceManager.getPositionForCompetitor(2));
		// Lap 0 trails all four others, however far along.
		Assert.Equal(4, RaceManager.getPositionForCompetitor(3));
	}

	[Fact]
	public void TimeLeftCountsDownFromTheLimitAndStopsAtZero()
	{
		MissionManager mission = new GameObject("Mission").AddComponent<MissionManager>();
		mission.timeLimit = 30f;
		mission.startTime = 100f;
		Time.time = 110f;
		// 30 minus the 10 seconds elapsed since start.
		Assert.Equal(20f, mission.getTimeLeft());
		Time.time = 140f;
		// Forty seconds elapsed would give -10, clamped to 0.
		Assert.Equal(0f, mission.getTimeLeft());
		mission.finishTime = 125f;
		Assert.Equal(5f, mission.preFinishTime());
		mission.finishTime = 135f;
		Assert.Equal(0f, mission.preFinishTime());
	}

	[Fact]
	public void TextToolsFormatTimeDistanceAndColour()
	{
		// The fractional second is dropped and seconds pad to two digits.
		Assert.Equal("1:15", TT.formatTime(75.9f));
		Assert.Equal("0:05", TT.formatTime(5f));
		Assert.Equal("12m", TT.formatDistance(12.7f));
		Assert.Equal("12.3", TT.newFormatDistance(12.345f));
		Assert.Equal("[ff0000]LOCKED![-]", TT.red("LOCKED!"));
		Assert.Equal("", TT.alpha(""));
	}
}
