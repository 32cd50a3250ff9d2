/*
 * Runs a ten-second scripted ride and logs the HUD once a second. Main sets up the car, the race,
 * speed, fuel and two rivals' cached views. Each second it then moves lap distances, sets
 * drifting, plays one second and prints the labels, the fuel fill and how many markers are active.
 */
using UnityEngine;

//Plays the engine's part in a short race and prints what the HUD shows once a second
public class Program
{
	public static void Main()
	{
		HudScene scene = new HudScene();
		Instructor hud = scene.instructor;
		Competitor me = scene.player.competitor;

		Screen_Manager.Instance.ShowHud(false);         //the car choice screen is up
		Instructor.tryCar(0);
		scene.startRace();
		scene.speed = 20f;
		scene.player.boostFuel = 1f;
		me.cachedVehicleDistances[1] = 30f;                 //beside the player
		me.cachedVehicleAngles[1] = 0.6f;
		me.cachedVehicleDistances[2] = 80f;                 //straight ahead
		me.cachedVehicleAngles[2] = 0.1f;

		for (int second = 1; second <= 10; second++)
		{
			// At second 1 the player is at 20 and rival 1 at 35. At second 10 the player is at
			// 200, rival 1 at 170 and rival 5 at 250.
			me.lapDistance = second * 20f;
			for (int i = 1; i < 6; i++)
			{
				scene.race.competitors[i].lapDistance = i * 20f + second * 15f;
			}
			scene.player.drifting = second == 2 || second == 3;
			if (second == 5)
			{
				scene.player.boostFuel = 0.4f;
				hud.fuelConsumed();
			}
			if (second == 6 || second == 7)
			{
				// The lap goes from 0 to 1 at second 6, then to 2 at second 7.
				me.currentLap++;
			}
			scene.play(1f);

			int markers = 0;
			foreach (UISprite marker in hud.markerSprites)
			{
				if (marker.gameObject.activeSelf)
				{
					markers++;
				}
			}
			Debug.Log(second + "s | " + shown(hud.line1) + " | " + shown(hud.line2) + " | " + shown(hud.line3)
				+ " | left: " + shown(hud.lbl_LEFT) + " | right: " + shown(hud.lbl_RIGHT) + " | " + shown(hud.driftLabel)
				+ " | boost " + hud.fuelSpriteReal.fillAmount.ToString("0.00") + " | markers " + markers);
		}
	}

	/// <summary>
	/// A hidden label prints as a dash, so it differs from visible empty text, which prints as "".
	/// </summary>
	static string shown(UILabel inLabel)
	{
		return inLabel.gameObject.activeSelf ? "\"" + inLabel.text + "\"" : "-";
	}
}
