/*
 * Runs a menu scene built from GUITexture elements: a start menu, a store page, a settings page
 * and a level picker with three pages. Start scales every child texture to the screen, moves each
 * page's elements outside the 0–1 viewport, then slides one page in according to the static
 * selectMenu. Each frame, Update tests the mouse against every element's screen rectangle. A
 * navigation click plays the current page's exit tweens and uses Invoke to schedule the next
 * page's entry tweens, while isClicked blocks further navigation for 1.2 seconds. Level picks are
 * gated by the UnlockLevels preference, and the chosen level reaches the next scene through the
 * static level_sel2.
 */
using UnityEngine;

/// <summary>
/// Every page element is an inspector-assigned GUITexture whose transform position is in viewport
/// units, so 0 to 1 is on screen and values such as 1.5, -1.5 or ±2 keep an element hidden until a
/// tween moves it in.
/// </summary>
public class MenuManager : MonoBehaviour {
    public GUITexture start_Title;
    public GUITexture start_Store;
    public GUITexture start_Settings;
    public GUITexture start_Play;
    public GUITexture start_Moregames;
    public GUITexture start_Achievement;
    public GUITexture start_Leaderboard;
    public GUITexture start_Facebook;
    public GUITexture start_Gplus;

    public GUITexture setting_Title;
    public GUITexture setting_TiltMode;
    public GUITexture setting_Home;
    public GUITexture setting_fb_Connect;
    public GUITexture setting_sound_on;
    public GUITexture setting_bg_TransBox;
    public GUITexture setting_info_Btn;
    public GUITexture setting_about_Txt;
    public GUITexture setting_moreGames;
    public GUITexture setting_settings;
    public GUITexture setting_sound_music;
    public GUITexture setting_patch;
    public GUITexture setting_music_off;

    public GUITexture store_Title;
    public GUITexture store_NoAds;
    public GUITexture store_Unlock_Bikes;
    public GUITexture store_Unlock_Bikes_Levels;
    public GUITexture store_Buy_NoAds;
    public GUITexture store_Buy_Bikes;
    public GUITexture store_Buy_Bikes_Levels;
    public GUITexture store_Home;
    public GUITexture store_MoreGames;
    public GUITexture store_Patch;

    /// <summary>
    /// Level tiles are grouped four to a page: indices 0–3 on page 0, 4–7 on page 1 and 8 upward on
    /// page 2. locks is indexed in parallel with levels, so it must be at least as long wherever
    /// levels is iterated.
    /// </summary>
    public GUITexture[] levels;
    public GUITexture[] locks;
    public GUITexture level_Home;
    public GUITexture level_MoreGames;
    public GUITexture level_TopBar;
    public GUITexture level_BottomBar;
    public GUITexture level_Title;
    public GUITexture level_Right;
    public GUITexture level_Left;
    /// <summary>
    /// Index of the level page being shown (0, 1 or 2). ButtonAction clamps it to that range every
    /// frame and uses it to decide which arrow buttons are visible.
    /// </summary>
    public int level_sel = 0;
    /// <summary>
    /// Static so the value outlives the Application.LoadLevel call. It holds the picked tile index
    /// plus one, so the first tile is passed on as 1.
    /// </summary>
    public static int level_sel2 = 0;

    /// <summary>
    /// Debounce flag for page navigation: set when a navigation button is pressed and cleared by
    /// Clicked 1.2 seconds later, which matches the delay before the next page's entry tweens
    /// start.
    /// </summary>
    private bool isClicked;

