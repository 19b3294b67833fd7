using UnityEngine;

/// <summary>
/// Counts the player's head and body shots for the result panels.
/// </summary>
public class Hit_Body : MonoBehaviour {
	public static int head_shot;
	public static int bodyshot;
}
