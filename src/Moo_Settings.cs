using UnityEngine;

public class Moo_Settings : MonoBehaviour
{
	/// <summary>
	/// While true, this hides the drift label, boost gauge and markers.
	/// </summary>
	public static bool showing = false;                      //the settings screen is up
}
