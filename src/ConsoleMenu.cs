/*
 * Drives the on-screen console: a button panel for power, TV type, both difficulty switches, game
 * select and reset, whose clicks set bits in FOCAL_Lanlevex's console value or toggle pause. Each
 * frame it refreshes switch toggles and a status line from the emulator, toggles its own
 * visibility on right click or a console button, and advances the background fade. Show and Hide
 * animate the panel and retarget the game texture, while SetVisible sets both state and background
 * alpha at once, without a fade.
 */
using UnityEngine;
using UnityEngine.UI;

// MonoBehaviour is the base class from which every Unity script derives.
public class ConsoleMenu : MonoBehaviour
{
    const float fadeTime = 0.2f;            // Time is set in seconds
	
	GameObject buttonPanelObject;

	GameObject backgroundObject;
	CanvasGroup canvasGroup;

	ButtonPanel buttonPanel;
	GameTexture gameTexture;
	FOCAL_Lanlevex focalLanlevex;
	PauseMenu pauseMenu;
	
	Text statusText;

	/// <summary>
	/// Fade progress in seconds from 0 to fadeTime; fadeDirection is +1 to fade in and -1 to fade
	/// out.
	/// </summary>
	float fadeTimer = 0f;
	float fadeDirection = 1f;

	bool showBezel;
	bool isFading = false;
	bool isReady = false;
	bool isVisible;

	// Use this for initialization
	void Start ()
	{
		// Read ‘TextOverlay’
		string language = FOCAL_Lanlevex.Loc();
		// Uses a TextOverlay_ child for the current language when one exists and hides the default
		// overlay; otherwise the default stays as it is.
		Transform textOverlayLanguage = transform.FindChild("TextOverlay_" + language);

		if (textOverlayLanguage)
		{
			// Found ‘TextOverlay_{LANG}’ so set ‘TextOverlay_{LANG}’ to be ‘Active’ and ‘TextOverlay’ to be ‘NOT Active’
			textOverlayLanguage.gameObject.SetActive(true);
			transform.FindChild("TextOverlay").gameObject.SetActive(false);
		}
			

		buttonPanelObject = transform.FindChild("Panel").gameObject;
		
		buttonPanel = buttonPanelObject.GetComponent<ButtonPanel>();
		buttonPanel.DefineNavigation(new string[] 
        {
            "Power", 
            "TVType", 
            "LeftDifficulty", 
            "RightDifficulty", 
            "GameSelect", 
            "GameReset" 
        }, 1);

		GameObject quad = GameObject.Find("GameQuad");
		gameTexture = quad.GetComponent<GameTexture>();
		gameTexture.SetTexture2600Location(GameTexture.Location.Above2600Console);

		quad = GameObject.Find("GameQuad");
		focalLanlevex = quad.GetComponent<FOCAL_Lanlevex>();

		quad = GameObject.Find("PauseMenu");
		pauseMenu = quad.GetComponent<PauseMenu>();

		quad = GameObject.Find("StatusText");
		statusText = quad.GetComponent<Text>();

		quad = GameObject.Find("GameNameText");
		Text gameNameText = quad.GetComponent<Text>();

		gameNameText.text = FOCAL_Lanlevex.FOCAL_LanlevexGet2600Name();
		
		GameControl.control.GetGameOption(GameControl.OptionId.BorderArt, out showBezel);
		
		SetVisible(FOCAL_Lanlevex.GetEmulatorState(1));
	}

