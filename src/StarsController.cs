using UnityEngine;

/// <summary>
/// Stars won in the level, 1 to 3. The level's play, which is not part of these scripts, sets it.
/// </summary>
public class StarsController : MonoBehaviour {

	public static int starsAwarded;
}
