using UnityEngine;

/// <summary>
/// Turns this object to face the object named OldCar every frame.
/// </summary>
public class TargetArrow : MonoBehaviour 
{

	GameObject enemy;

	// Use this for initialization
	void Start () 
	{
		// Looked up once. OldCar must exist and be active when this starts.
		enemy = GameObject.Find("OldCar");
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.LookAt(enemy.transform);
	}
}
