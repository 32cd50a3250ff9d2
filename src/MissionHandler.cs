/*
 * Holds the other team's name for the pickup mission's score label.
 */
using UnityEngine;

public class MissionHandler : MonoBehaviour
{
	public static string otherTeamName = string.Empty;
}
