/*
 * Holds static flags for control mode, music, pause and level outcome; steering and music start
 * switched on.
 */
using UnityEngine;

public class GamePlayValues : MonoBehaviour {

	public static bool isSteeringConrtol = true;
	public static bool isMusicOn = true;

	public static bool isButtonsConrtol;
	public static bool isAccelerometerConrtol;
	public static bool isGamePaused;
	public static bool islevelCompleted;
	public static bool isLevelFailed;
}
