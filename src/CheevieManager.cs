/*
 * Holds the ridden distance, which HudScene resets to zero.
 */
using UnityEngine;

public class CheevieManager : MonoBehaviour
{
	public static float stat_distance = 0f;                 //metres ridden
}
