using UnityEngine;

//The garage screen: shows a car, to ride or to buy
public class Moo_Purchase : MonoBehaviour
{
	/// <summary>
	/// The car to load when the garage opens; -1 while none is waiting.
	/// </summary>
	public static int autoLoadCarID = -1;
	public int currentCarID = -1;

	void OnEnable()
	{
		if (autoLoadCarID != -1)
		{
			currentCarID = autoLoadCarID;
			autoLoadCarID = -1;
		}
	}
}
