/*
 * Drives the main menu scene: it shows one panel at a time, wires every menu, back and map-pointer
 * button to a handler, and reacts to pop-up results. Start fills the button-to-panel table,
 * subscribes the handlers and initialises the map pointers with mission IDs. It then opens either
 * the start menu or the sub-menu named in GameConfig.OpenSubMenu. Map pointers go through
 * OpenPopUpStartMission, which gates free-version missions. OnButtonUp receives the pop-up
 * manager's events; for the map pop-up's play button, it stores the chosen mission in
 * GameConfig.InGame and loads the game scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GUIManagerInMenuScene : MonoBehaviour
{
	public DialogButton ButtonCampaign;
	public DialogButton ButtonSingleMission;
	public DialogButton ButtonDuel;
    public DialogButton ButtonMultiplayer;
    public DialogButton ButtonHowToPlay;
    public DialogButton ButtonOption;
    public DialogButton ButtonAbout;
    
    public DialogButton ButtonFullScreen;

    public GameObject PanelStartMenu;
    
    public GameObject PanelCampaign;
    public GameObject PanelSingleMission;
    public GameObject PanelDuel;
    public GameObject PanelMultiplayer;
    public GameObject PanelHowToPlay;
    public GameObject PanelOption;
    public GameObject PanelAbout;

    /// <summary>
    /// Every button in this array returns to the start menu through OnButtonUp_Back.
    /// </summary>
    public DialogButton[] ButtonsBackToMenu;

    //maps
    public DialogButton[] ButtonsMapPointers_Campaign;
    /// <summary>
    /// Single, duel and multiplayer pointers all take their mission IDs from missionsSingle, so
    /// none of these three arrays may be longer than its eight entries.
    /// </summary>
    public DialogButton[] ButtonsMapPointers_SingleMission;
    public DialogButton[] ButtonsMapPointers_Duel;
    public DialogButton[] ButtonsMapPointers_Multiplayer;

    public ManagerPopUpInMenu instanceManagerPopUpInMenu;

    /// <summary>
    /// Maps each of the seven start-menu buttons to the panel it opens; its values are also the set
    /// of panels CloseAllPanels hides. Dictionary.Add throws if two button fields reference the
    /// same DialogButton.
    /// </summary>
    private Dictionary<DialogButton, GameObject> bp = new Dictionary<DialogButton, GameObject>();
    
    /// <summary>
    /// Resolves GameConfig.OpenSubMenu to the button whose press is simulated on entry; it covers
    /// six sub-menu types and has no entry for the About button.
    /// </summary>
    private Dictionary<GameConfig.SubMenu_Type, DialogButton> DicSubMenAndButt;

    /// <summary>
    /// Mission order here is pointer order: the n-th pointer in a list is given entry n-1.
    /// </summary>
    private GameConfig.Missions_ID[] missionsSingle = new GameConfig.Missions_ID[]{GameConfig.Missions_ID.m01,
                                                                                                    GameConfig.Missions_ID.m02,
                                                                                                    GameConfig.Missions_ID.m03,
                                                                                                    GameConfig.Missions_ID.m04,
                                                                                                    GameConfig.Missions_ID.m05,
                                                                                                    GameConfig.Missions_ID.m06,
                                                                                                    GameConfig.Missions_ID.m07,
                                                                                                    GameConfig.Missions_ID.m08
                                                                                                    };

    /// <summary>
    /// Twenty campaign missions, so at most twenty campaign pointers can be initialised without
    /// running past the array.
    /// </summary>
    private GameConfig.Missions_ID[] missionsCampaign = new GameConfig.Missions_ID[]{GameConfig.Missions_ID.mc01,
                                                                                                    GameConfig.Missions_ID.mc02,
                                                                                                    GameConfig.Missions_ID.mc03,
                                                                                                    GameConfig.Missions_ID.mc04,
                                                                                                    GameConfig.Missions_ID.mc05,
                                                                                                    GameConfig.Missions_ID.mc06,
                                                                                                    GameConfig.Missions_ID.mc07,
                                                                                                    GameConfig.Missions_ID.mc08,
		                                                                                            GameConfig.Missions_ID.mc09,
		                                                                                            GameConfig.Missions_ID.mc10,
		                                                                                            GameConfig.Missions_ID.mc11,
		                                                                                            GameConfig.Missions_ID.mc12,
		                                                                                            GameConfig.Missions_ID.mc13,
		                                                                                            GameConfig.Missions_ID.mc14,
		                                                                                            GameConfig.Missions_ID.mc15,
		                                                                                            GameConfig.Missions_ID.mc16,
		                                                                                            GameConfig.Missions_ID.mc17,
		                                                                                            GameConfig.Missions_ID.mc18,
		                                                                                            GameConfig.Missions_ID.mc19, 
                                                                                                    GameConfig.Missions_ID.mc20
                                                                                                    };
    /// <summary>
    /// Reads the saved music flag into SoundManager.MusicActive; a missing key defaults to 1, which
    /// converts to true. Both branches request podklad_gra with true, and only podklad_menu follows
    /// the flag.
    /// </summary>
    private void Music(){
        SoundManager.MusicActive = Convert.ToBoolean(PlayerPrefs.GetInt (GameConfig.preAppName + "Music", 1));

		if (SoundManager.MusicActive){
         	SoundManager.PlayMusicTrackOnEnabled (EMusicTrack.eTrackType.podklad_gra, true);
		    SoundManager.PlayMusicTrackOnEnabled (EMusicTrack.eTrackType.podklad_menu, true);
        }else{
          	SoundManager.PlayMusicTrackOnEnabled (EMusicTrack.eTrackType.podklad_gra, true);
		    SoundManager.PlayMusicTrackOnEnabled (EMusicTrack.eTrackType.podklad_menu, false);
      	}
        
	}

    /// <summary>
    /// Runs before Start on first activation, so Music runs twice at start-up and again whenever
    /// the object is re-enabled.
    /// </summary>
    void OnEnable()
    {
        Music ();
    }
    void Awake(){
	}

    void HandleButtonFullScreenOnButtonUp(DialogButton sender)
    {
        print("HandleButtonFullScreenOnButtonUp");

        Screen.fullScreen = !Screen.fullScreen;
    }

	void Start ()
	{
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // On Android and iOS the full-screen button is moved to world position (10,0,0); its
        // handler is still subscribed below.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ButtonFullScreen.transform.position = new Vector3(10, 0, 0);
        }
        
		Music ();

		// Every pop-up event from the manager arrives in OnButtonUp.
		instanceManagerPopUpInMenu.OnPopUpEvent += OnButtonUp;

        // bp must be filled before OnButtonUp_Back and CloseAllPanels run, because those methods
        // hide only the panels stored here.
        bp.Add(ButtonCampaign, PanelCampaign);
        bp.Add(ButtonSingleMission, PanelSingleMission);
        bp.Add(ButtonDuel, PanelDuel);
        bp.Add(ButtonMultiplayer, PanelMultiplayer);
        bp.Add(ButtonHowToPlay, PanelHowToPlay );
        bp.Add(ButtonOption, PanelOption);
        bp.Add(ButtonAbout, PanelAbout );

        ButtonFullScreen.OnButtonUp += HandleButtonFullScreenOnButtonUp;

        // Each start-menu button shares one handler, which looks up its panel by the sender.
        foreach (DialogButton butt in bp.Keys)
		{
			butt.OnButtonUp += OnButtonUp_StartMenu;  
		}

        foreach (DialogButton butt in ButtonsBackToMenu)
		{
            butt.OnButtonUp += OnButtonUp_Back;  
		}

        DicSubMenAndButt = new Dictionary<GameConfig.SubMenu_Type, DialogButton>();
        DicSubMenAndButt.Add(GameConfig.SubMenu_Type.CAMPAIGN, ButtonCampaign);
        DicSubMenAndButt.Add(GameConfig.SubMenu_Type.SINGLE, ButtonSingleMission );
        DicSubMenAndButt.Add(GameConfig.SubMenu_Type.DUEL, ButtonDuel );
        DicSubMenAndButt.Add(GameConfig.SubMenu_Type.GAME_CENTER, ButtonMultiplayer);
        DicSubMenAndButt.Add(GameConfig.SubMenu_Type.HOW_TO_PLAY, ButtonHowToPlay );
        DicSubMenAndButt.Add(GameConfig.SubMenu_Type.OPTION, ButtonOption );
        
        // i is the 1-based pointer number passed to Init and also one more than the index into the
        // mission table. For example, the third campaign pointer gets number 3 and
        // missionsCampaign[2], which is mc03. Each pointer needs a ComponentMapPointer component
        // for Init to run.
        int i = 0;
        foreach (DialogButton butt in ButtonsMapPointers_Campaign)
		{
            i++;

            ComponentMapPointer cmp = butt.gameObject.GetComponent<ComponentMapPointer>();
            // Campaign pointers start DISABLED, and OnButtonUp_MapCampaign ignores taps while a
            // pointer is in that state.
            cmp.Init(i, GameConfig.Game_Type.CAMPAIGN, missionsCampaign[i - 1], ComponentMapPointer.Type.DISABLED);

			butt.OnButtonUp += OnButtonUp_MapCampaign;
		}
        i = 0;
        foreach (DialogButton butt in ButtonsMapPointers_SingleMission)
        {
            i++;

            ComponentMapPointer cmp = butt.gameObject.GetComponent<ComponentMapPointer>();
            // Single-mission pointers start ENABLED, and their handler never checks the pointer
            // state.
            cmp.Init(i, GameConfig.Game_Type.SINGLE, missionsSingle[i - 1], ComponentMapPointer.Type.ENABLED);
   
            butt.OnButtonUp += OnButtonUp_MapSingle;
        }
        i = 0;
        foreach (DialogButton butt in ButtonsMapPointers_Duel)
        {
            i++;

            ComponentMapPointer cmp = butt.gameObject.GetComponent<ComponentMapPointer>();
            // Duel pointers reuse the single-mission table.
            cmp.Init(i, GameConfig.Game_Type.DUEL, missionsSingle[i - 1], ComponentMapPointer.Type.ENABLED);

            butt.OnButtonUp += OnButtonUp_MapDuel;
        }
        i = 0;
        foreach (DialogButton butt in ButtonsMapPointers_Multiplayer)
        {
            i++;

            ComponentMapPointer cmp = butt.gameObject.GetComponent<ComponentMapPointer>();
            // Multiplayer pointers are typed GAME_CENTER; when play is chosen for that type,
            // OnButtonUp loads no scene.
            cmp.Init(i, GameConfig.Game_Type.GAME_CENTER, missionsSingle[i - 1], ComponentMapPointer.Type.ENABLED);

            butt.OnButtonUp += OnButtonUp_MapMultiplayer;
        }

        // Passing null is allowed because OnButtonUp_Back never reads its argument. The call plays
        // the click sound, hides every panel, shows the start menu and closes any pop-ups.
        OnButtonUp_Back(null);

        if (!GameConfig.PlayerPreferences.IsPaidVersion)
        {
            // In the free version the multiplayer button is greyed but stays clickable;
            // OnButtonUp_StartMenu then shows the buying pop-up instead of a panel.
            ButtonMultiplayer.SetColor(Color.gray);
        }

        // The stored sub-menu must be one of the six mapped types, or the indexer throws
        // KeyNotFoundException.
        if (GameConfig.OpenSubMenu != GameConfig.SubMenu_Type.NONE)
        {
            OnButtonUp_StartMenu(DicSubMenAndButt[GameConfig.OpenSubMenu]);
        }
	}

    /// <summary>
    /// Any pointer state other than DISABLED opens the start-mission pop-up.
    /// </summary>
    void OnButtonUp_MapCampaign(DialogButton button)
    {
        ComponentMapPointer cmp = button.gameObject.GetComponent<ComponentMapPointer>();

        if (cmp.PointerState != ComponentMapPointer.Type.DISABLED)
        {
            OpenPopUpStartMission(cmp);
        }
    }

	void OnButtonUp_MapSingle (DialogButton button)
	{
        OpenPopUpStartMission(button.gameObject.GetComponent<ComponentMapPointer>());
	}

    void OnButtonUp_MapDuel (DialogButton button)
    {
        OpenPopUpStartMission(button.gameObject.GetComponent<ComponentMapPointer>());
    }

    void OnButtonUp_MapMultiplayer (DialogButton button)
    {
        OpenPopUpStartMission(button.gameObject.GetComponent<ComponentMapPointer>());
    }

    /// <summary>
    /// Shared handler for the seven start-menu buttons, also called from Start. Multiplayer is
    /// intercepted first: free builds get the buying pop-up, and paid builds where
    /// Internet.IsConnected is false get a text pop-up. In both cases the panels stay as they are.
    /// </summary>
    void OnButtonUp_StartMenu(DialogButton button)
	{
        SoundManager.Play(Sound.eSoundType.klik_button, false);

        if (!GameConfig.PlayerPreferences.IsPaidVersion)
        {
            if (button == ButtonMultiplayer)
            {
                instanceManagerPopUpInMenu.GetPopUpGameBuying.Show();
                return;
            }
        }
        else
        {
            if (button == ButtonMultiplayer && !Internet.IsConnected())
            {
                instanceManagerPopUpInMenu.GetPopUpText.Show(" Check your Internet connection \nand try again! ");
                return;
            }
               
        }
		
		// All panels, the start menu included, are hidden before one is shown; a button missing
		// from bp leaves nothing visible.
		CloseAllPanels();

		if (bp.ContainsKey(button)){
			GOTools.SetActiveState(bp[button].gameObject, true);  
        }
    }
    
	/// <summary>
	/// Public, and accepts a null sender because the sender is never read.
	/// </summary>
	public void OnButtonUp_Back(DialogButton button)
	{    
        SoundManager.Play(Sound.eSoundType.klik_button, false);

        CloseAllPanels();
        GOTools.SetActiveState(PanelStartMenu, true); 
    
        instanceManagerPopUpInMenu.ClosePopUps();
    }

    /// <summary>
    /// SetActiveState recurses, so every child of each panel is switched off too.
    /// </summary>
    void CloseAllPanels()
	{ 
        foreach (GameObject go in bp.Values)
        {
            GOTools.SetActiveState(go, false);    
        }

        GOTools.SetActiveState(PanelStartMenu, false); 
	}


    /// <summary>
    /// Free-version gating compares the integer value of the mission enum. Campaign missions at 10
    /// or above, and single or duel missions at 2 or above, show the buying pop-up instead.
    /// GAME_CENTER pointers are not gated here; free builds are stopped earlier, at the multiplayer
    /// button.
    /// </summary>
    void OpenPopUpStartMission(ComponentMapPointer cmp)
	{
        SoundManager.Play(Sound.eSoundType.klik_button, false);

        print("PopUp Game Type-> " + cmp.GameTypeID + " Mission-> " + cmp.MissionID);

        if (!GameConfig.PlayerPreferences.IsPaidVersion)
        {
            if (cmp.GameTypeID == GameConfig.Game_Type.CAMPAIGN && (int)cmp.MissionID >= 10)
            {
                instanceManagerPopUpInMenu.GetPopUpGameBuying.Show();

                return;
            }
            else if (cmp.GameTypeID == GameConfig.Game_Type.SINGLE && (int)cmp.MissionID >= 2)
            {
                instanceManagerPopUpInMenu.GetPopUpGameBuying.Show();

                return;
            }
            else if (cmp.GameTypeID == GameConfig.Game_Type.DUEL && (int)cmp.MissionID >= 2)
            {
                instanceManagerPopUpInMenu.GetPopUpGameBuying.Show();

                return;
            }
        }

        // Other pop-ups are closed first so that the map pop-up is the only one open.
        instanceManagerPopUpInMenu.ClosePopUps();

        instanceManagerPopUpInMenu.GetPopUpMap.Show(cmp.GameTypeID, cmp.MissionID);
	}
	
	/// <summary>
	/// Receives every pop-up result; obj must be a BasePopUp or the cast throws
	/// InvalidCastException. Branches match with GetType() equality, so a subclass of a listed
	/// pop-up type matches none of them.
	/// </summary>
	void OnButtonUp (object obj)
	{ 
        SoundManager.Play(Sound.eSoundType.klik_button, false);

        BasePopUp basePopUp = (BasePopUp)obj;
  	    print("ManagerPopUpTest -> " + basePopUp + " -> " + basePopUp.CurrentButton);

		if (obj.GetType() == typeof(PopUpText))
		{
            PopUpText popUpText = (PopUpText)obj;
			if (popUpText.CurrentButton == popUpText.ButtonOk)
			{
				instanceManagerPopUpInMenu.ClosePopUps();
			}   
		}

        if (obj.GetType() == typeof(PopUpGameRating))
		{
            PopUpGameRating popUpGameRating = (PopUpGameRating)obj;
            // No and Yes both mark the game as rated, in memory and in PlayerPrefs under
            // preAppName + "IsRated". Maybe only closes and stores nothing.
            if (popUpGameRating.CurrentButton == popUpGameRating.ButtonNo)
            {
                //never show again
                GameConfig.PlayerPreferences.IsRated = true;
                PlayerPrefs.SetInt(GameConfig.preAppName + "IsRated", 1);

                instanceManagerPopUpInMenu.ClosePopUps();
            }
            if (popUpGameRating.CurrentButton == popUpGameRating.ButtonMaybe)
            {
                instanceManagerPopUpInMenu.ClosePopUps();
                print(" maybe rating... ");
            }
            if (popUpGameRating.CurrentButton == popUpGameRating.ButtonYes)
            {
                instanceManagerPopUpInMenu.ClosePopUps();
                print(" game rating... ");

                GameConfig.PlayerPreferences.IsRated = true;
                PlayerPrefs.SetInt(GameConfig.preAppName + "IsRated", 1);

                // The store link depends on the platform and on paid versus free build; other
                // platforms open nothing.
                if (Application.platform == RuntimePlatform.Android)
                {
                    if (GameConfig.PlayerPreferences.IsPaidVersion)
                        Application.OpenURL(GameConfig.remote_config_rating_url_android);
                    else
                        Application.OpenURL(GameConfig.remote_config_rating_url_android_free);
                }
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    if (GameConfig.PlayerPreferences.IsPaidVersion)
                        Application.OpenURL(GameConfig.remote_config_rating_url_ios);
                    else
                        Application.OpenURL(GameConfig.remote_config_rating_url_ios_free);
                }
                return;
            }
		}
        
        if (obj.GetType() == typeof(PopUpGameAdvertising))
		{
            PopUpGameAdvertising popUpGameAdvertising = (PopUpGameAdvertising)obj;
            if (popUpGameAdvertising.CurrentButton == popUpGameAdvertising.ButtonCancel)
            {
                instanceManagerPopUpInMenu.ClosePopUps();
            }
            if (popUpGameAdvertising.CurrentButton == popUpGameAdvertising.ButtonOk)
            {
                instanceManagerPopUpInMenu.ClosePopUps();
                print(" game adv... ");

                // The advertising link is opened only on Android and iOS, after the pop-ups are
                // closed.
                if (Application.platform == RuntimePlatform.Android)
                {
                    Application.OpenURL(GameConfig.remote_config_adv_url_android);
                }
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    Application.OpenURL(GameConfig.remote_config_adv_url_ios);
                }
                return;
            }            
		}
        
        if (obj.GetType() == typeof(PopUpGameBuying))
		{
            PopUpGameBuying popUpGameBuying = (PopUpGameBuying)obj;
            if (popUpGameBuying.CurrentButton == popUpGameBuying.ButtonCancel)
            {
                instanceManagerPopUpInMenu.ClosePopUps();
            }
            if (popUpGameBuying.CurrentButton == popUpGameBuying.ButtonOk)
            {
                instanceManagerPopUpInMenu.ClosePopUps();
                print(" game buying... ");

                if (Application.platform == RuntimePlatform.Android)
                {
                    Application.OpenURL(GameConfig.remote_config_buying_url_android);
                }
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    Application.OpenURL(GameConfig.remote_config_buying_url_ios);
                }
                return;
            }            
		}
        
        if (obj.GetType() == typeof(PopUpMap))
        {
            PopUpMap popUpMap = (PopUpMap)obj;
            if (popUpMap.CurrentButton == popUpMap.ButtonCancel)
            {
                instanceManagerPopUpInMenu.ClosePopUps();
            }
            // Play stores the chosen game type and mission in GameConfig.InGame before any scene
            // load.
            if (popUpMap.CurrentButton == popUpMap.ButtonPlay)
            {
                GameConfig.InGame.GameTypeID = popUpMap.GameTypeID;
                GameConfig.InGame.MissionID = popUpMap.MissionID;

                // For GAME_CENTER the choice is stored, but no scene is loaded and the map pop-up
                // stays open.
                if (GameConfig.InGame.GameTypeID != GameConfig.Game_Type.GAME_CENTER)
                {
                    print("Loading Game Type-> " + popUpMap.GameTypeID + " Mission-> " + popUpMap.MissionID);

                    instanceManagerPopUpInMenu.GetPopUpLoading.Show(); 

                    Application.LoadLevel("Scene_3_Game");
                }
            }
        }
	}

    /// <summary>
    /// Escape quits on every platform here, unlike the splash scene, which checks for Android;
    /// GetKey is true on every frame the key is held.
    /// </summary>
    void Update ()
    {
        if (Input.GetKey(KeyCode.Escape))
        { 
            Application.Quit();
            return;
        }
    }

}