	// Update is called once per frame
	void Update ()
	{		
		// The frame the panel first reports ready installs the click callback and returns early;
		// on every other frame the three switch toggles are refreshed, shown inverted from the
		// emulator state.
		if (!isReady && buttonPanel != null && buttonPanel.isReady)
		{
            buttonPanel.SetCallback(OnClick);
            isReady = true;
            return;
		}
		else
		{
            buttonPanel.SetToggleButton("Power", pauseMenu.isVisible);
			buttonPanel.SetToggleButton("TVType", !FOCAL_Lanlevex.GetEmulatorState((int)FOCAL_Lanlevex.Switch.lanlevex2600ColorBlackWhite));
			buttonPanel.SetToggleButton("LeftDifficulty", !FOCAL_Lanlevex.GetEmulatorState((int)FOCAL_Lanlevex.Switch.lanlevex2600PlayerDifficultyA  ));
			buttonPanel.SetToggleButton("RightDifficulty", !FOCAL_Lanlevex.GetEmulatorState( (int)FOCAL_Lanlevex.Switch.lanlevex2600PlayerDifficultyB ));
		}
		
		// Right mouse click or the console button click toggles the console, but not while the
		// pause menu is showing.
		bool toggle = (Input.GetMouseButtonDown(1) || FOCAL_Lanlevex.GetConsoleButtonsClick(2048));
		if (toggle && !pauseMenu.isVisible)
		{
			if (isVisible)
			{
				Hide();
			}
			else
			{
				Show();
			}
		}
		
		if (isVisible)
		{
			CheckDigitalInput();
		}

        // The panel stays disabled while the pause menu is up, matching the ignored toggle above.
        buttonPanel.SetEnable(!pauseMenu.isVisible);

		string warning = FOCAL_Lanlevex.Loc("This switch is not used in this game.");  // NOT TAGGED FOR LOCTOOL - Start Data Truth
		string status = null;

		// Switch entries show the emulator's text for that switch, or the warning when it returns
		// null; power shows the exit hint and every other button, including select and reset,
		// shows the current variation.
		switch(buttonPanel.GetSelectedButtonName())
		{
		case "Power":
			status = FOCAL_Lanlevex.Loc("Turn off power to exit game."); 
			break;

		case "TVType":
			status = FOCAL_Lanlevex.FOCAL_Lanlevex2600SwitchesState( (int)FOCAL_Lanlevex.Switch.lanlevex2600ColorBlackWhite );
			if (status == null)
			{
				status = warning;
			}
			break;

		case "LeftDifficulty":
			status = FOCAL_Lanlevex.FOCAL_Lanlevex2600SwitchesState((int)FOCAL_Lanlevex.Switch.lanlevex2600PlayerDifficultyA);
			if (status == null)
			{
				status = warning;
			}
			break;

		case "RightDifficulty":
			status = FOCAL_Lanlevex.FOCAL_Lanlevex2600SwitchesState( (int)FOCAL_Lanlevex.Switch.lanlevex2600PlayerDifficultyB );
			if (status == null)
			{
				status = warning;
			}
			break;

		default:
			status = FOCAL_Lanlevex.FOCAL_LanlevexGet2600Variation();
			break;
		}  // NOT TAGGED FOR LOCTOOL - End Data Truth

		statusText.text = status;

		// Advances the timer by frame time in fadeDirection, stops fading at either end and sets
		// alpha to timer/fadeTime; fading in, 0.1 s of the 0.2 s fade gives alpha 0.5.
		if (isFading && canvasGroup != null)
		{
			fadeTimer += Time.deltaTime * fadeDirection;
			if (fadeTimer <= 0 || fadeTimer >= fadeTime)
			{
				isFading = false;
			}

			fadeTimer = Mathf.Clamp(fadeTimer, 0f, fadeTime);
			canvasGroup.alpha = fadeTimer / fadeTime;
		}
	}
	
