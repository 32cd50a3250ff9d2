using UnityEngine;

//The mission's own component
public class MissionManager : MonoBehaviour
{
	public static MissionManager lastMission;           //stays set once the mission is over
	public static MissionManager currentMission;

	public bool chaseMode = false;
	public int playerScore = 0;
	public int enemyScore = 0;
	public Transform[] pickup_locations;
	public float timeLimit = 0f;
	public float startTime = 0f;                        //Time.time when the mission started
	public float finishTime = 0f;                       //Time.time when it finished

	public float getTimeLeft()
	{
		return timeLeftAt(Time.time);
	}

	public float preFinishTime()
	{
		return timeLeftAt(finishTime);
	}

	/// <summary>
	/// The time limit less the time since the mission started, not below 0.
	/// </summary>
	float timeLeftAt(float inTime)
	{
		float timeLeft = timeLimit - (inTime - startTime);
		if (timeLeft < 0f)
		{
			return 0f;
		}
		return timeLeft;
	}
}
