using UnityEngine;

public class Loading : MonoBehaviour {
	public GUITexture loading;
	/// <summary>
	/// This must hold a scene name before this scene runs; the retry buttons reuse it.
	/// </summary>
	public static string levelName=string.Empty;

	// Our main texture size
	private float buildTexPageWidth  = 1280.0f;
	private float buildTexPageHeight = 800.0f;

	// Use this for initialization
	void Start () {
		// Passing the full design size makes the image fill the whole screen.
		GuiTextureSizer (loading, buildTexPageWidth, buildTexPageHeight);
	}
	
	// Update is called once per frame
	void Update () {
		// Loads only once the target scene is fully streamed, with progress exactly 1.
		if(Application.GetStreamProgressForLevel(levelName) == 1)
		{
			Application.LoadLevel (levelName);
		}
	}

	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		guitextureName.pixelInset = new Rect (0.0f, 0.0f, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
		
	} // End GuiTextureSizer
}
