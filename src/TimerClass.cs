using UnityEngine;

/// <summary>
/// Mission state shared by the panels: the kills so far, and whether the mission is achieved.
/// </summary>
public class TimerClass : MonoBehaviour {
	public static int died;
	public static bool achieved;
}
