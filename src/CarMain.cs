using UnityEngine;

public class CarMain : MonoBehaviour
{
	/// <summary>
	/// HudScene resets this to false for each new scene.
	/// </summary>
	public static bool accelerometerControls = false;         //tilt steering instead of touch
}
