using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;

public class HostMenu : MonoBehaviour
{
	/// <summary>
	/// Assigned by whoever creates this menu; when it is null, Back hands control to the cabinet
	/// select screen instead of calling OnBack on it.
	/// </summary>
	public GameObject hostEntryPrefab;		// prefab for one item in the host list (written in Inpector)
	[HideInInspector]
	public JoinMenu joinMenu;

	GameControl gc;
	/// <summary>
	/// Filled by ConstructListMenu with every game that supports at least two players and whose
	/// content is purchased, then re-sorted by display text; FindGameId searches this list, so its
	/// order matches the on-screen order.
	/// </summary>
	List<ListMenu.ListMenuEntry> listEntries;
	GameObject listMenuObject;
	GameObject windowObject;
	GameObject scrollPaneObject;
	GameObject buttonPanelObject;
	GameObject arrowPanelObject;
	Animator animator;

	ButtonPanel buttonPanel;
	ButtonPanel arrowPanel;
	ButtonPanel listButtonPanel;

	string[] hintItems = 
	{
		"Press ~V to choose a game to host and press ~E",
		"Press ~B to go back"
	};

	string[] hostingHintItems = 
	{
		"Choose an action by pressing ~V followed by ~E",
		"Press ~B to go back"
	};

	const float minFontSize = 37;
	const float maxFontSize = 37;

	/// <summary>
	/// Decides which panel Up, Down and Choose drive: either listButtonPanel (the game list) or
	/// buttonPanel (the action buttons). Right or Choose on the list moves focus to the buttons,
	/// and Left or Back moves it back.
	/// </summary>
	ButtonPanel verticalNavPanel;
	/// <summary>
	/// The game the action buttons act on; it is refreshed from the list selection when focus moves
	/// to the buttons and again when Public or Invite is pressed.
	/// </summary>
	int hostGameId;
	/// <summary>
	/// The hosting state seen on the previous frame, so the Public label is rewritten only when
	/// hosting starts or stops, including through code outside this menu.
	/// </summary>
	bool wasHosting;
	/// <summary>
	/// Setup runs on the first Update, not in Awake or Start, and that frame does nothing else.
	/// </summary>
	bool isReady;

	/// <summary>
	/// The panels must be found and wired before ConstructListMenu runs, because it reconfigures
	/// listButtonPanel after the list items exist.
	/// </summary>
	void Initialize()
	{
		gc = GameControl.control;
		listEntries = new List<ListMenu.ListMenuEntry>();
		windowObject = (transform.FindChild("ListViewPanel_ignore/Frame/Menu Frame_ignore/Window") as Transform).gameObject;
		scrollPaneObject = (transform.FindChild("ListViewPanel_ignore/Frame/Menu Frame_ignore/Window/ScrollPane") as Transform).gameObject;
		arrowPanelObject = (transform.FindChild("ListViewPanel_ignore/Frame") as Transform).gameObject;
		listMenuObject = (transform.FindChild("ListViewPanel_ignore")).gameObject;
		buttonPanelObject = (transform.FindChild("TogglePanel_ignore")).gameObject;
		animator = GetComponent<Animator>();

		arrowPanel = arrowPanelObject.GetComponent<ButtonPanel>();
		arrowPanel.SetPersistentHighlight(false);
		arrowPanel.SetCallback(OnClick);
		arrowPanel.SetHighlightCallback(OnHighlight);
		arrowPanel.SelectButton("None");

		buttonPanel = buttonPanelObject.GetComponent<ButtonPanel>();
		buttonPanel.SetPersistentHighlight(false);
		buttonPanel.SetCallback(OnClick);
		buttonPanel.SetHighlightCallback(OnHighlight);
		buttonPanel.SelectButton("None");

		listButtonPanel = scrollPaneObject.GetComponent<ButtonPanel>();
		listButtonPanel.autoWrapAround = true;
		listButtonPanel.autoDetectButtons = false;
		listButtonPanel.SetCallback(OnClick);
		listButtonPanel.SetHighlightCallback(OnHighlight);
		listButtonPanel.SetPersistentHighlight(false);
		listButtonPanel.SetAsRadioButtons(true);

		// The Public button doubles as a toggle, labelled CANCEL_caps while hosting and MATCH
		// otherwise.
		buttonPanel.SetButtonText("Public", gc.IsHosting() ? "CANCEL_caps" : "MATCH");
		wasHosting = gc.IsHosting();

		verticalNavPanel = listButtonPanel;
		gc.gameData.menuHintBar.SetHintBar(hintItems, false);

		ConstructListMenu();
		Show();
	}

