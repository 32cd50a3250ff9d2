using UnityEngine;

public class FrameTicker : MonoBehaviour
{
	public static bool doingPause = false;
	public static bool doingTutorial = false;
	public static int fullUpdateFrames = 0;             //frames left in which everything updates
}
