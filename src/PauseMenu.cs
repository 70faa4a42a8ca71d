using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This component controls the in-game pause menu. It displays various choices depending on the game being played.
/// </summary>
public class PauseMenu : MonoBehaviour {

	public enum PauseMenuType {

		Start1P,
		Start2P,
		Resume,
		BoardSetup,
		BoardExit,
		Adventure,
		FireTruck

	}

	// Time delta for fades (in seconds).
	private const float		fadeTime = 0.5f;
	// GameControl object.
	private GameControl		gc;
	// Panels for starting a 1-player game.
	private GameObject		start1PPanel;
	// Panels for starting a 2-player game.
	private GameObject		start2PPanel;
	// Panels for resuming a game.
	private GameObject		resumePanel;
	// Panels for resuming an Arcade game.
	private GameObject		arcadeResumePanel;
	// Panels for resuming a Video Computer System game.
	private GameObject		boardResumePanel;
	// Panels for the fire truck game.
	private GameObject		fireTruckPanel;
	// object that contains the button text
	private GameObject		boardButtonObject;
	// Overlay object for fading to black.
	private GameObject		fader;
	// Button controller for start1PPanel.
	private ButtonPanel		start1PButtons;
	// Button controller for start2PPanel.
	private ButtonPanel		start2PButtons;
	// Button controller for resumePanel.
	private ButtonPanel		resumeButtons;
	// Button controller for arcadeResumePanel.
	private ButtonPanel		arcadeResumeButtons;
	// Button controller for boardResumePanel.
	private ButtonPanel		boardResumeButtons;
	// Button controller for fireTruckPanel.
	private ButtonPanel		fireTruckButtons;
	// Button controller of the active menu panel.
	private static ButtonPanel	menuButtons = null;
	// Emulator script.
	private FOCAL_Lanlevex		focalLanlevex;


	// Current fade time.
	private float			fadeTimer;

	private float			fadeDirection;
	// The pending console state mask.
	private int				pendingMask = 0;
	// Is true when the menu is visible.
	public bool				isVisible;
	// Is true while fading.
	public bool				isFading;
	// Is true if user selected "quit" option.
	private bool			quit;
	// Is true for arcade mode (or if the user is playing a game designed for an arcade machine).
	private bool			isArcadeMode;
	// True when the menu is to become visible when the animation is complete.
	private bool			visibleOnDone;
	// Is true while there is a scene change pending.
	private bool			isSceneChangePending;
	// Is true when the menu should auto-hide if the game listener reports a state of going (running).
	private bool			dismissOnGameGoing;
	// This is true if input activity is allowed.
	private bool			isInputEnabled = true;

	/// <summary>
	/// Unused by the code shown.
	/// </summary>
	static Dictionary<string, int>	ar;


