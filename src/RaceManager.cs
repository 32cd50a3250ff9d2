using UnityEngine;

//The race's own component
public class RaceManager : MonoBehaviour
{
	public static RaceManager currentRace;              //the race being ridden
	public static RaceManager lastRace;                 //stays set once the race is over
	public static bool midRace = false;
	public static bool isTutorialRace = false;
	public static bool doingTutorialEffect = false;
	public static bool doingBoostExample = false;
	public static bool doingBoostExample2 = false;
	public static bool doingDriftExample = false;
	public static bool doingDriftExample2 = false;

	public Competitor[] competitors;                    //slot 0 is the player

	/// <summary>
	/// Zero-based place of lastRace's competitor inVal: how many are on a later lap, or on the
	/// same lap further along it.
	/// </summary>
	public static int getPositionForCompetitor(int inVal)
	{
		Competitor[] competitors = lastRace.competitors;
		Competitor me = competitors[inVal];
		int place = 0;
		for (int i = 0; i < competitors.Length; i++)
		{
			if (competitors[i].currentLap > me.currentLap || (competitors[i].currentLap == me.currentLap && competitors[i].lapDistance > me.lapDistance))
			{
				place++;
			}
		}
		return place;
	}
}
