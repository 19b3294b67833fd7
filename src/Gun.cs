using UnityEngine;

/// <summary>
/// The sniper gun. SliderValue is the zoom that GamePlay's slider sets, from 0 to 3.
/// </summary>
public class Gun : MonoBehaviour {
	public static float SliderValue;
}