	void Start() {

		gc = GameControl.control;

		// Requires a "GameQuad" object carrying FOCAL_Lanlevex in the scene, or Start throws.
		GameObject	emulator = GameObject.Find("GameQuad");
		focalLanlevex = emulator.GetComponent<FOCAL_Lanlevex>();

		isArcadeMode = GameInfo.IsGameCategory(GameControl.selectedGameId, GameInfo.CategoryId.Arcade);

		start1PPanel = transform.FindChild("Start1P_Panel").gameObject;
		start2PPanel = transform.FindChild("Start2P_Panel").gameObject;
		resumePanel = transform.FindChild("Resume_Panel").gameObject;
		arcadeResumePanel = transform.FindChild("ArcadeResume_Panel").gameObject;
		boardResumePanel = transform.FindChild("BoardResume_Panel").gameObject;
		fireTruckPanel = transform.FindChild("FireTruck_Panel").gameObject;
		start1PButtons = start1PPanel.GetComponent<ButtonPanel>();
		start2PButtons = start2PPanel.GetComponent<ButtonPanel>();
		resumeButtons = resumePanel.GetComponent<ButtonPanel>();
		arcadeResumeButtons = arcadeResumePanel.GetComponent<ButtonPanel>();
		boardResumeButtons = boardResumePanel.GetComponent<ButtonPanel>();
		fireTruckButtons = fireTruckPanel.GetComponent<ButtonPanel>();

		// Buttons are registered explicitly with ResetButtons below instead of auto-detection.
		start1PButtons.autoDetectButtons = false;
		start2PButtons.autoDetectButtons = false;
		resumeButtons.autoDetectButtons = false;
		arcadeResumeButtons.autoDetectButtons = false;
		boardResumeButtons.autoDetectButtons = false;
		fireTruckButtons.autoDetectButtons = false;
		start1PButtons.SetCallback(OnClick);
		start1PButtons.SetHighlightCallback(OnHighlight);
		start2PButtons.SetCallback(OnClick);
		start2PButtons.SetHighlightCallback(OnHighlight);
		resumeButtons.SetCallback(OnClick);
		resumeButtons.SetHighlightCallback(OnHighlight);
		arcadeResumeButtons.SetCallback(OnClick);
		arcadeResumeButtons.SetHighlightCallback(OnHighlight);
		boardResumeButtons.SetCallback(OnClick);
		boardResumeButtons.SetHighlightCallback(OnHighlight);
		fireTruckButtons.SetCallback(OnClick);
		fireTruckButtons.SetHighlightCallback(OnHighlight);

		start1PButtons.ResetButtons();
		start2PButtons.ResetButtons();
		resumeButtons.ResetButtons();
		arcadeResumeButtons.ResetButtons();
		boardResumeButtons.ResetButtons();
		fireTruckButtons.ResetButtons();

		// All panels start disabled; SetMenu enables exactly one when the menu is shown.
		start1PButtons.SetEnable(false);
		start2PButtons.SetEnable(false);
		resumeButtons.SetEnable(false);
		arcadeResumeButtons.SetEnable(false);
		boardResumeButtons.SetEnable(false);
		fireTruckButtons.SetEnable(false);

		boardButtonObject = transform.FindChild("BoardResume_Panel/Board").gameObject;

		fader = GameObject.Find("FaderPanel");

		// Keeps the fader drawn above sibling UI; UpdateFade repeats this each frame because Show
		// moves the menu to last.
		fader.transform.SetAsLastSibling();
		// Starts fully black and fades to clear over fadeTime.
		FadeIn();
	}

	private void FadeIn() {

		// Starts at fadeTime, so alpha begins at 1 and counts down to 0.
		fadeTimer = fadeTime;
		fadeDirection = -1.0f;
		isFading = true;
	}

	private void FadeOut() {

		// Starts at 0 and counts up; reaching fadeTime marks a scene change as pending.
		fadeTimer = 0.0f;
		fadeDirection = 1.0f;
		isFading = true;
	}

	private void UpdateFade() {

		if (isFading == true) {

			// With fadeTime 0.5 and a 60 fps frame, each step moves about 0.0167 seconds, which is
			// about 3.3% alpha.
			fadeTimer += Time.deltaTime * fadeDirection;

			if (fadeTimer <= 0.0f) {

				fadeTimer = 0.0f;
				isFading = false;
			}
			else if (fadeTimer >= fadeTime) {

				fadeTimer = fadeTime;
				isFading = false;
				// Any fade that ends fully black triggers a return to the start scene, not only a
				// quit.
				isSceneChangePending = true;
			}

			fader.transform.SetAsLastSibling();
			// Maps the timer to alpha; for example, 0.25 / 0.5 gives half opacity.
			fader.GetComponent<CanvasGroup>().alpha = fadeTimer / fadeTime;
		}
	}

