// Stand-in for the publisher's social sharing: it prints the share.
using UnityEngine;

public class GameConfigs2015 {
	public static void shareNew () {
		Debug.Log ("GameConfigs2015: the game would be shared");
	}
}
