/*
 * Shows one game's leaderboards in a fixed set of scroll-pane rows, filled from FOCAL_Lanlevex
 * queries that are polled every frame. Update runs Initialize on the first frame, waits until the
 * nav and filter panels are ready, then starts a friends query; after that each frame polls the
 * active query in CheckNetwork and then reads input. A queryHandle of -1 means no query is
 * running; results collect in boardEntries until the DONE status, when the rows are built. Friends
 * results are fetched whole and paged locally through topEntryIndex, while world results are
 * fetched as a window around centreRank, and paging starts a new query. Back plays the hide
 * animation, and the object destroys itself when that animation ends.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;

public class LeaderboardsMenu : MonoBehaviour
{
	public GameObject ListEntryPrefab;
	
	private GameControl gc;
	private GameControl.GameData gd;

	private GameObject scrollPaneObject;
	private GameObject statusObject;
	private GameObject emptyObject;
	private List<GameObject> paneEntries;
	private MenuHeading menuHeading;
	private ButtonPanel filterPanel;
	private ButtonPanel navPanel;

	private Filter filter;
	private GameControl.Leaderboard[] leaderboards;
	/// <summary>
	/// Count of row objects under ScrollPane; it is both the page size and the basis of queryRadius
	/// and centreOffset.
	/// </summary>
	private int visibleEntries;
	/// <summary>
	/// Index into boardEntries of the entry shown in the first row.
	/// </summary>
	private int topEntryIndex;
	private int currentBoard;
	/// <summary>
	/// Row position treated as the middle of the pane, (visibleEntries + 1) / 2.
	/// </summary>
	private int centreOffset;
	private int entriesFound;
	/// <summary>
	/// -1 means no query is running, and CheckNetwork then does nothing.
	/// </summary>
	private int queryHandle = -1;
	private int queryRadius;
	/// <summary>
	/// World rank the current window is centred on; paging moves it by visibleEntries.
	/// </summary>
	private int centreRank;
	/// <summary>
	/// Set by CheckListExtents; they gate world paging and the Up/Down buttons.
	/// </summary>
	private bool moreEntriesAbove;
	private bool moreEntriesBelow;
	private bool isLoading;
	/// <summary>
	/// In world mode, whether a centre rank has been chosen for the current query.
	/// </summary>
	private bool havePlayerRank;
	private bool isInitialized;
	private bool isReady;
	/// <summary>
	/// Set by the error popup's callback and consumed on the next Update.
	/// </summary>
	private bool abortMenu;
	private List<BoardEntry> boardEntries = new List<BoardEntry>();

	/// <summary>
	/// Runs from the first Update instead of Awake; it finds objects by name and child path, so the
	/// scene must contain each of them.
	/// </summary>
	void Initialize()
	{
		gc = GameControl.control;
		gd = gc.gameData;

		GameObject menuHeadingObject = GameObject.Find("MenuHeading");
		menuHeading = menuHeadingObject.GetComponent<MenuHeading>();

		statusObject = GameObject.Find("Status_ignore");
		statusObject.GetComponent<Text>().text = FOCAL_Lanlevex.Loc("loading_caps");
		emptyObject = GameObject.Find("Empty_ignore");
		emptyObject.GetComponent<Text>().text = FOCAL_Lanlevex.Loc("leaderboard_empty");
		emptyObject.SetActive(false);

		filter = Filter.Friends;

		ButtonPanel menuPanel = GetComponent<ButtonPanel>();
		menuPanel.SetPersistentHighlight(false);
		menuPanel.SelectButton(null);
		menuPanel.SetCallback(new ButtonPanel.ButtonPanelCallback(OnClick));
		menuPanel.SetHighlightCallback(new ButtonPanel.ButtonPanelHighlightCallback(OnHighlight));

		GameObject panel = transform.FindChild("Panel_ignore").gameObject;
		filterPanel = panel.GetComponent<ButtonPanel>();
		filterPanel.SetAsRadioButtons(true);
		filterPanel.SetCallback(new ButtonPanel.ButtonPanelCallback(OnClick));
		filterPanel.SetHighlightCallback(new ButtonPanel.ButtonPanelHighlightCallback(OnHighlight));
		filterPanel.SetButtonText("World", null);
		filterPanel.SetButtonText("Friends", null);

		transform.FindChild("Panel_ignore/Heading_ignore/Rank").gameObject.GetComponent<Text>().text = FOCAL_Lanlevex.Loc("number");
		transform.FindChild("Panel_ignore/Heading_ignore/User").gameObject.GetComponent<Text>().text = FOCAL_Lanlevex.Loc("user");
		transform.FindChild("Panel_ignore/Heading_ignore/Score").gameObject.GetComponent<Text>().text = FOCAL_Lanlevex.Loc("HIGH SCORE");
		GameObject navPanelObject = panel.transform.FindChild("Frame_ignore").gameObject;
		navPanel = navPanelObject.GetComponent<ButtonPanel>();
		navPanel.SetPersistentHighlight(false);
		navPanel.SelectButton(null);
		navPanel.SetCallback(new ButtonPanel.ButtonPanelCallback(OnClick));
		navPanel.SetHighlightCallback(new ButtonPanel.ButtonPanelHighlightCallback(OnHighlight));

		scrollPaneObject = navPanelObject.transform.FindChild("Menu Frame_ignore/ScrollPane").gameObject;
		paneEntries = new List<GameObject>();
		// Every child of ScrollPane becomes one display row, hidden until data arrives.
		foreach (Transform child in scrollPaneObject.transform)
		{
			paneEntries.Add(child.gameObject);
			child.gameObject.SetActive(false);
		}
			
		visibleEntries = paneEntries.Count;
		// With 9 rows this gives a radius of 5, and centreOffset below is also 5.
		queryRadius = (visibleEntries / 2) + 1;

		leaderboards = gc.GetLeaderboards(GameControl.selectedGameId);

		string boardName = FOCAL_Lanlevex.lastScoreboard[GameControl.selectedGameId];

		// If the stored name matches no board, currentBoard keeps its existing value, 0 on a fresh
		// component.
		if (boardName != null)
		{
			for (int i = 0; i < leaderboards.Length; i++)
			{
				if (leaderboards[i].name == boardName)
				{
					currentBoard = i;
					break;
				}
			}
		}
		else
		{
			currentBoard = 0;
		}

		centreOffset = (visibleEntries + 1) / 2;

		GetComponent<Animator>().Play("LeaderboardsMenuShow");
	}

	void Update()
	{
		// Initialize runs alone on the first frame, so the panels get a frame before they are
		// checked for readiness.
		if (!isInitialized)
		{
			Initialize();
			isInitialized = true;
			return;
		}

		if (!isReady && isInitialized)
		{
			if (navPanel.isReady && filterPanel.isReady)
			{
				// filter is still Friends from Initialize, so the first load is always the friends
				// list.
				filterPanel.SelectButton((filter == Filter.Friends) ? "Friends" : "World");
				LoadFriendsList();
				isReady = true;
			}

			return;
		}
		else if (!isReady)
		{
			return;
		}

		// The query is polled before input, so a page built this frame can be acted on in the same
		// frame.
		CheckNetwork();
		CheckDigitalInput();

		// Menu animations
		Animator animator = gameObject.GetComponent<Animator>();

		if (animator != null)
		{
			AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);

			if (stateInfo.IsName("LeaderboardsMenuHide"))
			{
				// The object is destroyed only once the hide animation has fully played.
				if (stateInfo.normalizedTime >= 1.0f)
				{
					Destroy(gameObject);
				}
			}
		}

		// The popup callback only sets the flag; the Back action runs here on a later frame.
		if (abortMenu)
		{
			abortMenu = false;
			OnClick("Back");
		}
	}

	private enum Filter { Friends, World }

	/// <summary>
	/// One leaderboard row; isPlayer marks the entry taken as the player's own in world mode.
	/// </summary>
	private class BoardEntry
	{
		public uint rank;
		public uint score;
		public string name;
		public bool isPlayer;
	}

	/// <summary>
	/// Aborts any running query, clears the rows, records this board as the last one viewed and
	/// starts a friends query, type 0, with no rank arguments.
	/// </summary>
	private void LoadFriendsList()
	{
		FOCAL_Lanlevex.LeaderboardPollAbort(queryHandle);
		emptyObject.SetActive(false);

		ClearListMenu();
		SetLoadingState(true);

		topEntryIndex = 0;
		boardEntries.Clear();
		filter = Filter.Friends;

		SetHintText();

		// The heading is set here; LoadWorldList does not set it, so its callers do.
		menuHeading.SetText(FOCAL_Lanlevex.Loc("LEADERBOARDS:", leaderboards[currentBoard].title));
		FOCAL_Lanlevex.lastScoreboard[GameControl.selectedGameId] = leaderboards[currentBoard].name;
		queryHandle = FOCAL_Lanlevex.LeaderboardBeginQuery(leaderboards[currentBoard].name, 0, 0, 0); // LEADERBOARD_QUERY_TYPE.FRIENDS == 0
	}

	/// <summary>
	/// Starts a global query, type 1, of queryRadius entries around the player; havePlayerRank is
	/// reset so the first flagged entry sets the centre.
	/// </summary>
	private void LoadWorldList()
	{
		FOCAL_Lanlevex.LeaderboardPollAbort(queryHandle);
		emptyObject.SetActive(false);

		ClearListMenu();
		SetLoadingState(true);

		havePlayerRank = false;
		moreEntriesAbove = false;
		moreEntriesBelow = false;
		boardEntries.Clear();
		filter = Filter.World;

		FOCAL_Lanlevex.lastScoreboard[GameControl.selectedGameId] = leaderboards[currentBoard].name;
		queryHandle = FOCAL_Lanlevex.LeaderboardBeginQuery(leaderboards[currentBoard].name, 1, 0, queryRadius); // LEADERBOARD_QUERY_TYPE.GLOBAL == 1
	}

	/// <summary>
	/// Drains the query within one frame: each status 1 poll yields one entry, and the loop ends on
	/// COMPLETE, DONE or ERROR.
	/// </summary>
	private void CheckNetwork()
	{
		if (queryHandle < 0)
		{
			return;
		}

		uint rank;
		uint globalRank;
		uint score;
		int outputLength;
		int status;
		string name;
		bool queryComplete = false;

		while (!queryComplete)
		{
			name = FOCAL_Lanlevex.LeaderboardPollQuery(queryHandle, out rank, out globalRank, out score, out outputLength, out status);

			switch (status)
			{
				case 0: // LEADERBOARD_STATUS.COMPLETE
				{
					// Nothing more is pending this frame; the handle is kept and polled again on
					// the next Update.
					queryComplete = true;
				}
				break;

				case 1: // LEADERBOARD_STATUS.QUERYING - add results to the list
				{
					BoardEntry entry = new BoardEntry();
					entry.name = name;
					entry.score = score;
					// World rows show the global rank, friends rows the rank the query reports.
					entry.rank = (filter == Filter.World) ? globalRank : rank;

					boardEntries.Add(entry);

					// A nonzero outputLength is taken as marking the player's own entry; only the
					// first such entry sets centreRank.
					if (filter == Filter.World && !havePlayerRank && outputLength != 0)
					{
						centreRank = (int)entry.rank;
						entry.isPlayer = true;
						havePlayerRank = true;
					}

					entriesFound++;
				}
				break;

				case 2: // LEADERBOARD_STATUS.DONE - place entries in the list
				{
					FOCAL_Lanlevex.LeaderboardPollAbort(queryHandle);
					queryHandle = -1;

					Debug.Log("Leaderboard: Got " + boardEntries.Count + " entries.");

					if (filter == Filter.World)
					{
						// With no player entry, the query is rerun as a specific-rank query
						// centred on centreOffset, so the top of the board is shown;
						// havePlayerRank is set first so the next DONE builds the list instead of
						// looping.
						if (!havePlayerRank) // Player rank not found - use centreOffset.
						{
							centreRank = centreOffset;
							boardEntries.Clear();
							havePlayerRank = true;
							queryHandle = FOCAL_Lanlevex.LeaderboardBeginQuery(leaderboards[currentBoard].name, 2, centreRank, queryRadius); // LEADERBOARD_QUERY_TYPE.SPECIFIC_RANK == 2
						}
						else
						{
							emptyObject.SetActive(boardEntries.Count == 0);
							SetLoadingState(false);
							// CheckListExtents must run before ConstructListMenu because it sets
							// topEntryIndex.
							CheckListExtents();
							ConstructListMenu();
							SetHintText();
						}
					}
					else // Query from friends list
					{
						emptyObject.SetActive(boardEntries.Count == 0);
						Debug.Log("boardEntries: Count=" + boardEntries.Count + ", boardEntries[0].rank=" + (boardEntries.Count > 0 ? boardEntries[0].rank.ToString() : "N/A"));

						// This prevents Up from going to negative rank on public leaderboards, but doesn't prevent it from going past the edge of the top of the list if the top of the list doesn't have the rank 1.
						navPanel.SetEnable("Up", (boardEntries.Count > 0) && (boardEntries[0].rank != 1));
						// Down is enabled only when entries remain beyond the first page.
						navPanel.SetEnable("Down", (topEntryIndex + visibleEntries < boardEntries.Count));

						SetLoadingState(false);
						ConstructListMenu();
						SetHintText();
					}

					queryComplete = true;
				}
				break;

				// On error the rows are cleared and a popup is shown; dismissing it closes the
				// menu through abortMenu.
				case -1: // LEADERBOARD_STATUS.ERROR
				{
					FOCAL_Lanlevex.LeaderboardPollAbort(queryHandle);
					queryHandle = -1;

					SetLoadingState(false);
					ClearListMenu();
					SetHintText();
					Util.Popup(PopupCallback, "There was a problem accessing the online leaderboards. Please try again later.", "OK_caps", null);
					queryComplete = true;
				}
				break;
			}
		}
	}

	private void PopupCallback(PopupDialog.PopupResult result)
	{
		abortMenu = true;
	}

	/// <summary>
	/// Finds the entry whose rank equals centreRank, places the window so it sits near row
	/// centreOffset, and sets Up/Down. With 9 rows and ranks 95 to 105 centred on 100: index 5 is
	/// found, foundIndex = max(5, min(5, 10)) = 5, Above is set since 5 &gt;= 5, Below since 11 - 5
	/// = 6 &gt;= 5, topEntryIndex = 0 and centreRank = 95 + 5 = 100.
	/// </summary>
	private void CheckListExtents()
	{
		if (boardEntries.Count == 0) return;

		// If centreRank is not found, the last entry is used as the anchor.
		int foundIndex = boardEntries.Count - 1;
		moreEntriesAbove = false;
		moreEntriesBelow = false;

		for (int i = 0; i < boardEntries.Count; i++) // Find the player
		{
			if (boardEntries[i].rank == centreRank)
			{
				foundIndex = Mathf.Max(i, Mathf.Min(centreOffset, boardEntries.Count - 1));

				if (i >= queryRadius) moreEntriesAbove = true;

				break;
			}
		}

		if (foundIndex == (boardEntries.Count - 1))
		{
			// Anchored on the last entry, there is more above only if its rank is past
			// centreOffset.
			moreEntriesAbove = (boardEntries[foundIndex].rank > centreOffset);
		}

		moreEntriesBelow = (boardEntries.Count - foundIndex) >= queryRadius;
		topEntryIndex = foundIndex - centreOffset;

		if (topEntryIndex < 0) topEntryIndex = 0;

		// centreRank is recomputed from the top row, so later paging steps from what is actually
		// shown.
		centreRank = (int)boardEntries[topEntryIndex].rank + centreOffset;
		navPanel.SetEnable("Up", moreEntriesAbove);
		navPanel.SetEnable("Down", moreEntriesBelow);
	}

	/// <summary>
	/// Also empties boardEntries, so hint text built afterwards sees no entries.
	/// </summary>
	private void ClearListMenu()
	{
		boardEntries.Clear();

		foreach (GameObject i in paneEntries)
		{
			i.SetActive(false);
		}

		navPanel.SetEnable("Up", false);
		navPanel.SetEnable("Down", false);
	}

	/// <summary>
	/// Hides every row, then fills rows from topEntryIndex onward; rows past the end of
	/// boardEntries stay hidden.
	/// </summary>
	private void ConstructListMenu()
	{
		foreach (GameObject i in paneEntries)
		{
			i.SetActive(false);
		}

		for (int i = 0; i < paneEntries.Count; i++)
		{
			int entryIndex = topEntryIndex + i;

			if (entryIndex < boardEntries.Count)
			{
				GameObject rankText = paneEntries[i].transform.FindChild("Rank").gameObject;
				GameObject userText = paneEntries[i].transform.FindChild("User").gameObject;
				GameObject scoreText = paneEntries[i].transform.FindChild("Score").gameObject;

				rankText.GetComponent<Text>().text = boardEntries[entryIndex].rank.ToString();
				userText.GetComponent<Text>().text = boardEntries[entryIndex].name;
				scoreText.GetComponent<Text>().text = FOCAL_Lanlevex.Loc(boardEntries[entryIndex].score.ToString());

				paneEntries[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Selects the radio button only when it differs, then reloads the list for the new filter.
	/// </summary>
	private void SetFilter(Filter newFilter)
	{
		filter = newFilter;

		switch (newFilter)
		{
			case Filter.Friends:
			{
				if (filterPanel.GetSelectedButtonName() != "Friends") filterPanel.SelectButton("Friends");
				LoadFriendsList();
			}
			break;

			case Filter.World:
			{
				if (filterPanel.GetSelectedButtonName() != "World") filterPanel.SelectButton("World");
				LoadWorldList();
			}
			break;
		}
	}

	private void SetLoadingState(bool isLoading)
	{
		statusObject.SetActive(isLoading);
		this.isLoading = isLoading;
	}

	/// <summary>
	/// Rebuilt after each load and board change, because the scroll hint depends on isLoading and
	/// the entry count.
	/// </summary>
	private void SetHintText()
	{
		List<string> hints = new List<string>();

		if (!SettingsMenu.DoCurrentSettingsQualifyForLeaderboards(GameControl.selectedGameId))
		{
			hints.Add("To earn a spot on this game's leaderboard you must play at default settings. See Game Options.");
		}

		if (!isLoading && boardEntries.Count > visibleEntries) // Only show the scrolling hints if needed
		{
			hints.Add("Press ~V to scroll through the rankings");
		}

		hints.Add("Press ~T to switch between Friends and World rankings");

		if (leaderboards.Length > 1) // Only show the board switchign hins if needed
		{
			hints.Add("Press ~H to switch between play modes.");
		}

		hints.Add("Press ~B to go back");
		gd.menuHintBar.SetHintBar(hints.ToArray(), false);
	}

	/// <summary>
	/// Cycles forward with wraparound; with 3 boards, index 2 goes to 0.
	/// </summary>
	private void NextBoard()
	{
		if (leaderboards.Length > 1)
		{
			++currentBoard;

			if (currentBoard >= leaderboards.Length) currentBoard = 0;

			if (filter == Filter.Friends)
			{
				LoadFriendsList();
			}
			else
			{
				// World mode resets the paging state and sets the heading here, since
				// LoadWorldList does not.
				topEntryIndex = 0;
				havePlayerRank = false;
				SetHintText();
				
				menuHeading.SetText(FOCAL_Lanlevex.Loc("LEADERBOARDS:", leaderboards[currentBoard].title));
				LoadWorldList();
			}

			gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
		}
	}

	/// <summary>
	/// Cycles backward with wraparound; index 0 goes to Length - 1.
	/// </summary>
	private void PrevBoard()
	{
		if (leaderboards.Length > 1)
		{
			--currentBoard;

			if (currentBoard < 0) currentBoard = leaderboards.Length - 1;

			if (filter == Filter.Friends)
			{
				LoadFriendsList();
			}
			else
			{
				topEntryIndex = 0;
				havePlayerRank = false;
				SetHintText();
				
				menuHeading.SetText(FOCAL_Lanlevex.Loc("LEADERBOARDS:", leaderboards[currentBoard].title));
				LoadWorldList();
			}

			gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
		}
	}

	/// <summary>
	/// Friends paging moves topEntryIndex over the local list; world paging starts a new
	/// specific-rank query.
	/// </summary>
	private void PageUp()
	{
		switch (filter)
		{
			case Filter.Friends:
			{
				if (topEntryIndex != 0)
				{
					gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
					topEntryIndex = Mathf.Max(topEntryIndex - visibleEntries, 0);
					ConstructListMenu();
				}
			}
			break;

			case Filter.World:
			{
				if (moreEntriesAbove)
				{
					gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);

					// Clamped so the window never centres above centreOffset; with 9 rows,
					// centreRank 12 becomes max(3, 5) = 5.
					centreRank = Mathf.Max(centreRank - visibleEntries, centreOffset);

					FOCAL_Lanlevex.LeaderboardPollAbort(queryHandle);
					SetLoadingState(true);
					boardEntries.Clear();
					// Both buttons stay disabled until the DONE status runs CheckListExtents
					// again.
					navPanel.SetEnable("Up", false);
					navPanel.SetEnable("Down", false);
					queryHandle = FOCAL_Lanlevex.LeaderboardBeginQuery(leaderboards[currentBoard].name, 2, centreRank, queryRadius); // LEADERBOARD_QUERY_TYPE.SPECIFIC_RANK == 2
				}
			}
			break;
		}
	}

	private void PageDown()
	{
		switch (filter)
		{
			case Filter.Friends:
			{
				// Advances a page only if entries remain past the current page.
				if (topEntryIndex + visibleEntries < boardEntries.Count)
				{
					gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
					topEntryIndex = topEntryIndex + visibleEntries;
					ConstructListMenu();
				}
			}
			break;

			case Filter.World:
			{
				if (moreEntriesBelow)
				{
					gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);

					// Moves the centre one page down; the next DONE sets moreEntriesBelow again
					// from the new window.
					centreRank = Mathf.Max(centreRank + visibleEntries, centreOffset);

					FOCAL_Lanlevex.LeaderboardPollAbort(queryHandle);
					SetLoadingState(true);
					boardEntries.Clear();
					navPanel.SetEnable("Up", false);
					navPanel.SetEnable("Down", false);
					queryHandle = FOCAL_Lanlevex.LeaderboardBeginQuery(leaderboards[currentBoard].name, 2, centreRank, queryRadius); // LEADERBOARD_QUERY_TYPE.SPECIFIC_RANK == 2
				}
			}
			break;
		}
	}

	private void OnHighlight(ButtonPanel panel, string buttonName)
	{
		gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
	}

	/// <summary>
	/// Shared handler for all three panels and for digital input, matched by button name; ignored
	/// while a popup is active or the menu is animating.
	/// </summary>
	private void OnClick(string buttonName, int id = 0)
	{
		if (ButtonPanel.isPopupActive || gameObject.IsAnimating()) return;

		if (buttonName == "Back")
		{
			gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
			// Back plays both the accept and cancel sounds.
			gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);
			GetComponent<Animator>().Play("LeaderboardsMenuHide");
			gd.cabinetSelect.OnBack("Leaderboards");
		}
		else if (buttonName == "World")
		{
			gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
			SetFilter(Filter.World);
		}
		else if (buttonName == "Friends")
		{
			gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
			SetFilter(Filter.Friends);
		}
		else if (buttonName == "Tab")
		{
			gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
			SetFilter((filter == Filter.Friends) ? Filter.World : Filter.Friends);
		}
		else if (buttonName == "Left")
		{
			PrevBoard();
		}
		else if (buttonName == "Right")
		{
			NextBoard();
		}
		else if (buttonName == "Up")
		{
			PageUp();
		}
		else if (buttonName == "Down")
		{
			PageDown();
		}
	}

	/// <summary>
	/// Maps UI actions to the same button names OnClick takes; Up and Down are ignored while a
	/// query is loading.
	/// </summary>
	private void CheckDigitalInput()
	{
		if (ButtonPanel.isPopupActive || gameObject.IsAnimating()) return;

		switch (UIControl.GetAction(UIAction.ZoomIn, UIAction.ZoomOut))
		{
			case UIAction.Back:
				OnClick("Back");
				break;
			case UIAction.Left:
				OnClick("Left");
				break;
			case UIAction.Right:
				OnClick("Right");
				break;
			case UIAction.Up:
				if (!isLoading) OnClick("Up");
				break;
			case UIAction.Down:
				if (!isLoading) OnClick("Down");
				break;
			case UIAction.Tab:
				OnClick("Tab");
				break;
		}
	}
}