	void Update() {

		Animator anim = GetComponent<Animator>();
		AnimatorStateInfo animState = anim.GetCurrentAnimatorStateInfo(0);

		// Pending console presses and quit are applied only after the hide animation finishes, so
		// the game does not react while the menu is still on screen.
		if (animState.IsName("PauseMenuHide") == true &&
				animState.normalizedTime >= 1.0f) {

			if (pendingMask != 0) {

				FOCAL_Lanlevex.console = pendingMask;
				// Holds the console switch for 10 countdown ticks before it is released.
				FOCAL_Lanlevex.consoleReleaseCountdown = 10;
				pendingMask = 0;
			}

			if (quit == true) {

				quit = false;
				FadeOut();
			}
		}

		if (isSceneChangePending == true) {

			isSceneChangePending = false;
			// Handled the frame after the fade completes, before UpdateFade can run again.
			GameControl.control.ChangeScene(GameControl.SCENE_Start);
		}

		UpdateFade();

		// menuButtons is static and shared by every PauseMenu instance; Hide sets it to null.
		if (isInputEnabled == true && menuButtons != null && !ButtonPanel.isPopupActive) {

			if (isVisible == true && !isFading) {

				if (gameObject.IsAnimating() == false) {

					switch (UIControl.GetAction()) {

					case UIAction.Up:
						gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
						menuButtons.PrevButton();
						break;

					case UIAction.Down:
						gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
						menuButtons.NextButton();
						break;

					case UIAction.Choose:
						OnClick(menuButtons.GetSelectedButtonName(), menuButtons.GetSelectedButtonOrdinal());
						break;

					case UIAction.Back:
						gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);
						Hide();
						break;
					}
                    // Start menus close by themselves once emulator state 1 turns false.
                    if (dismissOnGameGoing == true) {

						if (FOCAL_Lanlevex.GetEmulatorState(1) != true) {
							Hide();
						}
					}
				}
			}
		}

	}


	private void OnHighlight(ButtonPanel panel, string buttonName) {

		if (isVisible) {
			gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
		}
	}

	public void OnClick(string buttonName, int id) {

		if (ButtonPanel.isPopupActive == false && gameObject.IsAnimating() == false && isInputEnabled == true) {

			if (isVisible == true) {

				switch (buttonName) {

				case "Start1P":
					gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
					// Console masks: Start1P is 4, StartRear is 1, Start2P is 8; they are applied
					// in Update after the hide animation.
					pendingMask = 4;
					Hide();
					break;

				case "StartRear":
					gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
					pendingMask = 1;
					Hide();
					break;

				case "Start2P":
					gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
					pendingMask = 8;
					Hide();
					break;

				case "Resume":
					gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
					Hide();
					// Resume is called right away and does not wait for the hide animation.
					focalLanlevex.Resume();
					break;

				case "Board":
					// Game 18 gets a console press of 2 with an extra 2600 console countdown,
					// instead of the board setup.
					if (GameControl.selectedGameId == 18) {
						gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
						FOCAL_Lanlevex.console = 2;
						FOCAL_Lanlevex.consoleReleaseCountdown = 10;
						FOCAL_Lanlevex.lanlevex2600ConsoleChangeCountdown = 10;
						Hide();
					}
					else {
						Lanlevex2600Menu.BoardSetup(1);
						gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
						Hide();
						focalLanlevex.Resume();
					}
					break;

				case "Reset":
					gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
					Hide();

					if (GameInfo.IsGameCategory(GameControl.selectedGameId, GameInfo.CategoryId.Arcade) == true ||
						GameInfo.IsGameCategory(GameControl.selectedGameId, GameInfo.CategoryId.CatriderSeven) == true) {
						FOCAL_Lanlevex.FOCAL_LanlevexResetGame();
					}
					else {
						int	gs;
						gc.GetGameOption(GameControl.OptionId.GameSelection, out gs);

						if (gs == 0) {
							// Board settings are saved before the reset and restored after it, so
							// they survive it.
							uint	settings = Lanlevex2600Menu.GetSettings();
							FOCAL_Lanlevex.FOCAL_LanlevexResetGame();
							Lanlevex2600Menu.PutSettings(settings);

							GameSelectMenu.gameStarted = false;
							FOCAL_Lanlevex.restoredFromSave = false;
							GameSelectMenu.suppressShowDelay = true;
							GameSelectMenu.Show();
						}
					}
					break;

				case "Quit":
					gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
					// The fade and scene change start only after the hide animation completes, in
					// Update.
					quit = true;
					Hide();
					FOCAL_Lanlevex.quitting = true;

					if (GameControl.networkPlay == true) {
						Matchmaking.Cancel();
						GameControl.networkPlay = false;
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Sets the pause menu type.
	/// </summary>
	/// <param name="menuType">Menu type.</param>
	public void SetMenu(PauseMenuType menuType) {

		// Every panel is turned off first, so only the panel picked below is active.
		start1PPanel.SetActive(false);
		start1PButtons.SetEnable(false);
		start2PPanel.SetActive(false);
		start2PButtons.SetEnable(false);
		resumePanel.SetActive(false);
		resumeButtons.SetEnable(false);
		arcadeResumePanel.SetActive(false);
		arcadeResumeButtons.SetEnable(false);
		boardResumePanel.SetActive(false);
		boardResumeButtons.SetEnable(false);
		fireTruckPanel.SetActive(false);
		fireTruckButtons.SetEnable(false);
		// Cleared here and set again only by Start1P, Start2P and FireTruck.
		dismissOnGameGoing = false;

		switch (menuType) {

		case PauseMenuType.Start1P:
			start1PPanel.SetActive(true);
			start1PButtons.SetEnable(true);
			menuButtons = start1PButtons;
			dismissOnGameGoing = true;		// revert to false to disable start-up of game menu when a game starts
			break;

		case PauseMenuType.Start2P:
			start2PPanel.SetActive(true);
			start2PButtons.SetEnable(true);
			menuButtons = start2PButtons;
			dismissOnGameGoing = true;		// revert to false to disable start-up of game menu when a game starts
			break;

		case PauseMenuType.Resume:	{
			bool	arcade = GameInfo.IsGameCategory(GameControl.selectedGameId, GameInfo.CategoryId.Arcade);
			bool catriderSeven = GameInfo.IsGameCategory(GameControl.selectedGameId, GameInfo.CategoryId.CatriderSeven);
			// Adventurer games count as arcade-like only when game selection is 0.
			bool adventurer = GameInfo.IsGameCategory(GameControl.selectedGameId, GameInfo.CategoryId.Adventurer) && (GameControl.control.gameData.gameOptions.gameSelection == 0);

			if (catriderSeven || arcade || adventurer) {

				// In network play the plain resume panel is used even for arcade-like games.
				if (GameControl.networkPlay == false) {
					arcadeResumePanel.SetActive(true);
					arcadeResumeButtons.SetEnable(true);
					menuButtons = arcadeResumeButtons;
				}
				else {
					resumePanel.SetActive(true);
					resumeButtons.SetEnable(true);
					menuButtons = resumeButtons;
				}
			}
			else {
				resumePanel.SetActive(true);
				resumeButtons.SetEnable(true);
				menuButtons = resumeButtons;
			}
			break;}

		case PauseMenuType.BoardSetup:
		case PauseMenuType.BoardExit: {
			foreach (Transform child in boardButtonObject.transform) {
				UnityEngine.UI.Text txt = child.gameObject.GetComponent<UnityEngine.UI.Text>();
				if (txt != null) {
					// All Text children get the same localized label, chosen by the menu type.
					txt.text = FOCAL_Lanlevex.Loc(menuType == PauseMenuType.BoardSetup ? "SETUP BOARD" : "EXIT BOARD SETUP");
				}
			}
			boardResumePanel.SetActive(true);
			boardResumeButtons.SetEnable(true);
			menuButtons = boardResumeButtons;}
			break;

		case PauseMenuType.Adventure: {

			int gs;
			gc.GetGameOption(GameControl.OptionId.GameSelection, out gs);
			if (gs == 0) {

			// Relabels the Board button to "RESPAWN"; this label persists on the shared panel for
			// later BoardSetup menus.
			boardResumeButtons.SetButtonText("Board", "RESPAWN");
			boardResumePanel.SetActive(true);
			boardResumeButtons.SetEnable(true);
			menuButtons = boardResumeButtons;
			}
			else {
				resumePanel.SetActive(true);
				resumeButtons.SetEnable(true);
				menuButtons = resumeButtons;
			}
			break;}

		case PauseMenuType.FireTruck:

			fireTruckButtons.SetButtonText("Start1P", "start_1p_front");
			fireTruckPanel.SetActive(true);
			fireTruckButtons.SetEnable(true);
			menuButtons = fireTruckButtons;
			dismissOnGameGoing = true;		// revert to false to disable start-up of game menu when a game starts
			break;
		}

	}

	/// <summary>
	/// Displays the menu.
	/// </summary>
	public void Show() {

		if (isInputEnabled == true && ButtonPanel.isPopupActive == false) {

			if (isVisible == false) {

				gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);

				if (isArcadeMode == true) {

					// While emulator state 1 is false, arcade games get the resume menu instead of
					// a start menu.
					if (!FOCAL_Lanlevex.GetEmulatorState(1)) {
						SetMenu(PauseMenuType.Resume);
					}
					else {
						switch (GameControl.selectedGameId) {

						case 124:
						case 129:
						case 133:
						case 7:
						case 13:
							SetMenu(PauseMenuType.Start1P);
							break;

						case 127:
							// This text change persists on the start1P panel for the rest of the
							// session.
							start1PButtons.SetButtonText("Start1P", "start_2p");
							SetMenu(PauseMenuType.Start1P);
							break;

						case 132:
							start1PButtons.SetButtonText("Start1P", "start_caps");
							SetMenu(PauseMenuType.Start1P);
							break;

						case 126:
							SetMenu(PauseMenuType.FireTruck);
							break;

						default:
							SetMenu(PauseMenuType.Start2P);
							break;
						}
					}
				}
				else {
						
					// A result of -1 excludes the board menu; 0 picks setup, any other value picks
					// exit.
					int bs = Lanlevex2600Menu.BoardSetup (0);
					bool adventurer = GameInfo.IsGameCategory (GameControl.selectedGameId, GameInfo.CategoryId.Adventurer) && (GameControl.control.gameData.gameOptions.gameSelection == 0) && (bs != -1);
					if (adventurer == true) {
						SetMenu ((bs == 0 ? PauseMenuType.BoardSetup : PauseMenuType.BoardExit));
					} else if (GameControl.selectedGameId == 18) {
						SetMenu (PauseMenuType.Adventure);
					} else {
						SetMenu (PauseMenuType.Resume);
					}
						
				}

				transform.SetAsLastSibling();
				// Input stays off until AnimationCallback runs at the end of the show animation.
				isInputEnabled = false;
				menuButtons.SetEnable(false);
				// Clears the selection so that no button starts highlighted.
				menuButtons.SelectButton(string.Empty);
				GetComponent<Animator>().Play("PauseMenuShow");
				// isVisible is set now, not at the end of the animation.
				isVisible = true;
				visibleOnDone = true;
			}
		}
	}

	/// <summary>
	/// Hides the menu.
	/// </summary>
	public void Hide() {

		if (isInputEnabled == true) {

			if (isVisible == true) {

				start1PButtons.SetEnable(false);
				start2PButtons.SetEnable(false);
				resumeButtons.SetEnable(false);
				arcadeResumeButtons.SetEnable(false);
				boardResumeButtons.SetEnable(false);
				fireTruckButtons.SetEnable(false);
				isInputEnabled = false;
				menuButtons.SetEnable(false);
				GetComponent<Animator>().Play("PauseMenuHide");
				// menuButtons is cleared, so AnimationCallback after hiding re-enables nothing.
				menuButtons = null;
				visibleOnDone = false;
			}
		}
	}

	/// <summary>
	/// Returns true if the pause menu is visible.
	/// </summary>
	/// <returns></returns>
	public bool IsVisible() {

		return isVisible;
	}

	/// <summary>
	/// Returns true if the fader is active.
	/// </summary>
	/// <returns></returns>
	public bool IsFading() {

		// Reports only fade-outs; the opening fade-in does not count.
		return (isFading == true && fadeDirection == 1.0f);
	}

	/// <summary>
	/// Called when the show or hide animation is complete.
	/// </summary>
	public void AnimationCallback() {

		isInputEnabled = true;
		// Show keeps visibility on and Hide turns it off once its animation completes.
		isVisible = visibleOnDone;

		if (menuButtons!= null)
			menuButtons.SetEnable (true);

	}
}
