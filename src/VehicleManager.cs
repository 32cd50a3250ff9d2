using UnityEngine;

public class VehicleManager : MonoBehaviour
{
	public static int selectedVehicle = 0;

	/// <summary>
	/// Vehicle 0 is the one a player starts with. The others are bought through the billing
	/// service, which is outside this code, so here they stay locked.
	/// </summary>
	public static bool isVehicleUnlocked(int inVal)
	{
		return inVal == 0;
	}
}
