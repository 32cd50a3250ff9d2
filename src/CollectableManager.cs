using UnityEngine;

public class CollectableManager : MonoBehaviour
{
	public static bool doProcessChanges = false;        //collected counts are changing

	/// <summary>
	/// Cached counts by kind: the collectables in the world, and those collected.
	/// </summary>
	public static int[] maxCache = new int[1];
	public static int[] collCache = new int[1];

	public static int getMaxCache(int inKind)
	{
		return maxCache[inKind];
	}

	public static int getCollCache(int inKind)
	{
		return collCache[inKind];
	}
}
