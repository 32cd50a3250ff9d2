using UnityEngine;

public class ClearSettings : MonoBehaviour
{
	/// <summary>
	/// While true, this hides the drift label, boost gauge and markers.
	/// </summary>
	public static bool inScreenieMode = false;               //screenshot mode: no HUD
}