	void Update () 
	{
		if (!isReady)
		{
			Initialize ();
			isReady = true;
			return;
		}

		if (animator != null)
		{
			AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
			// The menu destroys itself only once the hide animation has fully played (normalized
			// time reaches 1), so the hide animation can finish on screen.
			if (info.IsName("MultiplayerHostMenuHide") && info.normalizedTime >= 1)
			{
				Destroy (gameObject);
			}
		}

		CheckDigitalInput();

		if (gc.IsHosting() != wasHosting)
		{
			buttonPanel.SetButtonText("Public", gc.IsHosting() ? "CANCEL_caps" : "MATCH");
		}
		wasHosting = gc.IsHosting();
	}

	void ConstructListMenu()
	{
		// Falls back to the plain item name of the selected game; it is replaced by the qualified
		// name if that game passes the filter below.
		string selectedButtonName = GameInfo.GetGameByID(GameControl.selectedGameId).itemName;

		foreach (GameInfo.Game game in GameInfo.games)
		{
			if (game.supportedPlayers >= 2 && DLC.HasPurchasedDLC(game.gameId))
			{
				string itemName = GameInfo.GetQualifiedGameName(game);
				if (game.gameId == GameControl.selectedGameId) 
				{
					selectedButtonName = itemName;
				}
				ListMenu.ListMenuEntry entry = new ListMenu.ListMenuEntry(game.gameId, itemName, itemName, game.category);
				listEntries.Add(entry);
			}
		}
		// Sorted by display text with the default string comparer, so list order does not depend
		// on the order of GameInfo.games.
		List<ListMenu.ListMenuEntry> sortedList = listEntries.OrderBy(x => x.text).ToList<ListMenu.ListMenuEntry>();
		Debug.LogWarning("Sorted list" + sortedList);
		listEntries = sortedList;

		// measure the actual height of one item
		GameObject entryObject = (GameObject)Instantiate(hostEntryPrefab);
		// A throwaway instance is created just to read the prefab's laid-out height and is
		// destroyed at once.
		float itemHeight = entryObject.GetComponent<RectTransform>().rect.height;
		Destroy (entryObject);
		
		// now adjust height of scroll pane to fit every item, so scrolling works properly
		float thisHeight = listEntries.Count * itemHeight;
		RectTransform rt = scrollPaneObject.GetComponent<RectTransform>();
		rt.sizeDelta = new Vector2(0, thisHeight);

		// center scroll pane
		scrollPaneObject.transform.localPosition = Vector3.zero;
		
		// make sure our entries are in the correct location inside the scroll pane
		float itemPos = 0;
		for (int i = 0; i < listEntries.Count; ++i)
		{
			GameObject itemObject = (GameObject)Instantiate(hostEntryPrefab);
			Vector3 itemLocalPos = itemObject.transform.localPosition;
			// Items are stacked downward from 0: with height 60 the y positions are 0, -60, -120
			// and so on.
			itemLocalPos.y = itemPos;
			itemObject.transform.localPosition = itemLocalPos;
			itemObject.name = listEntries[i].id;
			itemObject.transform.SetParent(scrollPaneObject.transform, false);
			
			foreach (Transform tr in itemObject.transform)
			{
				// set button style
				Text t = tr.gameObject.GetComponent<Text>();
				if (t != null)
				{
					// Both bounds are 37, so the lerp yields size 37 for any aspect value.
					t.fontSize = (int)(Mathf.Lerp(minFontSize, maxFontSize, GameControl.control.gameData.aspectNormal)); 
					t.text = listEntries[i].text;
				}
			}
			
			itemPos -= itemHeight;
		}
		
		// configure a button panel to control it
		
		listButtonPanel = scrollPaneObject.GetComponent<ButtonPanel>();
		// The panel is configured only after all item objects are parented, with scrolling stepped
		// by one item height inside windowObject.
		listButtonPanel.ResetButtons ();
		listButtonPanel.SetScrollable(windowObject, null, itemHeight);
		listButtonPanel.SetPersistentHighlight(true);
		listButtonPanel.SetCallback(OnClick);
		listButtonPanel.TrackCanvasGroup(listMenuObject.GetComponent<CanvasGroup>());
		// If the current game has no multiplayer, the first game of the list is preselected.
		listButtonPanel.SelectButton(GameInfo.GameSupportsMultiplayer(GameControl.selectedGameId) ? selectedButtonName : string.Empty);
		listButtonPanel.SetEnable(true);
	}

	void OnHighlight(ButtonPanel panel, string buttonName)
	{
		gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
	}

