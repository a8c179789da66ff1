using UnityEngine;

public class LevelFailed : MonoBehaviour {
	public GUITexture bg_back;
	public GUITexture patch;
	public GUITexture home;
	public GUITexture title;
	public GUITexture retry;
	public GUITexture moreGames;
	public GUIText coins;
	public GUIText score;
	public GUIText totalScore;
	/// <summary>
	/// Each Awake overwrites instance, so the most recently awakened screen wins.
	/// </summary>
	public static LevelFailed instance;

    // A list of all of our textures so we can easily resize them based on screen size.
	public GUITexture[] allTextures;
 
    // Our main texture size
    private float buildTexPageWidth  = 1280.0f;
    private float buildTexPageHeight = 800.0f;

	/// <summary>
	/// Sizing and texts run in Awake, so they are ready before any Start elsewhere can call ShowAd
	/// through instance.
	/// </summary>
	void Awake(){
		instance = this;
		// Get all of our children GUI textures
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		
        // Resize all GUI textures
		for(int i = 0; i < allTextures.Length; i++){
			GuiTextureSizer (allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
        }

		bg_back.transform.position = new Vector3 (0f, 0f, 0);
		patch.transform.position = new Vector3 (0f, 0.25f, 1);
		home.transform.position = new Vector3 (0.3f, 0.15f, 5);
		title.transform.position = new Vector3 (0.25f, 0.635f, 5);
		retry.transform.position = new Vector3 (0.5f, 0.14f, 5);
		moreGames.transform.position = new Vector3 (0.65f, -1.5f, 5);
		
		score.guiText.fontSize = Screen.width/20;
		coins.guiText.fontSize = Screen.width/20;
		totalScore.guiText.fontSize = Screen.width/20;
		
		score.transform.position = new Vector3 (0.75f,0.59f, 6);
		coins.transform.position = new Vector3 (0.16f,0.51f, 6);
		totalScore.transform.position = new Vector3 (0.75f,0.49f, 6);
		
		// A failed run awards nothing: the level score shows 0, the coins collected are dropped,
		// and the stored coin and score totals are shown unchanged.
		LevelComplete.new_total_Coins = 0;
		score.guiText.text = "" + 0;
		coins.guiText.text = "" + PlayerPrefs.GetInt ("Total_Coins");
		totalScore.guiText.text = "" + PlayerPrefs.GetInt ("Total_Score");
	}

	public void ShowAd () {
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
			gameConfigs.mee.hideGplusBar();

		}
	}

	// Update is called once per frame
	void Update () {
		if(home.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)&& home.gameObject.activeInHierarchy)
		{
			// AudioListener.volume and Time.timeScale are global and survive scene loads, so they
			// are restored before leaving.
			AudioListener.volume=1;
			BikeAnimation.isCrashed=false;
			MenuManager.selectMenu = 0;
			// The scene load does not happen immediately, so the lines after it still run this
			// frame.
			Application.LoadLevel ("MenuS_1");
			BikeControl1.lights=false;
			Time.timeScale = 1;
		}
		if(retry.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)&& retry.gameObject.activeInHierarchy)
		{
			AudioListener.volume=1;
			BikeAnimation.isCrashed=false;
			Time.timeScale = 1;
			Application.LoadLevel (Loading.levelName);
			BikeControl1.lights=false;
		}

		if(moreGames.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)&& moreGames.gameObject.activeInHierarchy)
		{
			gameConfigs.moreGames();
			print ("LevelFailed_MoreGames");
		}
	}

	// Resizes a single GUITexture.  Used to manage multiple resolutions for different screens.
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		guitextureName.pixelInset = new Rect (0.0f, 0.0f, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));

	} // End GuiTextureSizer
}
