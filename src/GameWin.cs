using UnityEngine;

public class GameWin : MonoBehaviour {
	public GUITexture patch;
	public GUITexture title;
	public GUITexture moregames;
	public GUITexture home;
	
    // A list of all of our textures so we can easily resize them based on screen size.
	public GUITexture[] allTextures;

	void ShowAd () {
		// Unity's object bool check is false for null or destroyed objects, so the ad step is
		// skipped then.
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
			gameConfigs.mee.hideGplusBar();
		}
	}

    // Our main texture size
    private float buildTexPageWidth  = 1280.0f;
    private float buildTexPageHeight = 800.0f;
	
    void Start () {
		// Get all of our children GUI textures
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		
        // Resize all GUI textures
		for(int i = 0; i < allTextures.Length; i++){
			// The inset sizes read here are the authored 1280x800 sizes, so this must run only
			// once; a second pass would scale them again. For example, 320 px wide becomes 480 px
			// on a 1920-wide screen.
			GuiTextureSizer (allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
        }

		// Positions are viewport fractions from 0 to 1, and the z value sets draw order, with
		// higher values drawn in front.
		patch.transform.position = new Vector3 (0.125f,0.22f, 1);
		title.transform.position = new Vector3 (0.25f, 0.65f, 5);
		moregames.transform.position = new Vector3 (0.525f, 0.4f, 5);
		home.transform.position = new Vector3 (0.325f, 0.4f, 5);
		Invoke ("ShowAd",0.45f);
	}
	
	// Update is called once per frame
	void Update () {
		// The hit test fires only on the frame the button goes down, so holding the button does
		// not repeat the action.
		if(home.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && home.gameObject.activeInHierarchy)
		{
			Application.LoadLevel("MenuS_1");
		}
		if(moregames.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && moregames.gameObject.activeInHierarchy)
		{
			gameConfigs.moreGames();
			print("more games");
		}
	}

	// Resizes a single GUITexture.  Used to manage multiple resolutions for different screens.
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		guitextureName.pixelInset = new Rect (0.0f, 0.0f, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
		
	} // End GuiTextureSizer
}