	private void OnClick(string buttonName, int id)
	{
		// Clicks are ignored while a popup is open or this menu is animating, which also blocks
		// input during the show and hide animations.
		if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
			return;

		if (buttonName == "Back")
		{
			gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);
			gc.audioManager.PlayUISound(AudioManager.SOUND_Transition);

			// Starts the hide animation; Update destroys the object when it completes.
			GetComponent<Animator>().Play("MultiplayerHostMenuHide");

			if (joinMenu)
			{
				joinMenu.OnBack ();
			}
			else
			{
				gc.gameData.cabinetSelect.OnBack("Multiplayer");
			}
		}
		else if (buttonName == "Up")
		{
			if (verticalNavPanel == listButtonPanel)
			{
				// The cursor sound plays only if the selection is not already the first entry; the
				// move is still requested either way.
				if (listButtonPanel.GetSelectedButtonOrdinal() != 0)
				{
					gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				}
				listButtonPanel.PrevButton(true);
			}
			else
			{
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				buttonPanel.PrevButton(false);
			}
		}
		else if (buttonName == "Down")
		{
			if (verticalNavPanel == listButtonPanel)
			{
				// Same rule as Up, but against the last entry index (Count - 1).
				if (listButtonPanel.GetSelectedButtonOrdinal() != listEntries.Count - 1)
				{
					gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				}
				listButtonPanel.NextButton(true);
			}
			else
			{
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				buttonPanel.NextButton (false);
			}
		}
		else if (buttonName == "Public")
		{
			// While hosting, this button cancels matchmaking; otherwise it starts hosting the game
			// selected in the list.
			if (gc.IsHosting())
			{
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);
				buttonPanel.SetButtonText("Public", "MATCH");
				Matchmaking.Cancel ();
			}
			else
			{
				gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
				buttonPanel.SetButtonText("Public", "CANCEL_caps");
				hostGameId = FindGameId(listButtonPanel.GetSelectedButtonName());
				Debug.Log ("hosting " + hostGameId);
				Matchmaking.Host (hostGameId);
				GameControl.networkGameId = hostGameId;
				// Guest mode defaults to 0 here; for many-player games the popup callback may set
				// it to 1 before the hosting hint popup.
				Matchmaking.SetGuest (0);

				int players = GameInfo.GetGameByID (hostGameId).supportedPlayers;
				// For example, a Multiplayer_Many game with 4 supported players asks the yes/no
				// question first; a 2-player game goes straight to the hosting hint popup.
				if (GameInfo.IsGameCategory(hostGameId, GameInfo.GameCategory.Multiplayer_Many) && players > 2) {
					Util.Popup (HostManyCallback, 
		            FOCAL_Lanlevex.Loc("This game can have up to", players.ToString ()), 
		            "YES_caps", "NO_caps", true);
				} else {
					LaunchHostIconPopup ();
				}
			}
		}
		else if (buttonName == "Invite")
		{
			gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
			// Invite follows the same flow as Public but sends an invite rather than hosting, and
			// does not change the Public label.
			hostGameId = FindGameId(listButtonPanel.GetSelectedButtonName());
			GameControl.networkGameId = hostGameId;
			Matchmaking.SetGuest (0);

			int players = GameInfo.GetGameByID (hostGameId).supportedPlayers;
			if (GameInfo.IsGameCategory(hostGameId, GameInfo.GameCategory.Multiplayer_Many) && players > 2) {
				Util.Popup (InviteManyCallback, 
			          FOCAL_Lanlevex.Loc("This game can have up to", players.ToString ()), 
			          "YES_caps", "NO_caps", true);
			} else {
				Matchmaking.Invite (hostGameId);
			}
		}
		else
		{
			// Any other name is treated as a list item: if it maps to a game, focus moves to the
			// action buttons with no button preselected and the hints switch to the hosting set.
			int gameId = FindGameId(listButtonPanel.GetSelectedButtonName());
			if (gameId >= 0)
			{
				hostGameId = gameId;

				verticalNavPanel = buttonPanel;
				buttonPanel.SetPersistentHighlight(true);
				buttonPanel.SelectButton(string.Empty);
		
				gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
				gc.gameData.menuHintBar.SetHintBar(hostingHintItems, false);
			}
		}
	}

	/// <summary>
	/// Only Yes and No change the guest setting; any other result keeps the 0 set in OnClick. The
	/// hosting hint popup follows in every case.
	/// </summary>
	void HostManyCallback(PopupDialog.PopupResult result)
	{
		switch (result)
		{
		case PopupDialog.PopupResult.Yes:
			Matchmaking.SetGuest(1);
			break;
		case PopupDialog.PopupResult.No:
			Matchmaking.SetGuest(0);
			break;
		}
		LaunchHostIconPopup ();
	}

	/// <summary>
	/// Same guest handling as HostManyCallback, then the invite is sent for hostGameId whatever the
	/// result.
	/// </summary>
	void InviteManyCallback(PopupDialog.PopupResult result)
	{
		switch (result)
		{
		case PopupDialog.PopupResult.Yes:
			Matchmaking.SetGuest(1);
			break;
		case PopupDialog.PopupResult.No:
			Matchmaking.SetGuest(0);
			break;
		}
		Matchmaking.Invite (hostGameId);
	}

	/// <summary>
	/// The hint is shown only while the ShowHostingPopup option is on.
	/// </summary>
	void LaunchHostIconPopup()
	{
		bool showIt;
		gc.GetGameOption(GameControl.OptionId.ShowHostingPopup, out showIt);
		if (showIt)
		{
			string text = "While you are waiting for a player to join your hosted game,";
			Util.Popup(HostIconPopupCallback, 
									text, 
			            "OK_caps", "HIDE_caps", true);
		}
	}

	void HostIconPopupCallback(PopupDialog.PopupResult result)
	{
		// No is the HIDE_caps button; choosing it turns the option off and saves settings, so the
		// hint stays hidden in later sessions.
		if (result == PopupDialog.PopupResult.No)
		{
			gc.SetGameOption(GameControl.OptionId.ShowHostingPopup, false);  
			gc.SaveSettings();
		}
	}

	private void CheckDigitalInput()
	{
		// Uses the same guard as OnClick, so keyboard and pad input is also ignored during popups
		// and animations.
		if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
			return;

		switch (UIControl.GetAction(new UIAction[2] { UIAction.ZoomIn, UIAction.ZoomOut }))
		{
		case UIAction.Back:
			// Back from the action buttons only returns focus to the list; from the list it leaves
			// the menu through OnClick.
			if (verticalNavPanel == buttonPanel)
			{
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);
				buttonPanel.SetPersistentHighlight(false);
				buttonPanel.SelectButton("None");
				verticalNavPanel = listButtonPanel;
			}
			else
			{
				OnClick ("Back", 0);
			}
			break;
		case UIAction.Left:
			if (verticalNavPanel == buttonPanel)			// left action moves us back to list panel from the button panel
			{
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);
				buttonPanel.SetPersistentHighlight(false);
				buttonPanel.SelectButton("None");
				verticalNavPanel = listButtonPanel;
				gc.gameData.menuHintBar.SetHintBar(hintItems, false);
			}
			break;
		case UIAction.Right:
			if (verticalNavPanel == listButtonPanel)		// right action moves us from list panel into the button panel
			{
				// If the list selection maps to no game, hostGameId keeps its previous value but
				// focus still moves to the buttons.
				int gameId = FindGameId(listButtonPanel.GetSelectedButtonName());
				if (gameId >= 0)
				{
					hostGameId = gameId;
				}

				gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
				buttonPanel.SetPersistentHighlight(true);
				buttonPanel.SelectButton(string.Empty);
				verticalNavPanel = buttonPanel;
    			gc.gameData.menuHintBar.SetHintBar(hostingHintItems, false);  
			}
			break;
		case UIAction.Up:
			OnClick("Up", 0);
			break;
		case UIAction.Down:
			OnClick("Down", 0);
			break;
		case UIAction.Choose:
			// Choose on the list acts like Right; on the buttons it clicks whichever action button
			// is selected.
			if (verticalNavPanel == listButtonPanel)
			{
				int gameId = FindGameId(listButtonPanel.GetSelectedButtonName());
				if (gameId >= 0)
				{
					hostGameId = gameId;
				}

				gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
				buttonPanel.SetPersistentHighlight(true);
				buttonPanel.SelectButton(string.Empty);
				verticalNavPanel = buttonPanel;
				gc.gameData.menuHintBar.SetHintBar(hostingHintItems, false);  
			}
			else 
			{
				OnClick (buttonPanel.GetSelectedButtonName(), 0);
			}
			break;
		}
	}
	
	/// <summary>
	/// Linear search comparing the button name against each entry's display text; returns the first
	/// match's game id, or -1 when none matches (also for an empty list).
	/// </summary>
	int FindGameId(string buttonName)
	{
		int gameId = -1;
		for (int i = 0; i < listEntries.Count; ++i)
		{
			if (listEntries[i].text == buttonName) 
			{
					gameId = listEntries[i].gameId;
					break;
			}
		}
		return gameId;
	}

	/// <summary>
	/// Both play animator states by name; Update checks for the "MultiplayerHostMenuHide" name to
	/// detect the end of hiding.
	/// </summary>
	void Show()
	{
		animator.Play("MultiplayerHostMenuShow");
	}
	void Hide()
	{
		animator.Play("MultiplayerHostMenuHide");
	}
}
