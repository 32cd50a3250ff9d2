using UnityEngine;

//Switches between the HUD and the menu screens
public class Screen_Manager : MonoBehaviour
{
	public static Screen_Manager Instance;              //singleton instance

	/// <summary>
	/// Frames left of the load under way; -1 while no load is under way.
	/// </summary>
	public static int loadInFrames = -1;
	public static bool currentlyStunt = false;

	public GameObject hud;
	public GameObject garageScreen;

	void Awake()
	{
		Instance = this;
	}

	public void ShowHud(bool inVal)
	{
		hud.SetActive(inVal);
	}

	public void buttonPressed(string inButton)
	{
		if (inButton == "global_garage")
		{
			ShowHud(false);
			garageScreen.SetActive(true);
		}
	}
}
