using UnityEngine;

/// <summary>
/// Follows the target, the chosen bike.
/// </summary>
public class BikeCamera : MonoBehaviour {
	public Transform target;
}
