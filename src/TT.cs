using System.Globalization;
using UnityEngine;

//Text tools: NGUI colour codes and the number formats of the labels
public class TT
{
	public static string blue(string inString) { return colour("50c8ff", inString); }
	public static string realBlue(string inString) { return colour("0000ff", inString); }
	public static string green(string inString) { return colour("00ff00", inString); }
	public static string yellow(string inString) { return colour("ffff00", inString); }
	public static string red(string inString) { return colour("ff0000", inString); }
	public static string white(string inString) { return colour("ffffff", inString); }

	//a two-digit code sets the alpha; 80 is half
	public static string alpha(string inString) { return colour("80", inString); }

	/// <summary>
	/// Empty text stays empty, as there is nothing to colour.
	/// </summary>
	static string colour(string inCode, string inString)
	{
		if (inString == string.Empty)
		{
			return inString;
		}
		return "[" + inCode + "]" + inString + "[-]";
	}

	//seconds as m:ss, e.g. 75.9 gives 1:15
	public static string formatTime(float inVal)
	{
		int seconds = Mathf.FloorToInt(inVal);
		return (seconds / 60) + ":" + (seconds % 60).ToString("00");
	}

	//metres, whole, e.g. 12.7 gives 12m
	public static string formatDistance(float inVal)
	{
		return Mathf.FloorToInt(inVal) + "m";
	}

	//kilometres with one decimal, e.g. 12.345 gives 12.3
	public static string newFormatDistance(float inVal)
	{
		return inVal.ToString("0.0", CultureInfo.InvariantCulture);
	}
}
