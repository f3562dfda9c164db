using UnityEngine;

/// <summary>
/// Sits on the bike; the player steers it only while activeControl is on.
/// </summary>
public class BikeControl : MonoBehaviour {
	public bool activeControl = true;
}
