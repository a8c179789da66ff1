// Stand-in for the publisher's ad and promotion service: it prints what was asked and shows no ad.
using UnityEngine;

public class gameConfigs : MonoBehaviour {
	public static gameConfigs mee;
	public static string MENU_page = "MENU_page";
	public static string LEVELFAIL_page = "LEVELFAIL_page";

	void Awake () {
		mee = this;
		DontDestroyOnLoad (gameObject);
	}

	public void runActions (string page) {
		print ("gameConfigs: actions of " + page);
	}

	public void hideGplusBar () {
		print ("gameConfigs: G+ bar hidden");
	}

	public static void moreGames () {
		print ("gameConfigs: the more-games page would open");
	}
}
