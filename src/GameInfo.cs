/*
 * Mutable static settings for the chosen level and the two mode flags.
 */
using UnityEngine;

public static class GameInfo 
{	
	public static int LEVEL_CHOSEN = 1;
	public static bool TO_TIME = false;
	public static bool METER_RUSH = false;
}
