using UnityEngine;

/// <summary>
/// Player input. The shooting code raises attack, which wakes the enemies, and slider, which shows
/// the zoom slider.
/// </summary>
public class FPSInputController : MonoBehaviour {
	public static bool attack;
	public static bool slider;
}