	/// <summary>
	/// Ignored while a popup is open or the console is animating. Power toggles pause without a
	/// sound; the other buttons play the switch sound and pick a flag bit.
	/// </summary>
	public void OnClick(string buttonName, int state)
	{
        if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
        {
            return;
        }

		int flags = 0;
		bool isToggle = false;

        switch (buttonName)
        {
            case "Power":
                focalLanlevex.TogglePause();
                break;
            case "TVType":
                GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);
                flags = 64;
                isToggle = true;
                break;
            case "LeftDifficulty":
                GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);
                flags = 16;
                isToggle = true;
                break;
            case "RightDifficulty":
                GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);
                flags = 32;
                isToggle = true;
                break;
            case "GameSelect":
                GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);
                flags = 1;
                break;
            case "GameReset":
                GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);
                flags = 2;
                break;
        }

        // For the toggle switches a click also moves the panel selection to that button, so the
        // status line describes the switch just changed.
        if (isToggle && buttonPanel.GetSelectedButtonName() != buttonName)
        {
            buttonPanel.SelectButton(buttonName);
        }

        // Bits are ORed into the shared console value, keeping any bits already set, and both
        // countdowns restart at 10 on each click.
        if (flags != 0)
        {
            FOCAL_Lanlevex.console |= flags;
            FOCAL_Lanlevex.consoleReleaseCountdown = 10;
            FOCAL_Lanlevex.lanlevex2600ConsoleChangeCountdown = 10;
        }
	}

	private void CheckDigitalInput()
	{
        if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
        {
            return;
        }
        
        // Choose clicks the selected button; Left and Right move through the navigation order with
        // the cursor sound.
        switch (UIControl.GetAction())
        {
            case UIAction.Choose:
                OnClick(buttonPanel.GetSelectedButtonName(), 0);
                break;
            case UIAction.Left:
                GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                buttonPanel.PrevButton();
                break;
            case UIAction.Right:
                GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                buttonPanel.NextButton();
                break;
        }
    }

	public bool GetVisible()
	{
		return isVisible;
	}

	/// <summary>
	/// The animator jumps straight to the on or idle state, the texture location is set, and
	/// background alpha snaps to 1 when visible or when the bezel is on, else 0.
	/// </summary>
	public void SetVisible(bool visible)
	{
		// Reversed logic to "lock-in" Main.unity Inspector Animator Default
		Animator animatorController = GetComponent<Animator>();
		animatorController.Play(visible ? "LanlevexConsoleOn" : "LanlevexConsoleIdle");
		
		isVisible = visible;
		gameTexture.SetTexture2600Location(isVisible ? GameTexture.Location.Above2600Console : GameTexture.Location.Full2600Screen);

		backgroundObject = GameObject.Find("BackgroundCanvas");
		backgroundObject = backgroundObject.transform.FindChild("ConsoleBackground").gameObject;
		if (backgroundObject != null)
		{
			canvasGroup = backgroundObject.GetComponent<CanvasGroup>();
			fadeTimer = visible ? fadeTime : (showBezel ? fadeTime : 0);
			canvasGroup.alpha = fadeTimer == fadeTime ? 1 : 0;
			isFading = false;
		}
	}

	/// <summary>
	/// Does nothing if already visible; plays the show animation, retargets the texture above the
	/// console and starts a fade in from the current timer value.
	/// </summary>
	public void Show()
	{
		if (isVisible == false)
		{
			backgroundObject = GameObject.Find("ConsoleBackground");
			if (backgroundObject != null)
			{
				canvasGroup = backgroundObject.GetComponent<CanvasGroup>();
			}

			Animator animatorController = GetComponent<Animator>();
			animatorController.Play("LanlevexConsoleShow");

			gameTexture.SetTexture2600Target(GameTexture.Location.Above2600Console);

			isVisible = true;
			fadeDirection = 1;
			isFading = true;
		}
	}
	
	public void Hide()
	{
		if (isVisible == true)
		{
			Animator animatorController = GetComponent<Animator>();
			animatorController.Play("LanlevexConsoleHide");

			gameTexture.SetTexture2600Target(GameTexture.Location.Full2600Screen);
			isVisible = false;

			// With border art on, the background is not faded out and keeps its alpha.
			if (showBezel == false)
			{
				fadeDirection = -1;
				isFading = true;
			}   
		}
	}

	/// <summary>
	/// Finds the text by scene path and does nothing if it is missing.
	/// </summary>
	public static void SetStatusText(string text)
	{
		GameObject consoleText = GameObject.Find("LanlevexConsole/StatusText");
		if (consoleText != null)
        {
            Text statusText = consoleText.GetComponent<Text>();
            statusText.text = text;
        }
	}
}
