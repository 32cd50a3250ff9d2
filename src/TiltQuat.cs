using UnityEngine;

//Reads the device's tilt for the tilt controls
public class TiltQuat : MonoBehaviour
{
	public static TiltQuat self;                        //singleton instance
	public float weightedXPos = 0f;                     //sideways tilt, smoothed

	void Awake()
	{
		self = this;
	}
}
