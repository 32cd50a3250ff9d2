using UnityEngine;

//One vehicle in a race
public class Competitor : MonoBehaviour
{
	public int currentLap = 0;
	public float lapDistance = 0f;                      //distance covered in the current lap

	//what this competitor sees of the race's six vehicles, by slot
	public float[] cachedVehicleDistances = new float[6];
	public float[] cachedVehicleAngles = new float[6];
	public Transform[] cachedVehicleTransforms = new Transform[6];
	public bool doShowMarkers = false;
}
