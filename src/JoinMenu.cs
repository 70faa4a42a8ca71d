/*
 * A Unity menu that lists hosted multiplayer lobbies one page at a time and lets the player join
 * one, open hosting options, refresh the list or go back. Setup waits for the first Update, which
 * finds child objects, wires three ButtonPanels to the shared OnClick and OnHighlight handlers,
 * and starts a lobby fetch. On later frames, while the menu is visible, Update polls matchmaking
 * through a small Idle/Acquiring/Joining state machine, reads key and UI actions, and enables or
 * disables the arrow and Refresh buttons. A lobby's index is currentPage times the row count plus
 * the selected row's ordinal. A join passes through an optional guest question, then a cancellable
 * popup that CheckNetwork closes once matchmaking reports success or failure.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class JoinMenu : MonoBehaviour
{
	public GameObject joinEntryPrefab;

	public GameObject hostMenuPrefab;

	private GameControl gc;
	private GameControl.GameData gd;

	/// <summary>
	/// Idle means no request is pending, Acquiring means a lobby list was requested and is polled
	/// each frame, and Joining means a join was sent and its popup is open. Refresh and arrow
	/// navigation act only in Idle.
	/// </summary>
	private enum State { Idle, Acquiring, Joining }

	/// <summary>
	/// Stays null until the first lobby list arrives, and FetchNewLobbyList does not clear it, so a
	/// refresh keeps the old list until the new one replaces it.
	/// </summary>
	private List<Matchmaking.LobbyInfo> lobbies;
	/// <summary>
	/// Pool of row buttons, taken in child order. Its count is the page size, and each row's name
	/// must become an integer once "Button" is removed, because OnClick parses that integer as the
	/// row index.
	/// </summary>
	private List<GameObject> listButtons;
	private GameObject windowObject;
	private GameObject statusObject;
	private GameObject pageTextObject;
	private Animator animator;

	private ButtonPanel buttonPanel;
	private ButtonPanel arrowButtonPanel;
	private ButtonPanel listButtonPanel;
	/// <summary>
	/// Names the panel that receives Up, Down and Choose: either the lobby rows or the side
	/// buttons. Left and Right switch between them.
	/// </summary>
	private ButtonPanel verticalNavPanel;

	private State state;
	private int currentPage;
	private int totalPages;
	private bool isVisible;
	private bool isReady;
	private PopupDialog joinPopup;
	private int joinIndex;
	/// <summary>
	/// Cleared only when the menu hides to show the host menu, so the finished hide animation does
	/// not destroy it; OnBack sets it again.
	/// </summary>
	private bool destroyOnHide = true;

	/// <summary>
	/// Shown while loading and when no lobbies are found; one lobby uses oneHostHintItems, which
	/// has no choose hint, and two or more use hintItems.
	/// </summary>
	private string[] loadingHintItems = new string[] {
		"Press ~F to refresh the hosted games list",
		"Press ~T to go to hosting options",
		"Press ~B to go back"
	};
	private string[] hintItems = new string[] {
		"Press ~V to choose a hosted game",
		"Press ~E to join the selected game",
		"Press ~F to refresh the hosted games list",
		"Press ~T to go to hosting options",
		"Press ~B to go back"
	};
	private string[] oneHostHintItems = new string[] {
		"Press ~E to join the selected game",
		"Press ~F to refresh the hosted games list",
		"Press ~T to go to hosting options",
		"Press ~B to go back"
	};

	private void Initialize()
	{
		gc = GameControl.control;
		gd = gc.gameData;

		listButtons = new List<GameObject>();
		windowObject = transform.FindChild("Panel_ignore/Frame_ignore/Menu Frame_ignore/ScrollPane").gameObject;
		pageTextObject = windowObject.transform.FindChild("Headings_ignore/PageNumber").gameObject;
		windowObject.transform.FindChild("Headings_ignore/UserHeading").gameObject.GetComponent <Text>().text = FOCAL_Lanlevex.Loc("USER");
		windowObject.transform.FindChild("Headings_ignore/GameHeading").gameObject.GetComponent<Text>().text = FOCAL_Lanlevex.Loc("Settings");

		// The loop variable hides the component's own transform property, so inside the loop
		// transform means each child of the scroll pane.
		foreach (Transform transform in windowObject.transform) {
			if (transform.name.Contains("Button")) {
				listButtons.Add(transform.gameObject);
				transform.gameObject.SetActive(false);
			}
		}

		animator = GetComponent<Animator>();

		buttonPanel = GetComponent<ButtonPanel>();
		arrowButtonPanel = transform.FindChild("Panel_ignore/Frame_ignore").gameObject.GetComponent<ButtonPanel>();
		listButtonPanel = windowObject.GetComponent<ButtonPanel>();
		statusObject = transform.FindChild("Panel_ignore/Frame_ignore/Status_ignore").gameObject;

		// Only the list panel keeps a persistent highlight from the start, so its selected row
		// stays marked; the side panel gets one only when focus moves to it.
		arrowButtonPanel.autoDetectButtons = false;
		arrowButtonPanel.SetPersistentHighlight(false);
		arrowButtonPanel.SetCallback(OnClick);
		arrowButtonPanel.SetHighlightCallback(OnHighlight);
		arrowButtonPanel.ResetButtons();

		listButtonPanel.autoDetectButtons = false;
		listButtonPanel.SetPersistentHighlight(true);
		listButtonPanel.SetCallback(OnClick);
		listButtonPanel.SetHighlightCallback(OnHighlight);
		listButtonPanel.ResetButtons();

		buttonPanel.autoDetectButtons = false;
		buttonPanel.SetPersistentHighlight(false);
		buttonPanel.SetCallback(OnClick);
		buttonPanel.SetHighlightCallback(OnHighlight);
		buttonPanel.ResetButtons();

		verticalNavPanel = listButtonPanel;

		gd.menuHintBar.SetHintBar(loadingHintItems, false);
	
		// The fetch hides rows, page text and status objects, so it must come after the lookups
		// above.
		FetchNewLobbyList();

		Show();
	}

	private void Update()
	{
		// The first frame only sets up and returns, so polling and input handling begin on the
		// next frame.
		if (!isReady) {
			Initialize();
			isReady = true;
			return;
		}

		// Checked before the visibility test because Hide clears isVisible; without this order a
		// hidden menu would never be destroyed.
		if (animator != null && destroyOnHide) {
			AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
			if (stateInfo.IsName("MultiplayerJoinMenuHide") && stateInfo.normalizedTime >= 1) {
				Destroy(gameObject);
			}
		}

		if (!isVisible) {
			return;
		}

		CheckNetwork();
		CheckDigitalInput ();
		CheckArrowButtonStates();

		buttonPanel.SetEnable("Refresh", state == State.Idle);
	}

	private void CheckArrowButtonStates()
	{
		if (arrowButtonPanel == null) {
			return;
		}

		bool isUpButtonEnabled = false;
		bool isDownButtonEnabled = false;

		if (arrowButtonPanel != null && lobbies != null) {
			// Absolute lobby index of the selection. For example, with 4 rows, page 1 and row 2 it
			// is 6; with 7 lobbies that is the last one, so Down is disabled and Up is enabled.
			int currentIndex = currentPage * listButtons.Count + listButtonPanel.GetSelectedButtonOrdinal();
			isUpButtonEnabled = (state == State.Idle) && lobbies.Count > 0 && (currentIndex != 0);
			isDownButtonEnabled = (state == State.Idle) && lobbies.Count > 0 && !(currentIndex == lobbies.Count - 1);
		}

		arrowButtonPanel.SetEnable("Up", isUpButtonEnabled);
		arrowButtonPanel.SetEnable("Down", isDownButtonEnabled);
	}

	/// <summary>
	/// Fills the rows from lobby firstEntryIndex onward, hides unused rows and selects row
	/// selectedEntry.
	/// </summary>
	void CreateListMenu(int firstEntryIndex, int selectedEntry)
	{
		// Clamped so the last page shows only the lobbies that remain. For example, with 4 rows,
		// 10 lobbies and firstEntryIndex 8, the result is 9, giving 2 visible rows.
		int lastEntryIndex = firstEntryIndex + listButtons.Count - 1;
		if (lastEntryIndex >= lobbies.Count)
			lastEntryIndex = lobbies.Count - 1;

		int numVisibleEntries = lastEntryIndex - firstEntryIndex + 1;

		SetStatus(null);

		// Every row is hidden first, so rows from an earlier, fuller page do not linger.
		for (int b = 0; b < listButtons.Count; b++) {
			GameObject buttonOption = listButtons[b];
			listButtonPanel.SetEnable(buttonOption.name, false);
			buttonOption.SetActive(false);
		}

		for (int b = 0; b < numVisibleEntries; b++) {
			GameObject buttonOption = listButtons[b];

			foreach (Transform child in buttonOption.transform)
			{
				if (child.name.Contains("User_")){
					child.gameObject.GetComponent<Text>().text = lobbies[firstEntryIndex + b].hostingPlayer;
				}else
				if (child.name.Contains("Game_")){
					child.gameObject.GetComponent<Text>().text = GameInfo.GetQualifiedGameName(lobbies[firstEntryIndex + b].game);
				}
			}

			listButtonPanel.SetEnable(buttonOption.name, true);
			buttonOption.SetActive(true);
		}

		pageTextObject.GetComponent<Text>().text = FOCAL_Lanlevex.Loc("PAGE", (currentPage + 1).ToString(), totalPages.ToString());
		pageTextObject.SetActive(true);

		// Up passes the last row here, which is valid because every page before the last one is
		// full.
		listButtonPanel.SelectButton(listButtons[selectedEntry].name);

		verticalNavPanel = listButtonPanel;
	}

	public ulong id;
	public string hostingPlayer;
	public int game;

	void OnListEntryAction(int lobbyEntryIndex)
	{
		joinIndex = lobbyEntryIndex;
		int maxPlayer = GameInfo.GetGameByID(lobbies[lobbyEntryIndex].game).supportedPlayers;

		Matchmaking.SetGuest(0);
		// Subtracts one plus the lobby's guest value from the game's player limit and asks about a
		// guest only if more than one slot is left. For example, a limit of 4 with guest 1 leaves
		// 2, so the question is asked; with guest 2 it leaves 1, so the join starts directly.
		if (maxPlayer - (1 + lobbies[lobbyEntryIndex].guest) > 1) {
			Util.Popup(GuestCallback, FOCAL_Lanlevex.Loc("This game can have up to", "2"), "YES_caps", "NO_caps", true);
		} else {
			PopupJoining();
		}
		return;
	}


	//----------------------------------------------------------
	/// @name Callbacks
	/// @{

	void GuestCallback(PopupDialog.PopupResult result)
	{
		// Results other than Yes or No keep the guest value of 0 set before the popup, and every
		// result goes on to join.
		switch (result) {
		case PopupDialog.PopupResult.Yes:
			Matchmaking.SetGuest(1);
			break;
		case PopupDialog.PopupResult.No:
			Matchmaking.SetGuest(0);
			break;
		}
		PopupJoining();
	}

	void PopupJoining(){
		// Sets state to Joining, so CheckNetwork polls the join on the following frames.
		joinPopup = Util.Popup(JoinCallback, "Joining game...", "Cancel", null, false);
		Matchmaking.Join(lobbies[joinIndex]);
		GameControl.networkGameId = lobbies[joinIndex].game;
		state = State.Joining;
	}

	void JoinCallback(PopupDialog.PopupResult result)
	{
		switch (result) {
		case PopupDialog.PopupResult.Yes:
			// The Yes result belongs to this popup's single "Cancel" button, so it cancels the
			// pending join; back to Idle, so CheckNetwork does not report the cancel as a failure.
			Matchmaking.Cancel();
			state = State.Idle;
			break;
		case PopupDialog.PopupResult.Abort:
			break;
		}
	}

	/// @}


	private void SetStatus(string statusText)
	{
		statusObject.SetActive(statusText != null);
		if (statusText != null) {
			statusObject.GetComponent<Text>().text = FOCAL_Lanlevex.Loc(statusText);
		}
	}

	/// <summary>
	/// Resets to page 0 and enters Acquiring; the arrow update that follows therefore disables both
	/// arrows until the list arrives.
	/// </summary>
	private void FetchNewLobbyList()
	{
		foreach (GameObject buttonOption in listButtons) {
			listButtonPanel.SetEnable(buttonOption.name, false);
			buttonOption.SetActive(false);
		}
		pageTextObject.SetActive(false);
		currentPage = 0;

		SetStatus("Loading...");

		Matchmaking.FindAllLobbies();

		state = State.Acquiring;

		CheckArrowButtonStates();
	}

	private void CheckNetwork()
	{
		switch (state) {
		case State.Acquiring:
			// A null result keeps the state at Acquiring, so the list is asked for again next
			// frame.
			lobbies = Matchmaking.GetLobbyList();

			if (lobbies != null) {
				if (lobbies.Count > 0) {
					gd.menuHintBar.SetHintBar((lobbies.Count > 1) ? hintItems : oneHostHintItems, false);

					// Rounds the page count up: 10 lobbies with 4 rows gives (10 + 3) / 4 = 3
					// pages.
					totalPages = (lobbies.Count + listButtons.Count - 1) / listButtons.Count;
					CreateListMenu(0, 0);
				} else {
					gd.menuHintBar.SetHintBar(loadingHintItems, false);

					SetStatus("No hosted games found");

					// With no rows to select, focus moves to the side buttons so Refresh, Host and
					// Back stay reachable.
					buttonPanel.SetPersistentHighlight(true);
					buttonPanel.SelectButton(string.Empty);
					verticalNavPanel = buttonPanel;
				}

				state = State.Idle;
			}
			break;
		case State.Joining:
			Matchmaking.State matchState = Matchmaking.GetState();

			switch (matchState) {
			case Matchmaking.State.Joining:
				break;
			case Matchmaking.State.Gaming:
				joinPopup.Abort();
				joinPopup = null;
				gc.EnterNetworkGame();
				break;
			case Matchmaking.State.Failed:
			// Any matchmaking state other than Joining or Gaming counts as a failed join, closes
			// the popup and returns to Idle.
			default:
				joinPopup.Abort();
				joinPopup = null;
				Util.Popup(null, "Could not join game.", "OK_caps", null, false);
				state = State.Idle;
				break;
			}
			break;
		}
	}

	private void OnHighlight(ButtonPanel panel, string buttonName)
	{
		if (isVisible) {
			gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
		}
	}


	//----------------------------------------------------------
	/// @name Button Events
	/// @{

	private void OnClick(string buttonName, int id = 0)
	{
		// Also guards the calls from CheckDigitalInput, so neither clicks nor keys act while a
		// popup is open or the menu is animating.
		if (ButtonPanel.isPopupActive || gameObject.IsAnimating()) {
			return;
		}

		if (buttonName == "Back") {
			gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);
			gc.audioManager.PlayUISound(AudioManager.SOUND_Transition);
			GetComponent<Animator>().Play("MultiplayerJoinMenuHide");
			gd.cabinetSelect.OnBack("Multiplayer");
		} else
		if (buttonName == "Host") {
			gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
			gc.audioManager.PlayUISound(AudioManager.SOUND_Transition);
			// The host menu gets a reference back to this menu so it can return through OnBack;
			// destroyOnHide is cleared before Hide so this object outlives its hide animation.
			GameObject hostMenuObject = Instantiate(hostMenuPrefab);
			hostMenuObject.transform.SetParent(gd.overlayCanvas.transform, false);

			HostMenu hostMenu = hostMenuObject.GetComponent<HostMenu>();
			hostMenu.joinMenu = this;

			CabinetSelect.menuHeading.SetText(FOCAL_Lanlevex.Loc("HOSTING OPTIONS"));
			destroyOnHide = false;
			Hide();
		} else
		if (buttonName == "Refresh") {
			if (state == State.Idle) {
				gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
				FetchNewLobbyList();
			}
		} else
		if (buttonName == "Up") {
			// Row ordinal within the page, not a lobby index. On the top row, Up turns back a page
			// and selects its last row; on the first page it does nothing.
			int currentIndex = listButtonPanel.GetSelectedButtonOrdinal();
			if (currentIndex == 0) {
				if (currentPage > 0) {
					gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
					currentPage--;
					CreateListMenu(currentPage * listButtons.Count, listButtons.Count - 1);
				}
			} else {
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				listButtonPanel.PrevButton(false);
			}
		} else
		if (buttonName == "Down") {
			int currentIndex = listButtonPanel.GetSelectedButtonOrdinal();
			int currentTargetIndex = currentPage * listButtons.Count + currentIndex;
			// At the bottom row with more lobbies left, Down moves to the next page's first row;
			// otherwise it moves within the page unless the selection is the last lobby. For
			// example, with 4 rows, 6 lobbies, page 1 and row 1, the target is 5, so nothing
			// moves.
			if (currentIndex == listButtons.Count - 1 && currentTargetIndex  < lobbies.Count - 1) {
				if (currentPage < totalPages - 1) {
					gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
					currentPage++;
					CreateListMenu(currentPage * listButtons.Count, 0);
				}
			} else
			if (currentTargetIndex < lobbies.Count - 1) {
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				listButtonPanel.NextButton(false);
			}
		} else
		if (lobbies.Count > 0 && buttonName.Contains("Button")) {
			// For example, "Button3" gives row 3; on page 2 with 4 rows that is lobby 11.
			int buttonIndex = int.Parse(buttonName.Replace("Button", string.Empty));
			int lobbyEntryIndex = currentPage * listButtons.Count + buttonIndex;
			gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
			OnListEntryAction(lobbyEntryIndex);
		}
	}

	void CheckDigitalInput()
	{
		if (ButtonPanel.isPopupActive || gameObject.IsAnimating()) {
			return;
		}

		// F5 returns early, so no UI action is handled in the same frame.
		if (Input.GetKeyDown(KeyCode.F5)) {
			if (state == State.Idle) {
				OnClick("Refresh");
			}
			return;
		}

		UIAction uiAction = UIControl.GetAction(UIAction.ZoomIn, UIAction.ZoomOut);
		switch (uiAction) {
		case UIAction.Back:
			OnClick("Back");
			break;
		case UIAction.Left:
			if (verticalNavPanel == buttonPanel) {
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				buttonPanel.SetPersistentHighlight(false);
				buttonPanel.SelectButton("None");
				verticalNavPanel = listButtonPanel;
			}
			break;
		case UIAction.Right:
			if (verticalNavPanel == listButtonPanel) {
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				buttonPanel.SetPersistentHighlight(true);
				buttonPanel.SelectButton(string.Empty);
				verticalNavPanel = buttonPanel;
			}
			break;
		case UIAction.Up:
			if (state == State.Idle) {
				if (verticalNavPanel == listButtonPanel) {
					OnClick("Up", listButtonPanel.GetSelectedButtonOrdinal());
				} else {
					gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
					buttonPanel.PrevButton(false);
				}
			}
			break;
		case UIAction.Down:
			if (state == State.Idle) {
				if (verticalNavPanel == listButtonPanel) {
					OnClick("Down", listButtonPanel.GetSelectedButtonOrdinal());
				} else {
					gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
					buttonPanel.NextButton(false);
				}
			}
			break;
		case UIAction.Defaults:
			if (state == State.Idle) {
				OnClick("Refresh");
			}
			break;
		case UIAction.Choose:
			if (state == State.Idle) {
				if (verticalNavPanel == listButtonPanel) {
					OnClick(listButtonPanel.GetSelectedButtonName(), listButtonPanel.GetSelectedButtonOrdinal());
				} else {
					OnClick(buttonPanel.GetSelectedButtonName(), buttonPanel.GetSelectedButtonOrdinal());
				}
			}
			break;
		// Unlike Up, Down, Choose and Defaults, Tab opens hosting even when the state is not Idle.
		case UIAction.Tab:
			OnClick("Host");
			break;
		}
	}

	/// @}


	public void OnBack()
	{
		// If the player is hosting, runs the Back path so this menu hides and is destroyed;
		// otherwise it shows the menu again and fetches a fresh list.
		destroyOnHide = true;
		if (!gc.IsHosting()) {
			Show();
			CabinetSelect.menuHeading.SetText(FOCAL_Lanlevex.Loc("join_game"));
			gd.menuHintBar.ClearHintBar(false);
			FetchNewLobbyList();
		} else {
			OnClick("Back");
		}
	}

	private void Show()
	{
		animator.Play("MultiplayerJoinMenuShow");
		// isVisible gates all polling and input in Update.
		isVisible = true;
	}

	private void Hide()
	{
		animator.Play("MultiplayerJoinMenuHide");
		isVisible = false;
	}
}
