using UnityEngine;

// The rest of this class, from the riding part of the game, is not in these sources.
public class BikeControl1 : MonoBehaviour {
	public static bool lights;
}
