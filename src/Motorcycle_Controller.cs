using UnityEngine;

//The player's vehicle
public class Motorcycle_Controller : MonoBehaviour
{
	public static Motorcycle_Controller playerCar;      //null while there is no player vehicle
	/// <summary>
	/// Either flag hides the drift label, gauge and markers.
	/// </summary>
	public bool doingTimeeffects = false;
	public bool doingCinematic = false;
	public bool drifting = false;
	public Competitor competitor;
	public Rigidbody body;
	public float boostFuel = 0f;                        //0 to 1
}