    /// <summary>
    /// Static page selector read once in Start: 0 opens the start menu, 1 the store and 2 the level
    /// picker; any other value leaves every page off screen.
    /// </summary>
    public static int selectMenu;
    void Awake()
    {
        
        // The two calls run only when gameConfigs.mee tests true, so the scene still loads without
        // that object.
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.MENU_page);   
            gameConfigs.mee.hideGplusBar();
        }
    }
    // Use this for initialization
    private GUITexture[] allTextures;
    /// <summary>
    /// The order matters: pixel sizes are set before any position is placed, and all four pages are
    /// placed off screen before the single entry tween chosen by selectMenu is started.
    /// </summary>
    void Start()
    {
        allTextures = transform.GetComponentsInChildren<GUITexture>();
        for (int i = 0; i < allTextures.Length; i++)
        {
            // Each texture's own pixelInset width and height act as its size at the reference
            // resolution, so this must run once only; a second pass would rescale sizes that are
            // already scaled.
            GuiTextureSizer(allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);

        }
        StorePagePos();
        StartMenuPos();
        SettingsPagePos();
        LevelSelectionPos();
        if (selectMenu == 0)
        {
            // The start menu enters after a 1.5 second delay, the store enters at once and the
            // level picker after 1 second.
            Invoke("TweenStartMenu", 1.5f);
        }
        else if (selectMenu == 1)
        {
            TweenStorePage();
        }
        else if (selectMenu == 2)
        {
            // The picker needs both calls: _0 brings in the bars, title and arrows, and _1 slides
            // the page-0 tiles and their locks into view.
            Invoke("TweenLevelSelection_0", 1f);
            Invoke("TweenLevelSelection_1", 1f);
        }
        BikeControl1.lights = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Input is handled before the lock icons are refreshed, so a tile unlocked by PlayerPrefs
        // is clickable in the same frame that its lock is hidden.
        ButtonAction();
        CheckLevelLocks();

    }
    /// <summary>
    /// Target of the delayed Invoke("Clicked", 1.2f) calls; it re-enables page navigation.
    /// </summary>
    void Clicked()
    {
        isClicked = false;
    }
    /// <summary>
    /// Every button is tested on every frame whether or not its page is showing. Buttons parked at
    /// ±1.5 viewport units lie outside the screen, so their rectangles cannot contain the pointer.
    /// Only navigation buttons check isClicked; store links, share, leaderboard and achievement
    /// buttons respond to every press.
    /// </summary>
    void ButtonAction()
    {
        // The clamp runs before the arrow tests, so level_sel is always in 0..2 when the arrows
        // change it. At page 0 the left arrow is deactivated, and at page 2 the right arrow is.
        if (level_sel <= 0)
        {
            level_sel = 0;
            level_Left.gameObject.SetActive(false);
        }
        else
        {
            level_Left.gameObject.SetActive(true);
        }
        if (level_sel >= 2)
        {
            level_sel = 2;
            level_Right.gameObject.SetActive(false);
        }
        else
        {
            level_Right.gameObject.SetActive(true);
        }

        // The activeInHierarchy test uses the state set just above, so a hidden arrow can't move
        // the page past its end.
        if (level_Left.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && level_Left.gameObject.activeInHierarchy)
        {
            // After the decrement, each page value maps to its own layout tween: page 0 to
            // TweenLevelSelection_1, page 1 to _2 and page 2 to _3.
            level_sel--;
            if (level_sel == 0)
            {
                TweenLevelSelection_1();
            }
            else if (level_sel == 1)
            {
                TweenLevelSelection_2();
            }
            else if (level_sel == 2)
            {
                TweenLevelSelection_3();
            }
        }
        if (level_Right.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && level_Right.gameObject.activeInHierarchy)
        {
            level_sel++;
            if (level_sel == 0)
            {
                TweenLevelSelection_1();
            }
            else if (level_sel == 1)
            {
                TweenLevelSelection_2();
            }
            else if (level_sel == 2)
            {
                TweenLevelSelection_3();
            }
        }
        // Play hides the start menu and brings in the level picker 1.2 seconds later, after the
        // exit tweens (at most 0.3 s delay plus 0.75 s) have finished.
        if (start_Play.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && !isClicked)
        {
            DeTweenStartMenu();
            Invoke("TweenLevelSelection_0", 1.2f);
            Invoke("TweenLevelSelection_1", 1.2f);
            isClicked = true;
            Invoke("Clicked", 1.2f);
        }
        if (start_Settings.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && !isClicked)
        {
            DeTweenStartMenu();
            Invoke("TweenSettingsPage", 1.2f);
            isClicked = true;
            Invoke("Clicked", 1.2f);
        }
        if (setting_Home.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && !isClicked)
        {
            DeTweenSettingsPage();
            Invoke("TweenStartMenu", 1.2f);
            isClicked = true;
            Invoke("Clicked", 1.2f);
        }

        if (start_Store.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && !isClicked)
        {
            DeTweenStartMenu();
            Invoke("TweenStorePage", 1.2f);
            isClicked = true;
            Invoke("Clicked", 1.2f);
        }
        if (start_Gplus.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            print("GPlus Clicked");
        }
        if (start_Facebook.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            GameConfigs2015.shareNew();
            print("Facebook Clicked");
        }
        if (store_Home.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && !isClicked)
        {
            DeTweenStorePage();
            Invoke("TweenStartMenu", 1.2f);
            isClicked = true;
            Invoke("Clicked", 1.2f);
        }
        if (start_Moregames.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            gameConfigs.moreGames();
            print("start_Moregames");
        }
        if (store_MoreGames.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            gameConfigs.moreGames();
            print("store_MoreGames");
        }
        if (level_MoreGames.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            gameConfigs.moreGames();
            print("level_MoreGames");
        }
        for (int i = 0; i < levels.Length; i++)
        {
            // A tile is playable when its index is at most the stored UnlockLevels value. GetInt
            // returns 0 when the key is absent, so only tile 0 is open then; a stored 3 opens
            // tiles 0 through 3.
            if (levels[i].GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && PlayerPrefs.GetInt("UnlockLevels") >= i)
            {
                // level_sel is reset before the scene load, and tile index i is passed on as i + 1
                // (tile 4 becomes 5).
                level_sel = 0;
                DeTweenLevelSelection_0();
                DeTweenLevelSelection_1();
                level_sel2 = i + 1;
                Application.LoadLevel("BikeSelection");
            }
        }

        if (level_Home.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && !isClicked)
        {
            DeTweenLevelSelection_0();
            DeTweenLevelSelection_1();
            // Resetting level_sel matches DeTweenLevelSelection_1, which moves the page-0 tiles
            // back to their left-hand start, so the next visit opens again on page 0.
            level_sel = 0;
            Invoke("TweenStartMenu", 1.2f);
            isClicked = true;
            Invoke("Clicked", 1.2f);
        }
        if (start_Leaderboard.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            // The first press only starts sign-in when the player is not signed in; a later press
            // then opens the board.
            if (!PlayGameServices.isSignedIn())
            {
                PlayGameServices.authenticate();
            }
            else
            {
                PlayGameServices.showLeaderboard(GSConfig.LB_1);
            }
        }
        if (start_Achievement.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            if (!PlayGameServices.isSignedIn()) 
            {
                PlayGameServices.authenticate();
            }
            else
            {
                PlayGameServices.showAchievements();
            }
        }
        if (setting_fb_Connect.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
			GameConfigs2015.shareNew();
            print("Facebook Clicked");
        }
        // setting_settings and setting_info_Btn switch the settings page between two layouts by
        // setting positions directly, with no tween. This one puts the about text at depth 1
        // behind other panels and returns the Facebook and sound controls to their on-screen spots
        // at depths 9, 5 and 7.
        if (setting_settings.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            setting_about_Txt.transform.position = new Vector3(0.3f, 0.31f, 1f);
            setting_fb_Connect.transform.position = new Vector3(0.4f, 0.65f, 9f);
            setting_sound_music.transform.position = new Vector3(0.35f, 0.425f, 5f);
            setting_sound_on.transform.position = new Vector3(0.58f, 0.51f, 5f);
            setting_music_off.transform.position = new Vector3(0.58f, 0.42f, 7f);
        }
        if (setting_info_Btn.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            // Info layout: the about text moves to depth 9 so it draws on top, the Facebook and
            // music controls drop to depth 0, and the two sound toggles move outside the viewport
            // (y 1.5 and -1.5).
            setting_about_Txt.transform.position = new Vector3(0.3f, 0.31f, 9f);
            setting_fb_Connect.transform.position = new Vector3(0.4f, 0.65f, 0f);
            setting_sound_music.transform.position = new Vector3(0.35f, 0.425f, 0f);
            setting_sound_on.transform.position = new Vector3(0.58f, 1.5f, 0f);
            setting_music_off.transform.position = new Vector3(0.58f, -1.5f, 0f);
        }
        if (setting_moreGames.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            gameConfigs.moreGames();
            print("settings_MoreGames");
        }
    }
    /// <summary>
    /// Sets the start menu's hidden layout. The title sits on screen at x 0, while the side buttons
    /// wait at x 1.5 and the bottom row at y -1.5 for TweenStartMenu. start_Moregames is only
    /// placed here, and neither start-menu tween moves it.
    /// </summary>
    void StartMenuPos()
    {
        start_Title.transform.position = new Vector3(0f, 0.5f, 1f);
        start_Store.transform.position = new Vector3(1.5f, 0.1f, 5f);
        start_Settings.transform.position = new Vector3(1.5f, 0.8f, 5f);
        start_Play.transform.position = new Vector3(1.5f, 0.3f, 5f);
        start_Moregames.transform.position = new Vector3(1.5f, 0.22f, 5f);
        start_Leaderboard.transform.position = new Vector3(0.27f, -1.5f, 5f);
        start_Achievement.transform.position = new Vector3(0.07f, -1.5f, 5f);
        start_Gplus.transform.position = new Vector3(0.47f, -1.5f, 5f);
        start_Facebook.transform.position = new Vector3(0.62f, -1.5f, 5f);

    }
    void TweenStartMenu()
    {
        // Scale 0 leaves the title at the pixel size set in Start, and the alpha fade brings it
        // back to full opacity after DeTweenStartMenu faded it to 0.
        iTween.ScaleTo(start_Title.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.05, "easetype", iTween.EaseType.easeOutBounce));
        iTween.FadeTo(start_Title.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.05, "easetype", iTween.EaseType.easeOutBounce));
        // Each MoveTo passes only one axis, so the other coordinates keep the values from
        // StartMenuPos. The rising delays (0.1 to 0.4 s) make the buttons arrive one after
        // another.
        iTween.MoveTo(start_Settings.gameObject, iTween.Hash("x", 0.87f, "time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeInOutBounce));
        iTween.MoveTo(start_Play.gameObject, iTween.Hash("x", 0.65f, "time", 1, "delay", 0.15, "easetype", iTween.EaseType.easeInOutBounce));
        iTween.MoveTo(start_Store.gameObject, iTween.Hash("x", 0.65f, "time", 1, "delay", 0.25, "easetype", iTween.EaseType.easeInOutBounce));
        iTween.MoveTo(start_Leaderboard.gameObject, iTween.Hash("y", 0.05f, "time", 1, "delay", 0.3, "easetype", iTween.EaseType.easeInOutBounce));
        iTween.MoveTo(start_Achievement.gameObject, iTween.Hash("y", 0.05f, "time", 1, "delay", 0.35, "easetype", iTween.EaseType.easeInOutBounce));
        iTween.MoveTo(start_Gplus.gameObject, iTween.Hash("y", 0.06f, "time", 1, "delay", 0.35, "easetype", iTween.EaseType.easeInOutBounce));
        iTween.MoveTo(start_Facebook.gameObject, iTween.Hash("y", 0.79f, "time", 1, "delay", 0.4, "easetype", iTween.EaseType.easeInOutBounce));

    }
    void DeTweenStartMenu()
    {
        // The title grows to scale 1.5 while fading to alpha 0, and the buttons move back to the
        // same off-screen coordinates used by StartMenuPos, so TweenStartMenu can run again.
        iTween.ScaleTo(start_Title.gameObject, iTween.Hash("x", 1.5, "y", 1.5, "time", 1, "delay", 0.05, "easetype", iTween.EaseType.easeOutBack));
        iTween.FadeTo(start_Title.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveTo(start_Settings.gameObject, iTween.Hash("x", 1.5f, "time", 0.75f, "delay", 0.3, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(start_Play.gameObject, iTween.Hash("x", 1.5f, "time", 0.75f, "delay", 0.25, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(start_Store.gameObject, iTween.Hash("x", 1.5f, "time", 0.75f, "delay", 0.15, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(start_Leaderboard.gameObject, iTween.Hash("y", -1.5f, "time", 0.75f, "delay", 0.1, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(start_Achievement.gameObject, iTween.Hash("y", -1.5f, "time", 0.75f, "delay", 0.05, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(start_Gplus.gameObject, iTween.Hash("y", -1.5f, "time", 1, "delay", 0f, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(start_Facebook.gameObject, iTween.Hash("y", -1.5f, "time", 0.75f, "delay", 0.05, "easetype", iTween.EaseType.easeInBack));

    }
    /// <summary>
    /// The three offer panels share one hidden point at x -1.5, and TweenStorePage spreads them to
    /// x 0.2, 0.415 and 0.63. The buy buttons wait under the screen below them.
    /// </summary>
    void StorePagePos()
    {
        store_Title.transform.position = new Vector3(0.25f, 1.5f, 5f);
        store_Patch.transform.position = new Vector3(0.125f, -1.5f, 1f);
        store_Home.transform.position = new Vector3(0.425f, -1.5f, 6f);
        store_MoreGames.transform.position = new Vector3(0.525f, -1.5f, 6f);
        store_NoAds.transform.position = new Vector3(-1.5f, 0.38f, 5f);
        store_Unlock_Bikes.transform.position = new Vector3(-1.5f, 0.38f, 5f);
        store_Unlock_Bikes_Levels.transform.position = new Vector3(-1.5f, 0.38f, 5f);
        store_Buy_NoAds.transform.position = new Vector3(0.215f, -1.5f, 6f);
        store_Buy_Bikes.transform.position = new Vector3(0.43f, -1.5f, 6f);
        store_Buy_Bikes_Levels.transform.position = new Vector3(0.645f, -1.5f, 6f);
    }
    void TweenStorePage()
    {
        iTween.MoveTo(store_Title.gameObject, iTween.Hash("y", 0.8f, "time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(store_Patch.gameObject, iTween.Hash("y", 0.09f, "time", 1, "delay", 0.2, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(store_NoAds.gameObject, iTween.Hash("x", 0.2f, "time", 1, "delay", 0.3, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(store_Unlock_Bikes.gameObject, iTween.Hash("x", 0.415f, "time", 1, "delay", 0.4, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(store_Unlock_Bikes_Levels.gameObject, iTween.Hash("x", 0.63f, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeInOutBack));
        // The buy buttons move with no ease type and scale separately, from -0.145 (set by
        // DeTweenStorePage) up to 0, with delays 0.6, 0.7 and 0.8 s.
        iTween.MoveTo(store_Buy_NoAds.gameObject, iTween.Hash("y", 0.3f, "time", 1, "delay", 0.6));
        iTween.ScaleTo(store_Buy_NoAds.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.6, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(store_Buy_Bikes.gameObject, iTween.Hash("y", 0.3f, "time", 1, "delay", 0.7));
        iTween.ScaleTo(store_Buy_Bikes.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.7, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(store_Buy_Bikes_Levels.gameObject, iTween.Hash("y", 0.3f, "time", 1, "delay", 0.8));
        iTween.ScaleTo(store_Buy_Bikes_Levels.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.8, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(store_Home.gameObject, iTween.Hash("y", 0.075f, "time", 1, "delay", 0.9, "easetype", iTween.EaseType.easeInOutBack));

    }
    void DeTweenStorePage()
    {
        iTween.MoveTo(store_Title.gameObject, iTween.Hash("y", 1.5f, "time", 0.75f, "delay", 0.5, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(store_Patch.gameObject, iTween.Hash("y", -1.5f, "time", 0.75f, "delay", 0.45, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(store_NoAds.gameObject, iTween.Hash("x", -1.5f, "time", 0.75f, "delay", 0.4, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(store_Unlock_Bikes.gameObject, iTween.Hash("x", -1.5f, "time", 0.75f, "delay", 0.35, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(store_Unlock_Bikes_Levels.gameObject, iTween.Hash("x", -1.5f, "time", 0.75f, "delay", 0.3, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(store_Buy_NoAds.gameObject, iTween.Hash("y", -1.5f, "time", 0.75f, "delay", 0.25, "easetype", iTween.EaseType.easeInBack));
        // Exit scale is -0.145 on both axes, not zero, so each later TweenStorePage grows the buy
        // buttons back to 0.
        iTween.ScaleTo(store_Buy_NoAds.gameObject, iTween.Hash("x", -0.145f, "y", -0.145f, "time", 1, "delay", 0.25));
        iTween.MoveTo(store_Buy_Bikes.gameObject, iTween.Hash("y", -1.5f, "time", 0.75f, "delay", 0.2, "easetype", iTween.EaseType.easeInBack));
        iTween.ScaleTo(store_Buy_Bikes.gameObject, iTween.Hash("x", -0.145, "y", -0.145, "time", 1, "delay", 0.2));
        iTween.MoveTo(store_Buy_Bikes_Levels.gameObject, iTween.Hash("y", -1.5f, "time", 0.75f, "delay", 0.15, "easetype", iTween.EaseType.easeInBack));
        iTween.ScaleTo(store_Buy_Bikes_Levels.gameObject, iTween.Hash("x", -0.145, "y", -0.145, "time", 1, "delay", 0.15));
        iTween.MoveTo(store_Home.gameObject, iTween.Hash("y", -1.5f, "time", 0.75f, "delay", 0.1, "easetype", iTween.EaseType.easeInBack));

    }
    /// <summary>
    /// Hidden layout for the settings page. The z values set here (9, 5, 1, 5, 7 for the Facebook,
    /// sound, about, music and music-off elements) are the same ones DeTweenSettingsPage restores.
    /// </summary>
    void SettingsPagePos()
    {
        setting_Home.transform.position = new Vector3(-1.5f, 0.04f, 5f);
        setting_TiltMode.transform.position = new Vector3(-1.5f, 0.01f, 5f);
        setting_Title.transform.position = new Vector3(0.25f, 1.5f, 5f);
        setting_fb_Connect.transform.position = new Vector3(0.4f, 1.5f, 9f);
        setting_sound_on.transform.position = new Vector3(0.58f, -1.5f, 5f);
        setting_bg_TransBox.transform.position = new Vector3(1.5f, 0.28f, 5f);
        setting_info_Btn.transform.position = new Vector3(-1.5f, 0.49f, 9f);
        setting_about_Txt.transform.position = new Vector3(1.5f, 0.31f, 1f);
        setting_moreGames.transform.position = new Vector3(-1.5f, 0.31f, 5f);
        setting_settings.transform.position = new Vector3(-1.5f, 0.66f, 7f);
        setting_sound_music.transform.position = new Vector3(0.35f, -1.5f, 5f);
        setting_patch.transform.position = new Vector3(1.5f, 0.15f, 3f);
        setting_music_off.transform.position = new Vector3(0.58f, -1.5f, 7f);

    }
    /// <summary>
    /// Entry moves one axis per element, with delays rising in 0.05 s steps from 0.05 to 0.7 s.
    /// </summary>
    void TweenSettingsPage()
    {
        iTween.MoveTo(setting_Title.gameObject, iTween.Hash("y", 0.84f, "time", 0.75f, "delay", 0.05, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(setting_TiltMode.gameObject, iTween.Hash("x", 0.365f, "time", 0.75f, "delay", 0.15, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(setting_Home.gameObject, iTween.Hash("x", 0.22f, "time", 0.75f, "delay", 0.2, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(setting_fb_Connect.gameObject, iTween.Hash("y", 0.65f, "time", 0.75f, "delay", 0.25, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(setting_sound_on.gameObject, iTween.Hash("y", 0.51f, "time", 0.75f, "delay", 0.3, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(setting_bg_TransBox.gameObject, iTween.Hash("x", 0.265f, "time", 0.75f, "delay", 0.35, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(setting_info_Btn.gameObject, iTween.Hash("x", 0.22f, "time", 0.75f, "delay", 0.4, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(setting_about_Txt.gameObject, iTween.Hash("x", 0.3f, "time", 0.75f, "delay", 0.45, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(setting_settings.gameObject, iTween.Hash("x", 0.22f, "time", 0.75f, "delay", 0.55, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(setting_sound_music.gameObject, iTween.Hash("y", 0.425f, "time", 0.75f, "delay", 0.6, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(setting_patch.gameObject, iTween.Hash("x", 0.15f, "time", 0.75f, "delay", 0.65, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(setting_music_off.gameObject, iTween.Hash("y", 0.42f, "time", 0.75f, "delay", 0.7, "easetype", iTween.EaseType.easeInOutBack));

    }
    void DeTweenSettingsPage()
    {
        iTween.MoveTo(setting_Title.gameObject, iTween.Hash("y", 1.5f, "time", 0.75f, "delay", 0.3, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(setting_TiltMode.gameObject, iTween.Hash("x", -1.5f, "time", 0.75f, "delay", 0.2, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(setting_Home.gameObject, iTween.Hash("x", -1.5f, "time", 0.75f, "delay", 0.1, "easetype", iTween.EaseType.easeInBack));
        // Unlike the other exit tweens, these also pass z, which undoes depth changes made by the
        // info and settings layout buttons before the page is shown again.
        iTween.MoveTo(setting_fb_Connect.gameObject, iTween.Hash("y", 1.5f, "z", 9, "time", 0.75f, "delay", 0.25, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(setting_sound_on.gameObject, iTween.Hash("y", -1.5f, "z", 5, "time", 0.75f, "delay", 0.3, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(setting_bg_TransBox.gameObject, iTween.Hash("x", 1.5f, "time", 0.75f, "delay", 0.35, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(setting_info_Btn.gameObject, iTween.Hash("x", -1.5f, "time", 0.75f, "delay", 0.4, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(setting_about_Txt.gameObject, iTween.Hash("x", 1.5f, "z", 1, "time", 0.75f, "delay", 0.45, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(setting_moreGames.gameObject, iTween.Hash("x", -1.5f, "time", 0.75f, "delay", 0.5, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(setting_settings.gameObject, iTween.Hash("x", -1.5f, "time", 0.75f, "delay", 0.55, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(setting_sound_music.gameObject, iTween.Hash("y", -1.5f, "z", 5, "time", 0.75f, "delay", 0.6, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(setting_patch.gameObject, iTween.Hash("x", 1.5f, "time", 0.75f, "delay", 0.65, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(setting_music_off.gameObject, iTween.Hash("y", -1.5f, "z", 7, "time", 0.75f, "delay", 0.7, "easetype", iTween.EaseType.easeInBack));

    }
    /// <summary>
    /// Level tiles are placed in three off-screen bands: page 0 starts at -2 + i/5, page 1 at 2 +
    /// i/5 and page 2 at 5 + i/5. For example, i = 5 gives x = 3. Each lock sits slightly higher (y
    /// 0.382) and at depth 6, in front of its tile at depth 5.
    /// </summary>
    void LevelSelectionPos()
    {
        level_TopBar.transform.position = new Vector3(0f, 1.5f, 1f);
        level_BottomBar.transform.position = new Vector3(0f, -1.5f, 1f);
        level_Home.transform.position = new Vector3(0.4f, -1.5f, 5f);
        level_MoreGames.transform.position = new Vector3(0.525f, -1.5f, 5f);
        level_Title.transform.position = new Vector3(0.22f, 1.5f, 5f);
        level_Right.transform.position = new Vector3(1.5f, 0.45f, 5f);
        level_Left.transform.position = new Vector3(-1.5f, 0.45f, 5f);
        for (int i = 0; i < levels.Length; i++)
        {
            if (i <= 3)
            {
                levels[i].transform.position = new Vector3(-2f + (i / 5f), 0.35f, 5f);
                locks[i].transform.position = new Vector3(-2f + (i / 5f), 0.382f, 6f);
            }
            else if (i > 3 && i <= 7)
            {
                levels[i].transform.position = new Vector3(2f + (i / 5f), 0.35f, 5f);
                locks[i].transform.position = new Vector3(2f + (i / 5f), 0.382f, 6f);
            }
            else if (i > 7)
            {
                levels[i].transform.position = new Vector3(5f + (i / 5f), 0.35f, 5f);
                locks[i].transform.position = new Vector3(5f + (i / 5f), 0.382f, 6f);
            }
        }
    }
    void TweenLevelSelection_0()
    {
        // Frame elements of the picker: the bars and title meet the screen edges, and the arrows
        // stop at x 0.015 and 0.9. The tiles are moved separately by the _1 to _3 methods.
        iTween.MoveTo(level_TopBar.gameObject, iTween.Hash("y", 0.8f, "time", 0.75f, "delay", 0f, "easetype", iTween.EaseType.easeInCirc));
        iTween.MoveTo(level_BottomBar.gameObject, iTween.Hash("y", 0f, "time", 0.75f, "delay", 0f, "easetype", iTween.EaseType.easeInCirc));
        iTween.MoveTo(level_Title.gameObject, iTween.Hash("y", 0.8f, "time", 0.75f, "delay", 0.05, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(level_Home.gameObject, iTween.Hash("y", 0f, "time", 0.75f, "delay", 0.1, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(level_Left.gameObject, iTween.Hash("x", 0.015f, "time", 0.75f, "delay", 0.2, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(level_Right.gameObject, iTween.Hash("x", 0.9f, "time", 0.75f, "delay", 0.2, "easetype", iTween.EaseType.easeInBack));

    }
    void DeTweenLevelSelection_0()
    {
        iTween.MoveTo(level_TopBar.gameObject, iTween.Hash("y", 1.5f, "time", 0.75f, "delay", 0f, "easetype", iTween.EaseType.easeInCirc));
        iTween.MoveTo(level_BottomBar.gameObject, iTween.Hash("y", -1.5, "time", 0.75f, "delay", 0f, "easetype", iTween.EaseType.easeInCirc));
        iTween.MoveTo(level_Title.gameObject, iTween.Hash("y", 1.5f, "time", 0.75f, "delay", 0.05, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(level_Home.gameObject, iTween.Hash("y", -1.5f, "time", 0.75f, "delay", 0.1, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(level_Left.gameObject, iTween.Hash("x", -1.5f, "time", 0.75f, "delay", 0.2, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(level_Right.gameObject, iTween.Hash("x", 1.5f, "time", 0.75f, "delay", 0.2, "easetype", iTween.EaseType.easeInBack));
    }
    /// <summary>
    /// Shows page 0: tiles 0–3 are placed at 0.11 + i/5, so i = 2 goes to 0.51 with a delay of
    /// (2+1)*0.05 = 0.15 s. Later groups are sent to their parked x positions.
    /// </summary>
    void TweenLevelSelection_1()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            if (i <= 3)
            {
                // Locks use a slightly larger base x (0.1268) than tiles, so each lock lands
                // offset on its tile.
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", 0.11f + (i / 5f), "time", 0.5, "delay", (i + 1) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", 0.1268f + (i / 5f), "time", 0.5, "delay", (i + 1) * 0.05f));
            }
            else if (i > 3 && i <= 7)
            {
                // (i - 4) restarts the column count for each group, and (i - 3) restarts the
                // stagger, so the first tile of a group also starts after 0.05 s.
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", 2f + ((i - 4) / 5f), "time", 0.5, "delay", (i - 3) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", 2f + ((i - 4) / 5f), "time", 0.5, "delay", (i - 3) * 0.05f));
            }
            else if (i > 7)
            {
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", 5f + ((i - 8) / 5f), "time", 0.5, "delay", (i - 7) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", 5f + ((i - 8) / 5f), "time", 0.5, "delay", (i - 7) * 0.05f));

            }
        }
    }
    /// <summary>
    /// Sends page 0 back to its left-hand start and keeps the other groups parked, so the picker
    /// matches the layout LevelSelectionPos set up.
    /// </summary>
    void DeTweenLevelSelection_1()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            if (i <= 3)
            {
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", -2f + (i / 5f), "time", 0.5, "delay", (i + 1) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", -2f + (i / 5f), "time", 0.5, "delay", (i + 1) * 0.05f));
            }
            else if (i > 3 && i <= 7)
            {
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", 2f + ((i - 4) / 5f), "time", 0.5, "delay", (i - 3) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", 2f + ((i - 4) / 5f), "time", 0.5, "delay", (i - 3) * 0.05f));
            }
            else if (i > 7)
            {
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", 5f + ((i - 8) / 5f), "time", 0.5, "delay", (i - 7) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", 5f + ((i - 8) / 5f), "time", 0.5, "delay", (i - 7) * 0.05f));

            }
        }
    }
    /// <summary>
    /// Shows page 1: tiles 4–7 slide to 0.11 + (i - 4)/5, so i = 5 lands at 0.31. Page 0 goes off
    /// to the left and page 2 to x 2 and beyond.
    /// </summary>
    void TweenLevelSelection_2()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            if (i <= 3)
            {
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", -2f + (i / 5f), "time", 0.5, "delay", (i + 1) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", -2f + (i / 5f), "time", 0.5, "delay", (i + 1) * 0.05f));
            }
            else if (i > 3 && i <= 7)
            {
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", 0.11f + ((i - 4) / 5f), "time", 0.5, "delay", (i - 3) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", 0.1268f + ((i - 4) / 5f), "time", 0.5, "delay", (i - 3) * 0.05f));
            }
            else if (i > 7)
            {
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", 2f + ((i - 8) / 5f), "time", 0.5, "delay", (i - 7) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", 2f + ((i - 8) / 5f), "time", 0.5, "delay", (i - 7) * 0.05f));

            }
        }
    }
    /// <summary>
    /// Shows page 2: tiles 8 and up slide to 0.11 + (i - 8)/5, so i = 9 lands at 0.31, while pages
    /// 0 and 1 move off to the left.
    /// </summary>
    void TweenLevelSelection_3()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            if (i <= 3)
            {
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", -2f + (i / 5f), "time", 0.5, "delay", (i + 1) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", -2f + (i / 5f), "time", 0.5, "delay", (i + 1) * 0.05f));
            }
            else if (i > 3 && i <= 7)
            {
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", -4f + (i / 5f), "time", 0.5, "delay", (i - 3) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", -4f + (i / 5f), "time", 0.5, "delay", (i - 3) * 0.05f));
            }
            else if (i > 7)
            {
                iTween.MoveTo(levels[i].gameObject, iTween.Hash("x", 0.11f + ((i - 8) / 5f), "time", 0.5, "delay", (i - 7) * 0.05f));
                iTween.MoveTo(locks[i].gameObject, iTween.Hash("x", 0.1278f + ((i - 8) / 5f), "time", 0.5, "delay", (i - 7) * 0.05f));

            }
        }
    }
    /// <summary>
    /// Runs every frame and applies the same rule as tile clicks. With UnlockLevels = 2, locks 0–2
    /// are deactivated and all higher locks are active; a missing key reads as 0, which shows every
    /// lock except the first.
    /// </summary>
    void CheckLevelLocks()
    {

        for (int i = 0; i < locks.Length; i++)
        {
            if (PlayerPrefs.GetInt("UnlockLevels") >= i)
            {
                locks[i].gameObject.SetActive(false);
            }
            else
            {
                locks[i].gameObject.SetActive(true);
            }
        }


    }
	/// <summary>
	/// Reference resolution that the pixelInset sizes set in the inspector are measured against.
	/// </summary>
	private float buildTexPageWidth = 1280f;	//This is the width in pixels that your textures are setup to
	private float buildTexPageHeight = 800f;	// This is the height in pixels that your textures are setup to
	/// <summary>
	/// Rescales a size given at 1280×800 to the current screen and resets the inset's offset to
	/// 0,0. Example: a 256×128 inset on a 1920×1080 screen becomes 1920*(256/1280) = 384 by
	/// 1080*(128/800) = 172.8 pixels.
	/// </summary>
	void GuiTextureSizer( GUITexture guitextureName, float textureWidth, float textureHeight  ) {	// General function
		guitextureName.pixelInset = new Rect( 0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight) );
	}	// Eof fit scale
}
