using UnityEngine;

/// <summary>
/// Finds a loaded object by name and type. Unlike GameObject.Find it also finds inactive objects.
/// </summary>
public class Helpers {

	public static Object Find (string name, System.Type type) {
		foreach (Object obj in Resources.FindObjectsOfTypeAll (type)) {
			if (obj.name == name)
				return obj;
		}
		return null;
	}
}
