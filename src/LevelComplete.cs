/*
 * Runs the level-complete screen and moves this level's results into saved progress. Start raises
 * the saved unlock level, adds the static level coin count and a fixed level score of 500 to the
 * totals in PlayerPrefs, and submits the total score. It then sets up the labels and buttons and
 * schedules the slide-in tween, the ad and the achievement check. Update turns button clicks into
 * scene loads or share and more-games calls. The static new_total_Coins is shared with CoinScript,
 * which adds to it during play, and Start sets it back to 0 after saving.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {
	public GUITexture home;
	public GUITexture title;
	public GUITexture patch;
	public GUITexture facebook;
	public GUITexture retry;
	public GUITexture moreGames;
	public GUITexture next;
	public GUITexture congrats;
	public GUIText totalCoins;
	public GUIText score;
	public GUIText totalScore;
	/// <summary>
	/// Holds three values in turn: the coins collected in the level, then the saved total while
	/// Start runs, then 0 once Start ends.
	/// </summary>
	public static int new_total_Coins;
	int new_Level_Score;
	public static int new_Total_Score ;
	int unlockLevel;
	
    // A list of all of our textures so we can easily resize them based on screen size.
	public GUITexture[] allTextures;
 
    // Our main texture size
    private float buildTexPageWidth  = 1280.0f;
    private float buildTexPageHeight = 800.0f;

	void ShowAd () {
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
			gameConfigs.mee.hideGplusBar();
		}
	}

    void Start () {
		endTrigg.endCount = 0;
		unlockLevel = BikeControl.currentLevel;
		unlockLevel++;
		// The saved unlock level only ever rises. For example, finishing level 3 with 5 stored
		// gives 4, which is not above 5, so 5 is kept.
		if(unlockLevel > PlayerPrefs.GetInt ("UnlockLevels"))
		{
			PlayerPrefs.SetInt("UnlockLevels",unlockLevel);
		}
		new_Level_Score = 500;
		
		// The static coin value holds the coins collected in this level; a missing key reads as 0.
		int new_Level_Coins = new_total_Coins;
		new_total_Coins=PlayerPrefs.GetInt ("Total_Coins");
		// If the key is missing, the value already held in the static field is used as the
		// default.
		new_Total_Score = PlayerPrefs.GetInt ("Total_Score", new_Total_Score);
		
		// Example: stored 1200 coins and 1500 score with 130 coins collected become 1330 coins and 2000 score.
		new_total_Coins = new_total_Coins + new_Level_Coins;
		new_Total_Score = new_Total_Score + new_Level_Score;
		
		PlayerPrefs.SetInt ("Total_Score", new_Total_Score);
		PlayerPrefs.SetInt ("Total_Coins", new_total_Coins);
		PlayGameServices.submitScore(GSConfig.LB_1,PlayerPrefs.GetInt ("Total_Score"));

		// The labels stay hidden until ScoreNcoins runs, about 1.2 s after Start (0.2 s for the
		// tween plus 1 s).
		score.gameObject.SetActive (false);
		totalCoins.gameObject.SetActive (false);
		totalScore.gameObject.SetActive (false);
		
		// The font scales with screen width: a 1280 px wide screen gives 64.
		score.guiText.fontSize = Screen.width/20;
		totalCoins.guiText.fontSize = Screen.width/20;
		totalScore.guiText.fontSize = Screen.width/20;

		score.transform.position = new Vector3 (0.75f,0.59f, 6);
		totalCoins.transform.position = new Vector3 (0.16f,0.51f, 6);
		totalScore.transform.position = new Vector3 (0.75f,0.49f, 6);

		// Get all of our children GUI textures
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		
        // Resize all GUI textures
		for(int i = 0; i < allTextures.Length; i++){
			GuiTextureSizer (allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
        }

		// Most widgets start outside the 0 to 1 viewport at -1.5 or 1.5, so TweenLevelComplete can
		// slide them in; moreGames is not moved by that tween.
		home.transform.position = new Vector3 (0.1f, -1.5f, 5);
		title.transform.position = new Vector3 (-1.5f, 0.58f, 5);
		patch.transform.position = new Vector3 (0, -1.5f, 1);
		facebook.transform.position = new Vector3 (0.3f, -1.5f, 5);
		retry.transform.position = new Vector3 (0.7f, -1.5f, 5);
		moreGames.transform.position = new Vector3 (0.74f, -1.5f, 5);
			next.transform.position = new Vector3 (0.5f, -1.5f, 5);
		congrats.transform.position = new Vector3 (1.5f, 0.67f, 5);

		// The labels are filled before the coin count is reset, so they show the updated totals.
		score.guiText.text = "" + new_Level_Score;
		totalCoins.guiText.text = "" + new_total_Coins;
		totalScore.guiText.text = "" + new_Total_Score;
		// The collected coins are now in the stored total, so the next level counts from 0.
		new_total_Coins = 0;

		// The timings give this order: the tween at 0.2 s, the achievement check at 1 s and the ad
		// at 1.2 s.
		Invoke ("TweenLevelComplete",0.2f);
		Invoke ("ShowAd",1.2f);
		Invoke ("CheckAchievements",1f);
	}

	void CheckAchievements()
	{
		GSConfig.checkAchievments ();
	}
	
	// Update is called once per frame
	void Update () {
		// Both home and next load MenuS_1; selectMenu is set to 0 or 2 before loading.
		if(home.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			BikeControl1.lights=false;
			BikeControl.triggerCamera=false;
			MenuManager.selectMenu = 0;
			Application.LoadLevel("MenuS_1");
		}
		if(facebook.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			GameConfigs2015.shareNew ();
			BikeControl.triggerCamera=false;
			print ("facebook btn clicked");
		}

		if(next.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			BikeControl1.lights=false;
			BikeControl.triggerCamera=false;
			MenuManager.selectMenu = 2;
			Application.LoadLevel("MenuS_1");
		}

		if(retry.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0))
		{
			BikeControl1.lights=false;
			BikeControl.triggerCamera=false;
			// Retry reloads the level stored in Loading.levelName directly.
			Application.LoadLevel (Loading.levelName);
		}

		if(moreGames.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			BikeControl.triggerCamera=false;
			print ("MoreGames Clicked");
			gameConfigs.moreGames();
		}
	}

	void ScoreNcoins(){
		score.gameObject.SetActive (true);
		totalCoins.gameObject.SetActive (true);
		totalScore.gameObject.SetActive (true);
	}

	void TweenLevelComplete(){
		Invoke ("ScoreNcoins", 1);
		// Each move lasts 0.75 s, and the start delays step by 0.05 s, so the last move (retry)
		// ends 1.1 s after this method runs.
		iTween.MoveTo (title.gameObject, iTween.Hash ("x", 0.01, "time", 0.75, "delay", 0.05, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo (patch.gameObject, iTween.Hash ("y", 0.25, "time", 0.75, "delay", 0.1, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo (congrats.gameObject, iTween.Hash ("x", 0.6f, "time", 0.75, "delay", 0.15, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo (home.gameObject, iTween.Hash ("y", 0.18f, "time", 0.75, "delay", 0.2, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo (facebook.gameObject, iTween.Hash ("y", 0.17f, "time", 0.75, "delay", 0.25, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo (next.gameObject, iTween.Hash ("y", 0.17f, "time", 0.75, "delay", 0.3, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo (retry.gameObject, iTween.Hash ("y", 0.17f, "time", 0.75, "delay", 0.35, "easetype", iTween.EaseType.easeInOutBack));
	}

	// Resizes a single GUITexture.  Used to manage multiple resolutions for different screens.
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		// The inset is scaled from the 1280x800 layout. For example, a 256 px wide inset on a 1920
		// px wide screen becomes 1920 * 256 / 1280 = 384.
		guitextureName.pixelInset = new Rect (0.0f, 0.0f, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
		
	} // End GuiTextureSizer
}
