using UnityEngine;

/// <summary>
/// The bike shop: count is the index of the chosen bike, read by Gameplayer and bikeparking.
/// </summary>
public class inappurchase : MonoBehaviour {
	public static int count;
}
