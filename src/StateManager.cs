using UnityEngine;

public class StateManager : MonoBehaviour
{
	/// <summary>
	/// HudScene sets this to true for every new scene.
	/// </summary>
	public static bool shouldThingsTick = false;             //true while play runs
}
