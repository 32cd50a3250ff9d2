using UnityEngine;

public class Moo_Eval : MonoBehaviour
{
	/// <summary>
	/// While true, the mission timer shows the time left at the finish.
	/// </summary>
	public static bool doingEval = false;                    //the results after a mission
}
