/*
 * Shows one emulator input source in the control configuration panel: its icon, its localized
 * label and the MappableEmulatorButton children bound to it. Awake registers the component with
 * ConfigureControlsPanel. Configure stores the source, game, control config and player, then loads
 * the icon, configures the children and sets the label from them. Selected and UnSelected swap the
 * background art, chosen by how many child buttons the row has, and turn the label black or white.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_InputSource : MonoBehaviour {
    public Text inputSourceText;
    public Image inputSoureSprite;
    public Image glowBackground;
    
    /// <summary>
    /// Index i is bound to inputSource.buttonSources[i]; null slots are skipped.
    /// </summary>
    public MappableEmulatorButton[] childButtons;
    
    public Image backgroundImage;

    /// <summary>
    /// Resources path prefix for the background and glow sprites below.
    /// </summary>
    private static string UI_SPRITE_DIRECTORY = "Sprites/UI elements/";
    private static string ONE_INPUT_DEFAULT_BACKGROUND_NAME = "Control_Config_Bluebar";
    private static string ONE_INPUT_SELECTED_BACKGROUND_NAME = "Control_Config_Selection_bar";
    
    private static string TWO_INPUT_DEFAULT_BACKGROUND_NAME = "2_Prong_Overlay";
    private static string TWO_INPUT_SELECTED_BACKGROUND_NAME = "2_Prong_Overlay_Selected";

    private static string FOUR_INPUT_DEFAULT_BACKGROUND_NAME = "4_Prong_Overlay";
    private static string FOUR_INPUT_SELECTED_BACKGROUND_NAME = "4_Prong_Overlay_Selected";
    private static string PRONG_BACKGROUND = "Prong";
    private static string PRONG_SELECTED = "Prong_Selected";
    
    
    Controls.ControlConfig currentConfig;
    InputSource inputSource;
    int gameID;
    int playerID;
    
    
    /// <summary>
    /// Registers with ConfigureControlsPanel as soon as the component wakes.
    /// </summary>
    private void Awake() {
        ConfigureControlsPanel.RegisterInputSource(this);
    }
    
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The ids and config are stored first because the sprite, child-button and text steps all read
	/// them.
	/// </summary>
	public void Configure(InputSource input_source, int game_id, Controls.ControlConfig current_config, int player_id) {
		
        playerID = player_id;
		gameID = game_id;
		inputSource = input_source;
		currentConfig = current_config;

        LoadOriginalInputSprite();

        ConfigureChildButtons();

        UpdateInputSourceText();
    }

    void ConfigureChildButtons()
    {
        // deal with the buttons being assigned to the component
        for (int i = 0; i < childButtons.Length; i++)
        {
            if (childButtons[i] != null)
            {
                // Each child gets the same game, player and config as this row.
                childButtons[i].Configure(inputSource.buttonSources[i], gameID, playerID, currentConfig);
            }

        }

    }

    void LoadOriginalInputSprite()
    {
        string inputSpriteName = inputSource.spriteName;
        string gameButtonDir = GetGameButtonArtDirectory();
        string spriteName = gameButtonDir + inputSpriteName;
        // Resources.Load returns null when no sprite exists at this path, and the image is still
        // activated with that null sprite.
        Sprite sprite = Resources.Load<Sprite>(spriteName);
        inputSoureSprite.gameObject.SetActive(true);
        inputSoureSprite.sprite = sprite;
    }
    
    string GetGameButtonArtDirectory() {
		string buttonArtDirectory = GameInfo.GetGameByID (gameID).buttonIconDirectory;
		// Example: a buttonIconDirectory of "Foo" gives "Sprites/ButtonIcons/Foo/", and the
		// source's spriteName is appended to that.
		string gameArtPath = "Sprites/ButtonIcons/" + buttonArtDirectory + "/";
		return gameArtPath;
	}
	
	void UpdateInputSourceText() {
        // On the gamepad config, a player 1 row labelled 1P START shows the localized 2P START
        // label instead.
        if (currentConfig == Controls.ControlConfig.gamePadConfig &&
            playerID == 1 &&
            inputSource.inputSourceTextLabel == "1P START")
        {
            inputSourceText.text = FOCAL_Lanlevex.Loc("2P START");
        }
        else
        {
            string translatedStr = FOCAL_Lanlevex.Loc(inputSource.inputSourceTextLabel);
            
            // The length test uses the untranslated label, so a label over twelve characters gets
            // font size 26 however long its translation is.
            if(inputSource.inputSourceTextLabel.Length > 12) {
                inputSourceText.fontSize = 26;
            }
            
            if (GameInfo.IsGameCategory(gameID, GameInfo.GameCategory.ARCADE))
            {
                // For arcade games, any '|' in the translated label is shown as '/'.
                string fixStr = translatedStr.Replace('|', '/');
                inputSourceText.text = fixStr;
            }
            else
            {
                inputSourceText.text = translatedStr;
            }
            // Truncation and best-fit sizing are set only on this branch.
            inputSourceText.verticalOverflow = VerticalWrapMode.Truncate;
            inputSourceText.resizeTextForBestFit = true;
            
        }
    }

    public void Selected()
    {
        if (backgroundImage != null)
        {
            int numChildButtons = childButtons.Length;
            string spriteName = string.Empty;
            
            // Only rows with one, two or four child buttons have a matching sprite name.
            switch (numChildButtons)
            {
                case 1:
                    spriteName = ONE_INPUT_SELECTED_BACKGROUND_NAME;
                    break;
                
                case 2:
                    spriteName = TWO_INPUT_SELECTED_BACKGROUND_NAME;
                
                    break;
                
                case 4:
                    spriteName = FOUR_INPUT_SELECTED_BACKGROUND_NAME;
                    break;
            }
            
            LoadAndAssignSpriteToImage(backgroundImage, spriteName);
            
            inputSourceText.color = Color.black;
        }
        
    }

    public void UnSelected()
    {
        if (backgroundImage != null)
        {
            int numChildButtons = childButtons.Length;
            string spriteName = string.Empty;
            
            switch (numChildButtons)
            {
                case 1:
                    spriteName = ONE_INPUT_DEFAULT_BACKGROUND_NAME;
                    break;
                
                case 2:
                    spriteName = TWO_INPUT_DEFAULT_BACKGROUND_NAME;

                    break;
                
                case 4:
                    spriteName = FOUR_INPUT_DEFAULT_BACKGROUND_NAME;
                    break;
            }
            
            LoadAndAssignSpriteToImage(backgroundImage, spriteName);
            
            inputSourceText.color = Color.white;

            // Unselecting also resets the glow image to the plain prong sprite.
            if(glowBackground!=null) {
                LoadAndAssignSpriteToImage(glowBackground, PRONG_BACKGROUND);
            }
        }
    }
    
    void LoadAndAssignSpriteToImage(Image image, string sprite_name) {
            string spriteResourcePath = UI_SPRITE_DIRECTORY + sprite_name;
			Sprite sprite = Resources.Load<Sprite>(spriteResourcePath);
            // The resource is loaded even when image is null; only the assignment and activation
            // are skipped.
            if (image != null)
            {
                image.sprite = sprite;
                image.gameObject.SetActive(true);
            }
    }
}
