/*
 * Shows a bar of menu hints at the bottom of the screen and rotates through several hint strings,
 * each split into text runs and key or controller-button glyphs. SetHintBar stores strings;
 * ConstructHintEntry splits each one on '~' markers into HintComponent pieces under a container
 * object. AdvanceToNextString rebuilds the next entry, picks icons for the connected controller
 * type, lays the entry out and starts a 0.4 second crossfade. Update drives the rest through
 * shared flags and timers: CheckController switches between keyboard keys and pad buttons,
 * UpdateTransitionOut fades out an old set before it is replaced, UpdateAdvance runs the crossfade
 * and UpdateScroll pans entries that are wider than the bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuHintBar : MonoBehaviour
{
	public const float minitemSpacing = 30f;

	public const float maxitemSpacing = 30f;

	public GameObject hintContainerPrefab;

	public GameObject hintTextPrefab;

	public GameObject hintKeyPrefab;

	public GameObject hintNavPrefab;

	public GameObject hintEnterPrefab;

	/// <summary>
	/// Read through the IconID layout. Slots 0 to 3 are the arrow images used on keyboard keys.
	/// Each action then takes three slots, for generic, Xbox and Steam pads, and Steam per-button
	/// glyphs start at 22.
	/// </summary>
	public Sprite[] iconSprites;

	/// <summary>
	/// Set at the end of Start, once the bar exists and the entry list is empty.
	/// </summary>
	[HideInInspector]
	public bool isReady;

	/// <summary>
	/// Values stored in HintComponent.type. ConstructHintEntry and SetControllerImagery use the
	/// same numbers as literals; for example Back is 1 and Refresh is 11.
	/// </summary>
	private const int None = 0;

	private const int Back = 1;

	private const int NavH = 2;

	private const int NavV = 3;

	private const int Tab = 4;

	private const int Enter = 5;

	private const int Defaults = 6;

	private const int NavLeft = 7;

	private const int NavRight = 8;

	private const int NavUp = 9;

	private const int NavDown = 10;

	private const int Refresh = 11;

	private const int totalHin4tTypes = 12;

	private const float transitionTime = 0.2f;

	private const float advanceTime = 0.4f;

	private const float advanceDelay = 4f;

	private const float scrollSpeed = 180f;

	private const float scrollStartDelay = 2f;

	private const float scrollEndDelay = 3f;

	private const float scrollStopIndent = 130f;

	/// <summary>
	/// Strings waiting for the current set to fade out. UpdateTransitionOut builds them when the
	/// fade ends. A second SetHintBar call during the fade overwrites them, so only the latest set
	/// appears.
	/// </summary>
	private string[] pendingHintStrings;

	private List<HintEntry> hintEntries;

	private GameObject barObject;

	private string joystickName;

	/// <summary>
	/// Multiplier applied to each entry's advanceAlpha in ApplyAlpha. It is reset to 1 when an
	/// advance starts outside a fade-out.
	/// </summary>
	private float globalAlpha;

	private float transitionTimer;

	private float advanceTimer;

	private float advanceDelayTimer;

	private float scrollStartTimer;

	private float scrollEndTimer;

	private int prevControllerCount;

	private int controllerCount;

	private bool isForcedAdvancePending;

	private bool isTransitioning;

	private bool isAdvancing;

	/// <summary>
	/// The mode that LayoutHintComponents uses for widths. showButtons is the wanted mode, and
	/// CheckController forces an advance when the two differ so the entry is rebuilt in the new
	/// mode.
	/// </summary>
	private bool isShowingButtons;

	private bool showButtons;

	/// <summary>
	/// -1 means no entry is shown yet, so the first advance picks (-1 + 1) % Count = 0.
	/// </summary>
	private int currentHintEntryIndex = -1;

	private int nextHintEntryIndex = -1;

	/// <summary>
	/// Update does nothing for the first four frames. On the fifth it samples the controllers to
	/// seed the previous-state fields, so CheckController does not see a change on its first run.
	/// </summary>
	private int frameCounter = 5;

	private int prevControllerType = -1;

	private void Start()
	{
		joystickName = null;
		hintEntries = new List<HintEntry>();
		Show();
		isReady = true;
	}

	private void Update()
	{
		if (frameCounter > 0)
		{
			if (--frameCounter <= 0)
			{
				if (GameControl.steamControllerCount > 0 || GamePad.xboxControllerCount > 0 || GamePad.genericControllerCount > 0)
				{
					showButtons = true;
				}
				prevControllerType = GetControllerType();
				// GetControllerType has already refreshed controllerCount. Copying it into
				// prevControllerCount makes the two counts start out equal.
				controllerCount = (prevControllerCount = GameControl.steamControllerCount + GamePad.xboxControllerCount + GamePad.genericControllerCount);
			}
			else
			{
				return;
			}
		}
		// Hide sets barObject to null, which stops all hint processing until Show runs again.
		if (hintEntries == null || barObject == null)
		{
			return;
		}
		CheckController();
		UpdateTransitionOut();
		UpdateAdvance();
		UpdateScroll();
		// Forced advances wait until no crossfade or fade-out is running, so a timer in progress
		// is never restarted halfway. isShowingButtons only takes the new mode here, just before
		// the rebuild that uses it.
		if (!isAdvancing && !isTransitioning)
		{
			if (isForcedAdvancePending)
			{
				isForcedAdvancePending = false;
				isShowingButtons = showButtons;
				AdvanceToNextString();
			}
			else
			{
				CheckDelayUntilAdvance();
			}
		}
	}

	/// <summary>
	/// GetControllerType refreshes controllerCount as a side effect, so this frame's count is
	/// compared with prevControllerCount from the previous frame.
	/// </summary>
	private void CheckController()
	{
		int controllerType = GetControllerType();
		if (prevControllerType != controllerType || controllerCount != prevControllerCount)
		{
			// When a pad is connected, any change in type or count switches to button glyphs. When
			// no pad remains, only a change in count forces a redraw.
			if (GameControl.steamControllerCount > 0 || GamePad.xboxControllerCount > 0 || GamePad.genericControllerCount > 0)
			{
				showButtons = true;
				isForcedAdvancePending = true;
			}
			else
			{
				showButtons = false;
				if (prevControllerCount != controllerCount)
				{
					isForcedAdvancePending = true;
				}
			}
		}
		prevControllerType = controllerType;
		prevControllerCount = controllerCount;
		// A menu button from either pad source selects button glyphs. Only when neither reports
		// one does a keyboard key switch back to key glyphs.
		if (FOCAL_Lanlevex.GetMenuButtons(-1))
		{
			showButtons = true;
		}
		else if (global::Controls.GetMenuButtons(uint.MaxValue))
		{
			showButtons = true;
		}
		else if (Input.anyKeyDown)
		{
			showButtons = false;
		}
		// The guard avoids queueing a forced advance during a fade-out, because the fade's own
		// rebuild already uses the current showButtons.
		if (isShowingButtons != showButtons || controllerType != GetControllerType())
		{
			if (!isTransitioning)
			{
				isForcedAdvancePending = true;
			}
		}
	}

	/// <summary>
	/// Starts a 0.2 second fade-out. It cancels any crossfade in progress so that the two timers
	/// never run together.
	/// </summary>
	private void StartTransitionOut()
	{
		isAdvancing = false;
		transitionTimer = 0.2f;
		isTransitioning = true;
	}

	private void UpdateTransitionOut()
	{
		if (!isTransitioning)
		{
			return;
		}
		// When the timer passes zero, the old entries are destroyed, and any pending strings are
		// built and shown starting from index 0. This is because WipeHintBar resets
		// currentHintEntryIndex to -1.
		transitionTimer -= Time.deltaTime;
		if (transitionTimer < 0f)
		{
			transitionTimer = 0f;
			isTransitioning = false;
			if (hintEntries != null && currentHintEntryIndex > 0)
			{
				ApplyAlpha(hintEntries[currentHintEntryIndex], 0f);
			}
			WipeHintBar(instantly: true);
			if (pendingHintStrings != null)
			{
				ConstructHintEntries(pendingHintStrings, initiallyVisible: false);
				pendingHintStrings = null;
				AdvanceToNextString();
			}
		}
		else if (hintEntries != null && currentHintEntryIndex > 0)
		{
			globalAlpha = transitionTimer / 0.2f;
			ApplyAlpha(hintEntries[currentHintEntryIndex], 0f);
		}
	}

	/// <summary>
	/// Rebuilds the next entry from its stored source string so that localisation and controller
	/// substitutions match the current state. For a single entry, (0 + 1) % 1 = 0, so the shown
	/// entry is rebuilt in place.
	/// </summary>
	private void AdvanceToNextString()
	{
		if (hintEntries.Count == 0)
		{
			return;
		}
		if (!isTransitioning)
		{
			globalAlpha = 1f;
		}
		nextHintEntryIndex = (currentHintEntryIndex + 1) % hintEntries.Count;
		ReconstructHintEntry(nextHintEntryIndex, hintEntries[nextHintEntryIndex].initialString);
		// The order matters. SetControllerImagery sizes each button container to its sprite, and
		// LayoutHintComponents then reads those widths.
		SetControllerImagery(hintEntries[nextHintEntryIndex]);
		SetButtonDisplay(hintEntries[nextHintEntryIndex], showButtons);
		LayoutHintComponents(hintEntries[nextHintEntryIndex]);
		// Both timers restart so that the 4 second wait only counts once the new crossfade has
		// finished.
		advanceDelayTimer = 0f;
		advanceTimer = 0f;
		// A wide entry starts offset to the right by scrollStartPosition, so its first words line
		// up near the left edge of the bar.
		if (hintEntries[nextHintEntryIndex].requiresScrolling)
		{
			hintEntries[nextHintEntryIndex].scrollPosition = hintEntries[nextHintEntryIndex].scrollStartPosition;
			SetScrollPosition(hintEntries[nextHintEntryIndex]);
		}
		isAdvancing = true;
	}

	/// <summary>
	/// Moves only the container's x position. The y and z values stay as the prefab set them.
	/// </summary>
	private void SetScrollPosition(HintEntry entry)
	{
		Vector3 localPosition = entry.container.transform.localPosition;
		localPosition.x = entry.scrollPosition;
		entry.container.transform.localPosition = localPosition;
	}

	/// <summary>
	/// Crossfades over 0.4 seconds. The outgoing entry gets 1 - t/0.4 and the incoming entry gets
	/// t/0.4, both scaled by globalAlpha.
	/// </summary>
	private void UpdateAdvance()
	{
		if (!isAdvancing || hintEntries == null)
		{
			return;
		}
		advanceTimer += Time.deltaTime;
		if (advanceTimer > 0.4f)
		{
			// The timer is clamped to exactly 0.4f, which is what makes the equality test below
			// reliable.
			advanceTimer = 0.4f;
			isAdvancing = false;
		}
		float num = advanceTimer / 0.4f;
		if (currentHintEntryIndex >= 0)
		{
			hintEntries[currentHintEntryIndex].advanceAlpha = 1f - num;
			ApplyAlpha(hintEntries[currentHintEntryIndex], globalAlpha);
		}
		if (nextHintEntryIndex >= 0)
		{
			hintEntries[nextHintEntryIndex].advanceAlpha = num;
			ApplyAlpha(hintEntries[nextHintEntryIndex], globalAlpha);
			hintEntries[nextHintEntryIndex].container.SetActive(value: true);
		}
		if (advanceTimer == 0.4f)
		{
			// When the current and next index are the same (a single entry), the container is left
			// active, because it is the one just faded in.
			if (currentHintEntryIndex >= 0 && currentHintEntryIndex != nextHintEntryIndex)
			{
				hintEntries[currentHintEntryIndex].container.SetActive(value: false);
			}
			currentHintEntryIndex = nextHintEntryIndex;
			nextHintEntryIndex = -1;
			// Scrolling begins only after the crossfade has finished, with both scroll timers
			// reset.
			if (hintEntries[currentHintEntryIndex].requiresScrolling)
			{
				hintEntries[currentHintEntryIndex].scrollState = ScrollState.Starting;
				scrollStartTimer = 0f;
				scrollEndTimer = 0f;
			}
		}
	}

	/// <summary>
	/// Only entries that do not scroll advance on this 4 second timer, and only when there is more
	/// than one entry. A single short hint stays on screen. Scrolling entries advance from
	/// UpdateScroll.
	/// </summary>
	private void CheckDelayUntilAdvance()
	{
		if (currentHintEntryIndex >= 0 && !hintEntries[currentHintEntryIndex].requiresScrolling && hintEntries.Count > 1)
		{
			advanceDelayTimer += Time.deltaTime;
			if (advanceDelayTimer > 4f)
			{
				AdvanceToNextString();
			}
		}
	}

	/// <summary>
	/// A scroll cycle has four states. It waits 2 seconds, moves left at 180 units per second from
	/// +scrollStartPosition to -scrollStartPosition, waits 3 seconds, then advances. With a start
	/// of 190 the move covers 380 units in about 2.1 seconds.
	/// </summary>
	private void UpdateScroll()
	{
		if (currentHintEntryIndex < 0 || !hintEntries[currentHintEntryIndex].requiresScrolling)
		{
			return;
		}
		HintEntry hintEntry = hintEntries[currentHintEntryIndex];
		switch (hintEntry.scrollState)
		{
		case ScrollState.Starting:
			scrollStartTimer += Time.deltaTime;
			if (scrollStartTimer > 2f)
			{
				hintEntry.scrollState = ScrollState.Scrolling;
			}
			break;
		case ScrollState.Scrolling:
			hintEntry.scrollPosition -= 180f * Time.deltaTime;
			if (hintEntry.scrollPosition <= 0f - hintEntry.scrollStartPosition)
			{
				hintEntry.scrollPosition = 0f - hintEntry.scrollStartPosition;
				hintEntry.scrollState = ScrollState.Ending;
			}
			SetScrollPosition(hintEntry);
			break;
		case ScrollState.Ending:
			scrollEndTimer += Time.deltaTime;
			if (scrollEndTimer > 3f)
			{
				hintEntry.scrollState = ScrollState.Finished;
				AdvanceToNextString();
			}
			break;
		}
	}

	/// <summary>
	/// Measures the rendered width of a Text's string by copying its font, size and style into an
	/// IMGUI GUIStyle.
	/// </summary>
	private float GetTextWidth(Text text)
	{
		GUIStyle gUIStyle = new GUIStyle();
		gUIStyle.font = text.font;
		gUIStyle.fontSize = text.fontSize;
		gUIStyle.fontStyle = text.fontStyle;
		return gUIStyle.CalcSize(new GUIContent(text.text)).x;
	}

	/// <summary>
	/// Sums the width of each piece, with the key or button width replacing the text width
	/// depending on isShowingButtons, and adds a gap between neighbours. It then centres the row in
	/// the container. Example: widths 100, 60 and 200 with gaps of 30 give a total of 420, and the
	/// centres fall at -160, -50 and 110.
	/// </summary>
	private void LayoutHintComponents(HintEntry entry)
	{
		float num = 0f;
		// Both ends of the Lerp are 30, so the gap is 30 whatever the aspect value.
		float num2 = Mathf.Lerp(30f, 30f, GameControl.control.gameData.aspectNormal);
		HintComponent[] hintComponents = entry.hintComponents;
		foreach (HintComponent hintComponent in hintComponents)
		{
			hintComponent.effectiveWidth = hintComponent.textWidth;
			if (hintComponent.keyObject != null && !isShowingButtons)
			{
				hintComponent.keyWidth = hintComponent.keyObject.GetComponent<RectTransform>().rect.width;
				hintComponent.effectiveWidth = hintComponent.keyWidth;
			}
			if (hintComponent.buttonObject != null && isShowingButtons)
			{
				hintComponent.buttonWidth = hintComponent.buttonObject.GetComponent<RectTransform>().rect.width;
				hintComponent.effectiveWidth = hintComponent.buttonWidth;
			}
			num += hintComponent.effectiveWidth;
		}
		num += num2 * (float)(entry.hintComponents.Length - 1);
		RectTransform component = barObject.GetComponent<RectTransform>();
		float width = component.rect.width;
		entry.requiresScrolling = false;
		// Only a row wider than the bar scrolls. With a total of 420 and a bar 300 wide, the start
		// is 210 + 130 - 150 = 190. At that offset the row's left edge sits 130 units from the
		// bar's left edge.
		if (num > width)
		{
			entry.requiresScrolling = true;
			entry.scrollStartPosition = num / 2f + 130f - width / 2f;
			entry.scrollPosition = entry.scrollStartPosition;
		}
		component = entry.container.GetComponent<RectTransform>();
		component.sizeDelta = new Vector2(num, component.sizeDelta.y);
		// Starts at the left edge of the row. Each piece is placed at its own midpoint, then the
		// cursor moves past the piece and one gap.
		float num3 = (0f - num) / 2f;
		HintComponent[] hintComponents2 = entry.hintComponents;
		foreach (HintComponent hintComponent2 in hintComponents2)
		{
			Vector3 localPosition = hintComponent2.gameObject.transform.localPosition;
			localPosition.x = num3 + hintComponent2.effectiveWidth / 2f;
			hintComponent2.gameObject.transform.localPosition = localPosition;
			num3 += Mathf.Max(hintComponent2.effectiveWidth) + num2;
		}
	}

	/// <summary>
	/// Steam pads take priority over Xbox pads. Generic pads alone give 0, the same as no pad,
	/// which selects the generic slot in each group of three icons.
	/// </summary>
	private int GetControllerType()
	{
		int result = 0;
		if (GameControl.steamControllerCount > 0)
		{
			result = 2;
		}
		else if (GamePad.xboxControllerCount > 0)
		{
			result = 1;
		}
		controllerCount = GameControl.steamControllerCount + GamePad.xboxControllerCount + GamePad.genericControllerCount;
		return result;
	}

	/// <summary>
	/// For each non-text piece, picks a sprite index of the form group start + controller type,
	/// following IconID. For example, Enter on Xbox gives 16 + 1 = 17. The button mask is only used
	/// to ask FOCAL_Lanlevex for Steam sources.
	/// </summary>
	private void SetControllerImagery(HintEntry entry)
	{
		int controllerType = GetControllerType();
		HintComponent[] hintComponents = entry.hintComponents;
		foreach (HintComponent hintComponent in hintComponents)
		{
			int num = -1;
			int buttons = 0;
			switch (hintComponent.type)
			{
			case 0:
				// Plain text pieces have no icon.
				continue;
			case 1:
				num = 10 + controllerType;
				buttons = 64;
				break;
			case 2:
				num = 4 + controllerType;
				buttons = 12;
				break;
			case 3:
				num = 7 + controllerType;
				buttons = 3;
				break;
			case 4:
				num = 13 + controllerType;
				buttons = 8192;
				break;
			case 5:
				num = 16 + controllerType;
				buttons = 32;
				break;
			case 6:
				num = 19 + controllerType;
				buttons = 16384;
				break;
			case 11:
				num = 19 + controllerType;
				buttons = 16384;
				break;
			// The four single-direction types have no fixed icon group, so outside Steam they keep
			// num at -1 and their button image is left unchanged.
			case 7:
				buttons = 4;
				break;
			case 8:
				buttons = 8;
				break;
			case 9:
				buttons = 1;
				break;
			case 10:
				buttons = 2;
				break;
			}
			if (controllerType == 2)
			{
				// On Steam, the first reported source replaces the fixed icon with a per-button
				// glyph starting at slot 22. A source of 1 maps to slot 22.
				int[] menuButtonsSources = FOCAL_Lanlevex.GetMenuButtonsSources(buttons);
				if (menuButtonsSources.Length > 0)
				{
					num = 22 + (menuButtonsSources[0] - 1);
				}
			}
			// The range check skips indexes outside the array, including -1 and Steam glyph
			// indexes past its end.
			if (num >= 0 && num < iconSprites.Length && hintComponent.iconImage != null)
			{
				hintComponent.iconImage.sprite = iconSprites[num];
			}
			// Sizes the icon to the sprite's pixel size and gives the button container the same
			// width, so that the layout can read it later.
			if (hintComponent.buttonObject != null && hintComponent.iconImage != null && hintComponent.iconImage.sprite != null)
			{
				RectTransform component = hintComponent.iconImage.gameObject.GetComponent<RectTransform>();
				component.sizeDelta = new Vector2(hintComponent.iconImage.sprite.rect.width, hintComponent.iconImage.sprite.rect.height);
				component = hintComponent.buttonObject.GetComponent<RectTransform>();
				component.sizeDelta = new Vector2(hintComponent.iconImage.sprite.rect.width, component.sizeDelta.y);
			}
		}
	}

	/// <summary>
	/// Turns on exactly one of the two glyph objects in each piece. Text pieces have neither and
	/// are not affected.
	/// </summary>
	private void SetButtonDisplay(HintEntry entry, bool showButtons)
	{
		HintComponent[] hintComponents = entry.hintComponents;
		foreach (HintComponent hintComponent in hintComponents)
		{
			if (hintComponent.buttonObject != null)
			{
				hintComponent.buttonObject.SetActive(showButtons);
			}
			if (hintComponent.keyObject != null)
			{
				hintComponent.keyObject.SetActive(!showButtons);
			}
		}
	}

	/// <summary>
	/// The visible alpha is advanceAlpha times the given global value. The container is deactivated
	/// once that product is effectively zero, which also stops a faded entry from being drawn. The
	/// container must carry a CanvasGroup.
	/// </summary>
	private void ApplyAlpha(HintEntry entry, float globalAlpha)
	{
		float num = entry.advanceAlpha * globalAlpha;
		entry.alpha = num;
		entry.container.GetComponent<CanvasGroup>().alpha = num;
		entry.container.SetActive((double)num > 1E-45);
	}

	/// <summary>
	/// An instant wipe destroys every container and resets the index. A gradual wipe starts a
	/// fade-out, and because pendingHintStrings is then null, the fade ends with the bar left
	/// empty.
	/// </summary>
	private void WipeHintBar(bool instantly)
	{
		if (instantly)
		{
			if (hintEntries != null)
			{
				foreach (HintEntry hintEntry in hintEntries)
				{
					UnityEngine.Object.Destroy(hintEntry.container);
				}
			}
			hintEntries = new List<HintEntry>();
			currentHintEntryIndex = -1;
		}
		else
		{
			StartTransitionOut();
		}
	}

	public void ClearHintBar(bool instantly)
	{
		WipeHintBar(instantly);
	}

	/// <summary>
	/// Takes one of three paths. Null clears the bar. If entries are already shown, the new strings
	/// are queued behind a 0.2 second fade-out. Otherwise the entries are built and the first one
	/// is shown straight away, whatever the value of instantly.
	/// </summary>
	public void SetHintBar(string[] hintStrings, bool instantly)
	{
		Show();
		if (hintStrings == null)
		{
			WipeHintBar(instantly);
		}
		else if (hintEntries != null && hintEntries.Count > 0)
		{
			pendingHintStrings = hintStrings;
			StartTransitionOut();
		}
		else
		{
			WipeHintBar(instantly: true);
			ConstructHintEntries(hintStrings, initiallyVisible: false);
			AdvanceToNextString();
		}
	}

	/// <summary>
	/// Trims trailing spaces, tabs and newlines, so text that comes just before a marker, such as
	/// "Back ", takes no extra width. The width that is kept is the Text's preferredWidth, and it
	/// is also used to size the RectTransform.
	/// </summary>
	private void CreateTextObject(HintComponent component, string text, GameObject parentObject)
	{
		string text2;
		for (text2 = text; text2.EndsWith(" ") || text2.EndsWith("\t") || text2.EndsWith("\n"); text2 = text2.Substring(0, text2.Length - 1))
		{
		}
		component.gameObject = UnityEngine.Object.Instantiate(hintTextPrefab);
		component.gameObject.transform.SetParent(parentObject.transform, worldPositionStays: false);
		component.gameObject.GetComponent<Text>().text = text2;
		component.textObject = component.gameObject;
		component.buttonObject = null;
		component.keyObject = null;
		component.iconImage = null;
		RectTransform component2 = component.textObject.GetComponent<RectTransform>();
		component.textWidth = GetTextWidth(component.textObject.GetComponent<Text>());
		component.textWidth = component.textObject.GetComponent<Text>().preferredWidth;
		component2.sizeDelta = new Vector2(component.textWidth, component2.rect.height);
	}

	/// <summary>
	/// Appends to hintEntries instead of replacing them, so callers wipe the list first. Every
	/// shown call passes false, which leaves each new entry at alpha 0 until an advance fades it
	/// in.
	/// </summary>
	private void ConstructHintEntries(string[] strings, bool initiallyVisible)
	{
		isAdvancing = false;
		for (int i = 0; i < strings.Length; i++)
		{
			HintEntry hintEntry = ConstructHintEntry(strings[i], initiallyVisible);
			hintEntries.Add(hintEntry);
			hintEntry.alpha = ((i == 0 && initiallyVisible) ? 1 : 0);
			hintEntry.advanceAlpha = ((i == 0 && initiallyVisible) ? 1 : 0);
		}
	}

	/// <summary>
	/// Parses a localised string in which '~' and one letter stand for a glyph. Example: "~B Back
	/// ~E Select" becomes a Back glyph, the text "Back", an Enter glyph and the text "Select".
	/// Whitespace after each marker is skipped.
	/// </summary>
	private HintEntry ConstructHintEntry(string str, bool initiallyVisible)
	{
		HintEntry hintEntry = new HintEntry();
		List<HintComponent> list = new List<HintComponent>();
		string text = FOCAL_Lanlevex.Loc(str);
		hintEntry.initialString = str;
		// Steam shows two single-direction glyphs in place of each paired navigation marker.
		if (GetControllerType() == 2)
		{
			text = text.Replace("~H", "~L~R");
			text = text.Replace("~V", "~U~D");
		}
		// The container starts inactive. It is only shown by ApplyAlpha once an advance fades it
		// in.
		hintEntry.container = UnityEngine.Object.Instantiate(hintContainerPrefab);
		hintEntry.container.transform.SetParent(barObject.transform, worldPositionStays: false);
		hintEntry.container.SetActive(value: false);
		while (text != string.Empty)
		{
			int num = text.IndexOf('~');
			if (num >= 0)
			{
				if (num > 0)
				{
					HintComponent hintComponent = new HintComponent();
					CreateTextObject(hintComponent, text.Substring(0, num), hintEntry.container);
					list.Add(hintComponent);
				}
				text = text.Substring(num + 1);
				HintComponent hintComponent2 = new HintComponent();
				hintComponent2.gameObject = null;
				hintComponent2.textObject = null;
				hintComponent2.buttonObject = null;
				hintComponent2.keyObject = null;
				hintComponent2.iconImage = null;
				// A letter with no case leaves gameObject null, so nothing is added, but the
				// letter is still removed by the Substring below.
				switch (text[0])
				{
				case 'B':
					hintComponent2.type = 1;
					hintComponent2.gameObject = UnityEngine.Object.Instantiate(hintKeyPrefab);
					// These lookups rely on the prefabs having children with exactly these names
					// and paths.
					hintComponent2.keyObject = hintComponent2.gameObject.transform.FindChild("KeyContainer").gameObject;
					hintComponent2.buttonObject = hintComponent2.gameObject.transform.FindChild("ButtonContainer").gameObject;
					hintComponent2.keyObject.transform.FindChild("Key/Text").gameObject.GetComponent<Text>().text = FOCAL_Lanlevex.Loc("ESC");
					hintComponent2.iconImage = hintComponent2.buttonObject.transform.FindChild("ButtonIcon").gameObject.GetComponent<Image>();
					break;
				case 'H':
					hintComponent2.type = 2;
					hintComponent2.gameObject = UnityEngine.Object.Instantiate(hintNavPrefab);
					hintComponent2.keyObject = hintComponent2.gameObject.transform.FindChild("KeyContainer").gameObject;
					hintComponent2.buttonObject = hintComponent2.gameObject.transform.FindChild("ButtonContainer").gameObject;
					hintComponent2.keyObject.transform.FindChild("Key").gameObject.GetComponent<Image>().sprite = iconSprites[0];
					hintComponent2.keyObject.transform.FindChild("Key2").gameObject.GetComponent<Image>().sprite = iconSprites[1];
					hintComponent2.iconImage = hintComponent2.buttonObject.transform.FindChild("ButtonIcon/DPad").gameObject.GetComponent<Image>();
					break;
				case 'V':
					hintComponent2.type = 3;
					hintComponent2.gameObject = UnityEngine.Object.Instantiate(hintNavPrefab);
					hintComponent2.keyObject = hintComponent2.gameObject.transform.FindChild("KeyContainer").gameObject;
					hintComponent2.buttonObject = hintComponent2.gameObject.transform.FindChild("ButtonContainer").gameObject;
					hintComponent2.keyObject.transform.FindChild("Key").gameObject.GetComponent<Image>().sprite = iconSprites[2];
					hintComponent2.keyObject.transform.FindChild("Key2").gameObject.GetComponent<Image>().sprite = iconSprites[3];
					hintComponent2.iconImage = hintComponent2.buttonObject.transform.FindChild("ButtonIcon/DPad").gameObject.GetComponent<Image>();
					break;
				case 'T':
					hintComponent2.type = 4;
					hintComponent2.gameObject = UnityEngine.Object.Instantiate(hintKeyPrefab);
					hintComponent2.keyObject = hintComponent2.gameObject.transform.FindChild("KeyContainer").gameObject;
					hintComponent2.buttonObject = hintComponent2.gameObject.transform.FindChild("ButtonContainer").gameObject;
					hintComponent2.keyObject.transform.FindChild("Key/Text").GetComponent<Text>().text = FOCAL_Lanlevex.Loc("TAB");
					hintComponent2.iconImage = hintComponent2.buttonObject.transform.FindChild("ButtonIcon").GetComponent<Image>();
					break;
				case 'E':
					hintComponent2.type = 5;
					hintComponent2.gameObject = UnityEngine.Object.Instantiate(hintEnterPrefab);
					hintComponent2.keyObject = hintComponent2.gameObject.transform.FindChild("KeyContainer").gameObject;
					hintComponent2.buttonObject = hintComponent2.gameObject.transform.FindChild("ButtonContainer").gameObject;
					hintComponent2.keyObject.transform.FindChild("Key/Text").gameObject.GetComponent<Text>().text = FOCAL_Lanlevex.Loc("ENTER");
					hintComponent2.iconImage = hintComponent2.buttonObject.transform.FindChild("ButtonIcon").GetComponent<Image>();
					break;
				case 'X':
					hintComponent2.type = 6;
					hintComponent2.gameObject = UnityEngine.Object.Instantiate(hintKeyPrefab);
					hintComponent2.keyObject = hintComponent2.gameObject.transform.FindChild("KeyContainer").gameObject;
					hintComponent2.buttonObject = hintComponent2.gameObject.transform.FindChild("ButtonContainer").gameObject;
					hintComponent2.keyObject.transform.FindChild("Key/Text").GetComponent<Text>().text = "X";
					hintComponent2.iconImage = hintComponent2.buttonObject.transform.FindChild("ButtonIcon").GetComponent<Image>();
					break;
				case 'F':
					hintComponent2.type = 11;
					hintComponent2.gameObject = UnityEngine.Object.Instantiate(hintKeyPrefab);
					hintComponent2.keyObject = hintComponent2.gameObject.transform.FindChild("KeyContainer").gameObject;
					hintComponent2.buttonObject = hintComponent2.gameObject.transform.FindChild("ButtonContainer").gameObject;
					hintComponent2.keyObject.transform.FindChild("Key/Text").GetComponent<Text>().text = FOCAL_Lanlevex.Loc("F5");
					hintComponent2.iconImage = hintComponent2.buttonObject.transform.FindChild("ButtonIcon").GetComponent<Image>();
					break;
				case 'L':
					hintComponent2.type = 7;
					hintComponent2.gameObject = UnityEngine.Object.Instantiate(hintKeyPrefab);
					hintComponent2.keyObject = hintComponent2.gameObject.transform.FindChild("KeyContainer").gameObject;
					hintComponent2.buttonObject = hintComponent2.gameObject.transform.FindChild("ButtonContainer").gameObject;
					hintComponent2.keyObject.transform.FindChild("Key/Text").gameObject.GetComponent<Text>().text = string.Empty;
					hintComponent2.keyObject.transform.FindChild("Key").gameObject.GetComponent<Image>().sprite = iconSprites[0];
					hintComponent2.iconImage = hintComponent2.buttonObject.transform.FindChild("ButtonIcon").GetComponent<Image>();
					break;
				case 'R':
					hintComponent2.type = 8;
					hintComponent2.gameObject = UnityEngine.Object.Instantiate(hintKeyPrefab);
					hintComponent2.keyObject = hintComponent2.gameObject.transform.FindChild("KeyContainer").gameObject;
					hintComponent2.buttonObject = hintComponent2.gameObject.transform.FindChild("ButtonContainer").gameObject;
					hintComponent2.keyObject.transform.FindChild("Key/Text").gameObject.GetComponent<Text>().text = string.Empty;
					hintComponent2.keyObject.transform.FindChild("Key").gameObject.GetComponent<Image>().sprite = iconSprites[1];
					hintComponent2.iconImage = hintComponent2.buttonObject.transform.FindChild("ButtonIcon").GetComponent<Image>();
					break;
				case 'U':
					hintComponent2.type = 9;
					hintComponent2.gameObject = UnityEngine.Object.Instantiate(hintKeyPrefab);
					hintComponent2.keyObject = hintComponent2.gameObject.transform.FindChild("KeyContainer").gameObject;
					hintComponent2.buttonObject = hintComponent2.gameObject.transform.FindChild("ButtonContainer").gameObject;
					hintComponent2.keyObject.transform.FindChild("Key/Text").gameObject.GetComponent<Text>().text = string.Empty;
					hintComponent2.keyObject.transform.FindChild("Key").gameObject.GetComponent<Image>().sprite = iconSprites[2];
					hintComponent2.iconImage = hintComponent2.buttonObject.transform.FindChild("ButtonIcon").GetComponent<Image>();
					break;
				case 'D':
					hintComponent2.type = 10;
					hintComponent2.gameObject = UnityEngine.Object.Instantiate(hintKeyPrefab);
					hintComponent2.keyObject = hintComponent2.gameObject.transform.FindChild("KeyContainer").gameObject;
					hintComponent2.buttonObject = hintComponent2.gameObject.transform.FindChild("ButtonContainer").gameObject;
					hintComponent2.keyObject.transform.FindChild("Key/Text").gameObject.GetComponent<Text>().text = string.Empty;
					hintComponent2.keyObject.transform.FindChild("Key").gameObject.GetComponent<Image>().sprite = iconSprites[3];
					hintComponent2.iconImage = hintComponent2.buttonObject.transform.FindChild("ButtonIcon").GetComponent<Image>();
					break;
				}
				if (hintComponent2.gameObject != null)
				{
					hintComponent2.gameObject.name = "HintComponent";
					hintComponent2.gameObject.transform.SetParent(hintEntry.container.transform, worldPositionStays: false);
					list.Add(hintComponent2);
				}
				text = text.Substring(1);
				while (text != string.Empty && (text[0] == ' ' || text[0] == '\t' || text[0] == '\n'))
				{
					text = text.Substring(1);
				}
				num = text.IndexOf('~');
				continue;
			}
			// Ends the loop: once text is empty the while test fails. Otherwise the remaining text
			// becomes a final text piece.
			if (!(text != string.Empty))
			{
				continue;
			}
			HintComponent hintComponent3 = new HintComponent();
			CreateTextObject(hintComponent3, text, hintEntry.container);
			list.Add(hintComponent3);
			text = string.Empty;
		}
		hintEntry.hintComponents = list.ToArray();
		ApplyAlpha(hintEntry, 0f);
		return hintEntry;
	}

	/// <summary>
	/// Replaces the entry at the index with a freshly built one. The old container is destroyed
	/// first. An index beyond the list is ignored.
	/// </summary>
	private void ReconstructHintEntry(int index, string s)
	{
		if (hintEntries != null && hintEntries.Count > index)
		{
			HintEntry hintEntry = hintEntries[index];
			UnityEngine.Object.Destroy(hintEntry.container);
			hintEntry = ConstructHintEntry(s, initiallyVisible: false);
			hintEntries[index] = hintEntry;
		}
	}

	/// <summary>
	/// Destroys the bar and all hint containers. If the field is null, it looks for a bar by name,
	/// so a panel left from another instance is also removed.
	/// </summary>
	public void Hide()
	{
		WipeHintBar(instantly: true);
		if (barObject != null)
		{
			UnityEngine.Object.Destroy(barObject);
			barObject = null;
			return;
		}
		GameObject gameObject = GameObject.Find("BottomPanel");
		if (gameObject != null)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	/// <summary>
	/// Reuses an existing BottomPanel by name. Otherwise it loads the prefab from Resources and
	/// parents it under OverlayCanvas, which must exist at that point.
	/// </summary>
	public void Show()
	{
		GameObject gameObject = GameObject.Find("OverlayCanvas");
		barObject = GameObject.Find("BottomPanel");
		if (barObject == null)
		{
			barObject = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/BottomPanel")) as GameObject);
			barObject.transform.SetParent(gameObject.transform, worldPositionStays: false);
			barObject.name = "BottomPanel";
		}
		barObject.SetActive(value: true);
	}

	/// <summary>
	/// One piece of an entry: either a text run, or a glyph holding both a keyboard key object and
	/// a pad button object. effectiveWidth is the width the layout last chose for it.
	/// </summary>
	private class HintComponent
	{
		public GameObject gameObject;

		public GameObject textObject;

		public GameObject buttonObject;

		public GameObject keyObject;

		public Image iconImage;

		public float textWidth;

		public float keyWidth;

		public float buttonWidth;

		public float effectiveWidth;

		public int type;
	}

	/// <summary>
	/// One rotating hint, built from its source string and kept so it can be rebuilt. alpha records
	/// the last value applied by ApplyAlpha.
	/// </summary>
	private class HintEntry
	{
		public GameObject container;

		public HintComponent[] hintComponents;

		public string initialString;

		public float advanceAlpha;

		public float alpha;

		public float scrollStartPosition;

		public float scrollPosition;

		public ScrollState scrollState;

		public bool requiresScrolling;
	}

	/// <summary>
	/// Sprite indexes into iconSprites. Each action has generic, Xbox and Steam slots in that
	/// order, matching the values 0, 1 and 2 from GetControllerType.
	/// </summary>
	private enum IconID
	{
		LeftArrow = 0,
		RightArrow = 1,
		UpArrow = 2,
		DownArrow = 3,
		NavHGeneric = 4,
		NavHXbox = 5,
		NavHSteam = 6,
		NavVGeneric = 7,
		NavVXbox = 8,
		NavVSteam = 9,
		BackGeneric = 10,
		BackXbox = 11,
		BackSteam = 12,
		TabGeneric = 13,
		TabXbox = 14,
		TabSteam = 15,
		EnterGeneric = 16,
		EnterXbox = 17,
		EnterSteam = 18,
		DefaultsGeneric = 19,
		DefaultsXbox = 20,
		DefaultsSteam = 21,
		SteamControlsStart = 22
	}

	/// <summary>
	/// Phases of the scroll cycle that UpdateScroll steps through for an entry wider than the bar.
	/// </summary>
	private enum ScrollState
	{
		Starting = 0,
		Scrolling = 1,
		Ending = 2,
		Finished = 3
	}
}
