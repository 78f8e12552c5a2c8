using UnityEngine;

/// <summary>
/// Seconds on the level's clock, added to the score when the level is completed. The level's play,
/// which is not part of these scripts, sets it.
/// </summary>
public class Timer : MonoBehaviour {

	public static int seconds;
}
