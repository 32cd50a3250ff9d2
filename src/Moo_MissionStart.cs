using UnityEngine;

public class Moo_MissionStart : MonoBehaviour
{
	/// <summary>
	/// While true, the lap and place labels are blank.
	/// </summary>
	public static bool doingIntro = false;                   //the intro before a race or mission
}
