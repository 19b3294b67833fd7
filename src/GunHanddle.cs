using UnityEngine;

/// <summary>
/// Player control that GamePlay turns off while paused or dead and on again on resume.
/// </summary>
public class GunHanddle : MonoBehaviour {
}
