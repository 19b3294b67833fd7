using UnityEngine;

/// <summary>
/// Whether the fourth mission is achieved.
/// </summary>
public class Timer_Class4 : MonoBehaviour {
	public static bool achieved;
}
