/*
 * Drives a panel of Unity UI buttons found as children of this object. It tracks which button is
 * highlighted, pressed or latched, and shows each state by activating the child graphic whose name
 * contains "normal", "highlight", "pressed" or "disabled". Update initializes the panel on its
 * first frame, then each frame reads the mouse through CheckMouseInput and redraws every button
 * from its state. NextButton, PrevButton and SelectButton move the selection from outside, sharing
 * the focusButton and selectedButton fields with the mouse path. Clicks reach the owner through
 * one callback set by SetCallback, with sub-buttons reported as "Outer:Inner". Scrollable panels
 * shift their own local y to keep the selection inside a window.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class ButtonPanel : MonoBehaviour
{
    /// <summary>
    /// Horizontal space kept clear on each side of a label inside the bounds object;
    /// ComputeButtonTextSize subtracts it twice from the bounds width.
    /// </summary>
    public const float buttonTextMargin = 32;       // pixels

    /// <summary>
    /// In radio mode the selected button is shown Pressed and kept as focusButton. Moving the
    /// selection with NextButton or PrevButton also reports a click, unless the call passes
    /// silently.
    /// </summary>
    public bool useRadioButtons;
    /// <summary>
    /// Shared by every panel. While true, Update skips mouse input on every panel except those that
    /// Awake marked as popups by name.
    /// </summary>
    public static bool isPopupActive = false;

    // When allow-highlighting is disabled, highlighting will skip over disabled items
    [HideInInspector]
    public bool allowHighlightingDisabledItems = false;

    /// <summary>
    /// Set in Initialize and ResetButtons. gd supplies the list margin used by
    /// CheckScrollVisibility, so scrolling relies on one of those having run.
    /// </summary>
    GameControl gc = null;
    GameControl.GameData gd;
    List<ButtonObject> buttons = new List<ButtonObject>();
    GameObject windowObject;
    ButtonPanelCallback callback;
    ButtonPanelHighlightCallback highlightCallback;
    /// <summary>
    /// Cleared on mouse release in non-radio mode; in radio mode it stays on the pressed button
    /// until another is selected.
    /// </summary>
    ButtonObject focusButton = null;                // This is the button that has been pressed or is focused
    ButtonObject selectedButton = null;             // This is the button that is currently hilighted
    Vector3 lastMousePosition;
    /// <summary>
    /// Names in keyboard order, set by DefineNavigation and applied only when ResetButtons next
    /// runs.
    /// </summary>
    string[] buttonNavOrder = null;
    /// <summary>
    /// When set, Update ignores the frame unless the group's alpha is exactly 1, so input and
    /// redraws pause during fades.
    /// </summary>
    CanvasGroup trackCanvasGroup = null;
    ScrollBar scrollBar = null;
    /// <summary>
    /// Current vertical offset written to this object's localPosition.y. A value of 0 shows the top
    /// of the panel; larger values move the panel up to reveal lower buttons.
    /// </summary>
    float scrollPosition = 0;
    float scrollPanelHeight = 0;
    float scrollWindowHeight = 0;
    /// <summary>
    /// Step used by the mouse wheel, by paging and by the drag snap in OnScrollBarEvent.
    /// </summary>
    float scrollDistance = 0;
    /// <summary>
    /// Index into the sorted buttons list (not into the navigation order) of the button that
    /// ResetButtons selects. It must be below the button count.
    /// </summary>
    int defaultSelectedButton = 0;
    /// <summary>
    /// When true, the last selected button stays highlighted after the mouse leaves it, and
    /// disabling that button moves the selection on.
    /// </summary>
    bool persistentHighlight = true;
    bool isInteractable = true;
    /// <summary>
    /// Panel-level flag from SetActive(bool). In keyboard input mode a false value makes Update
    /// draw every button with its normal graphic.
    /// </summary>
    bool isActive = true;

    [HideInInspector]
    public bool isReady = false;

    [HideInInspector]
    public bool autoDetectButtons = true;

    // When auto-wrap-around is disabled, pressing down on the last button in the panel
    // will not advance to the first button in the panel.
    [HideInInspector]
    public bool autoWrapAround = true;

    public bool isScrollable = false;
    bool isVisible = false;
    /// <summary>
    /// Set by a wheel step so the next idle frame re-runs hover detection even though the mouse did
    /// not move, since the buttons moved under it.
    /// </summary>
    bool didWheelScroll = false;
    /// <summary>
    /// Set in Awake from the object's name; popup panels keep reading the mouse while isPopupActive
    /// is true.
    /// </summary>
    bool isPopup = false;
    /// <summary>
    /// Panel-wide form of ButtonObject.reportAllRadioClicks: in radio mode, a click on the already
    /// pressed button is reported too.
    /// </summary>
    bool reportAllRadioClicks = false;

    // Static class references
    public static PopupDialog popupDialog = null;


    /// <summary>
    /// Receives the clicked name, which may be "Outer:Inner" for a sub-button. The int is the
    /// button's ordinal for plain clicks, or 1 or 0 for toggles.
    /// </summary>
    public delegate void ButtonPanelCallback(string buttonName, int gameId);
    /// <summary>
    /// Called when hover or scrolling moves the highlight to a new button, with that button's name.
    /// </summary>
    public delegate void ButtonPanelHighlightCallback(ButtonPanel panel, string buttonName);


    /// <summary>
    /// The order matters: Update casts the state to an index into {"normal", "highlight",
    /// "pressed"}.
    /// </summary>
    enum ButtonState { Normal, Highlight, Pressed };


    /// <summary>
    /// One entry per top-level child, or per nested "Button_" child when held in internalButtons.
    /// Its state decides which graphic Update shows.
    /// </summary>
    class ButtonObject
    {
        public GameObject button;
        public Animator animator;
        public ButtonState state;
        
        public string buttonName;
        /// <summary>
        /// Position in keyboard navigation. After ResetButtons it equals the list index unless a
        /// navigation order is defined; -10 marks a button outside that order.
        /// </summary>
        public int ordinalPosition;
        public bool reportAllRadioClicks;
        /// <summary>
        /// Latched on/off value of a toggle. It is independent of state, which still records hover.
        /// </summary>
        public bool toggleState;

        public bool isToggleButton;                 // True if the button is a latching on/off button
        public bool isEnabled;

        /// <summary>
        /// Nested "Button_" objects found by CheckForInternalButtons; clicks on them are reported
        /// as "Outer:Inner".
        /// </summary>
        public List<ButtonObject> internalButtons;  // Enclosed radio buttons within this object (for toggle buttons mostly)
        /// <summary>
        /// Set on mouse down over a sub-button and checked on mouse up, so the release reports the
        /// same sub-button.
        /// </summary>
        public ButtonObject internalFocusButton;    // Internal button with current focus
    }


    /// <summary>
    /// Orders buttons by descending local y, so the topmost button comes first; nulls sort before
    /// everything. For y values -60, 0 and -120, the sorted order is 0, -60, -120.
    /// </summary>
    class ButtonComparer : IComparer<ButtonObject>
    {
        public int Compare (ButtonObject x, ButtonObject y)
        {
            if (x == null)
            {
                if (y == null)
                    return 0;

                return -1;
            }

            if (y == null)
                return 1;

            Vector3 posy = y.button.transform.localPosition;

            // Comparing y against x, the reverse of the usual order, gives the descending sort.
            return posy.y.CompareTo(x.button.transform.localPosition.y);
        }
    }


    void Awake ()
    {
        // Removing "(Clone)" keeps the animator state names built from name, such as name +
        // "Show", matching after instantiation.
        name = name.Replace("(Clone)", string.Empty);

        isPopup = name.Contains("PopupButtons");
    }


    void OnDestroy()
    {
        // Any later Update skips mouse handling once this is false.
        isInteractable = false;
    }


    /// <summary>
    /// Runs once, from the first Update. It caches game data, optionally scans the buttons, then
    /// localizes the labels of known child names.
    /// </summary>
    void Initialize()
    {
        gc = GameControl.control;
        gd = gc.gameData;

        if (autoDetectButtons)
            ResetButtons();

        // Recording the current mouse position stops the first idle frame from treating a resting
        // pointer as a hover move.
        lastMousePosition = Input.mousePosition;

        isReady = true;


        //
        // Tag known button objects with an attribute for
        // multi language support
        //


        SetButtonText("Options");
        // Each call names a child and, where given, a different text key. Missing children are
        // skipped, yet each call still recomputes the label scale for the whole panel.
        SetButtonText("Leaderboards");
        SetButtonText("Multiplayer");
        SetButtonText("Default", "Defaults");
        SetButtonText("Defaults");
        SetButtonText("Back", "back_caps");
        SetButtonText("Audio");
        SetButtonText("Display");
        SetButtonText("Settings");
        SetButtonText("Controls", "controls_caps");
        SetButtonText("Host");
        SetButtonText("Refresh");
        SetButtonText("Resume");
        SetButtonText("Quit", "main_menu");
        SetButtonText("Start1P", "start_1p");
        SetButtonText("Start2P", "start_2p");
        SetButtonText("StartRear", "start_1p_back");
        SetButtonText("Start");
        SetButtonText("Reset");
        SetButtonText("Reset Scores");
        SetButtonText("Invite");
    }


    /// <summary>
    /// Static, so any code can dismiss the shared popup. An active popup is aborted, an inactive
    /// leftover is killed, and the reference is cleared in either case.
    /// </summary>
    public static void AbortPopup ()
    {
        if (isPopupActive)
        {
            if (popupDialog != null)
                popupDialog.Abort();
        }
        else if (popupDialog != null)
            popupDialog.Kill();

        popupDialog = null;
    }


    /// <summary>
    /// Only stores the order; ResetButtons must run afterwards to give the named buttons ordinals
    /// 0, 1, 2 in this order.
    /// </summary>
    public void DefineNavigation (string [] buttonNames, int defaultButton)
    {
        buttonNavOrder = buttonNames;
        defaultSelectedButton = defaultButton;
    }


    /// <summary>
    /// Localizes every Text directly under the named child with the key buttonText, which defaults
    /// to the child's name. It then rescales all labels so the widest fits.
    /// </summary>
    public void SetButtonText (string buttonName, string buttonText = null)
    {
        if (buttonText == null)
            buttonText = buttonName;

        // FindChild looks only at direct children, so nested objects are not found by name here.
        Transform buttonTransform = transform.FindChild(buttonName);

        if (buttonTransform != null)
        {
            foreach (Transform child in buttonTransform)
            {
                Text textUI = child.gameObject.GetComponent<Text>();

                if (textUI != null)
                {
                    textUI.text = FOCAL_Lanlevex.Loc(buttonText);
                }
            }
        }

        // Ensure the button text will appropriately fit within the underlying bounds object
        ComputeButtonTextSize();
    }


    /// <summary>
    /// Measures every button label with a GUIStyle matching its font, finds the widest, and applies
    /// one shared scale so all labels shrink together. With a bounds width of 300, the usable width
    /// is 300 - 64 = 236. A widest label of 295 gives a scale of 0.8, while 200 leaves the scale at
    /// 1.
    /// </summary>
    private void ComputeButtonTextSize()
    {
        GameObject boundsObject = null;
        float maxTextWidth = 0;

        foreach (ButtonObject bo in buttons)
        {
            foreach (Transform transform in bo.button.transform)
            {
                if (transform.name.Contains("bounds"))
                {
                    // If several buttons have a bounds child, the last one found sets the width
                    // for the whole panel.
                    boundsObject = transform.gameObject;
                }

                Text textUI = transform.gameObject.GetComponent<Text>();

                if (textUI != null)
                {
                    GUIStyle myStyle = new GUIStyle();
                    myStyle.font = textUI.font;
                    myStyle.fontSize = textUI.fontSize;
                    myStyle.fontStyle = textUI.fontStyle;

                    Vector2 size = myStyle.CalcSize(new GUIContent(textUI.text));

                    float textWidth = size.x;

                    maxTextWidth = Mathf.Max(textWidth, maxTextWidth);
                }
            }
        }

        // With no bounds object nothing is rescaled, so label scales from an earlier call stay in
        // place.
        if (boundsObject != null)
        {
            RectTransform rectTransform = boundsObject.GetComponent<RectTransform>();
            float boundsWidth = rectTransform.rect.width - buttonTextMargin * 2;
            float scale = 1.0f;

            if (maxTextWidth > boundsWidth)
                scale = boundsWidth / maxTextWidth;

            foreach (ButtonObject bo in buttons)
            {
                foreach (Transform transform in bo.button.transform)
                {
                    Text textUI = transform.gameObject.GetComponent<Text>();

                        if (textUI != null)
                    {
                        // Setting scale 1 when the text fits also undoes an earlier shrink.
                        transform.localScale = new Vector3(scale, scale, scale);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the button list from the current children. It registers each child, hides its state
    /// graphics, sorts top to bottom, assigns ordinals and selects the default button. Selection
    /// and focus are cleared first, so any earlier selection, toggle flags and per-button reporting
    /// flags are lost.
    /// </summary>
    public void ResetButtons ()
    {
        gc = GameControl.control;
        gd = gc.gameData;

        int ordinalPosition = 0;

        buttons = new List<ButtonObject>();
        focusButton = null;
        selectedButton = null;

        foreach (Transform child in transform)
        {
            // Children whose name contains "ignore" are neither registered as buttons nor hidden.
            if (child.name.Contains("ignore"))
                continue;

            ButtonObject bo = new ButtonObject();

            bo.internalButtons = new List<ButtonObject>();
            bo.button = child.gameObject;
            bo.buttonName = bo.button.name;

            bo.buttonName = bo.buttonName.Replace("(Clone)", string.Empty);

            bo.state = ButtonState.Normal;
            bo.ordinalPosition = ordinalPosition++;
            bo.isToggleButton = false;
            bo.isEnabled = true;

            // The animator is optional; when present it is sped up tenfold so state transitions
            // finish almost at once.
            bo.animator = child.gameObject.GetComponent<Animator>();

            bo.button.SetActive(true);
            if (bo.animator != null)
                bo.animator.speed = 10.0f;

            // Sub-buttons are collected before the state graphics are hidden.
            CheckForInternalButtons(child, bo.internalButtons);

            // All state graphics start hidden, except "ignore" children; Update activates the
            // right one on the next frame.
            foreach (Transform button in bo.button.transform)
            {
                if (!button.gameObject.name.Contains("ignore"))
                    button.gameObject.SetActive(false);
            }

            buttons.Add(bo);
        }

        ComputeButtonTextSize();

        ButtonComparer bc = new ButtonComparer();
        // Sorting by height lets ordinals follow screen order whatever the hierarchy order is.
        buttons.Sort(bc);

        // Reset & preserve order

        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].ordinalPosition = i;
        }

        // With a navigation order, only listed buttons get ordinals. Names not found are skipped
        // without using up a number. Unlisted buttons keep -10, so NextButton and PrevButton never
        // land on them.
        if (buttonNavOrder != null)
        {
            // Mark buttons as skipped

            foreach (ButtonObject bo in buttons)
            {
                bo.ordinalPosition = -10;
            }

            int ordinal = 0;

            foreach (string buttonName in buttonNavOrder)
            {
                foreach (ButtonObject bo in buttons)
                {
                    if (bo.buttonName == buttonName)
                    {
                        bo.ordinalPosition = ordinal++;
                        break;
                    }
                }
            }
        }

        if (buttons.Count > 0)
        {
            if (useRadioButtons)
            {
                // In radio mode the default button is both selected and focused and starts
                // Pressed; no callback is fired here.
                selectedButton = focusButton = buttons[defaultSelectedButton];
                focusButton.state = ButtonState.Pressed;
            }
            else if (persistentHighlight)
            {
                // Without radio mode but with persistent highlight, the default button is only
                // highlighted; with neither, nothing is selected.
                selectedButton = buttons[defaultSelectedButton];
                selectedButton.state = ButtonState.Highlight;
            }
        }

        // Keeps the scroll bar in step after the contents changed.
        if (isScrollable && scrollBar != null)
            scrollBar.UpdatePosition();

        lastMousePosition = Input.mousePosition;
    }


    /// <summary>
    /// Moves the selection to the next ordinal, wrapping to ordinal 0 when autoWrapAround allows.
    /// Returns at once when no button is enabled. In radio mode the new selection is reported
    /// through OnClick unless silently is true.
    /// </summary>
    public void NextButton (bool silently = false)
    {
        bool anyEnabled = false;

        foreach (ButtonObject bo in buttons)
        {
            if (bo.isEnabled)
            {
                anyEnabled = true;
                break;
            }
        }

        if (!anyEnabled)
            return;


        //
        // If highlighting is disabled for disabled
        // items, keep going until we find one
        // that is not disabled, otherwise
        // go to the next available item
        //

        do
        {
            ButtonObject previousButton = selectedButton;
            // wrapIndex 0 is where the selection goes when it passes the last ordinal or when
            // nothing was selected.
            ChangeSelectedButton(1, 0);
            // If the selection did not move, the loop stops instead of spinning. For example, with
            // four buttons, autoWrapAround false and ordinal 3 selected, ordinal 4 is not found,
            // selectedButton stays the same and the loop ends.
            if (selectedButton == previousButton)
                break;
        } while (!allowHighlightingDisabledItems && !selectedButton.isEnabled);


        // OnClick ignores disabled buttons, so landing on one while allowHighlightingDisabledItems
        // is true reports nothing.
        if (useRadioButtons && !silently)
            OnClick(selectedButton.buttonName);

        CheckScrollVisibility();
    }


    /// <summary>
    /// Mirror of NextButton that moves to the previous ordinal and wraps to the highest one.
    /// </summary>
    public void PrevButton (bool silently = false)
    {
        bool anyEnabled = false;

        foreach (ButtonObject bo in buttons)
        {
            if (bo.isEnabled)
            {
                anyEnabled = true;
                break;
            }
        }

        if (!anyEnabled)
            return;


        //
        // If highlighting is disabled for disabled
        // items, keep going until we find one
        // that is not disabled, otherwise
        // go to the next available item
        //

        do
        {
            ButtonObject previousButton = selectedButton;
            // The wrap target is the highest ordinal: the navigation order's last index when one
            // is defined, else the last list index. With five buttons and no order, stepping back
            // from 0 wraps to 4.
            ChangeSelectedButton(-1, buttonNavOrder != null ? buttonNavOrder.Length - 1 : buttons.Count - 1);
            if (selectedButton == previousButton)
                break;
        } while (!allowHighlightingDisabledItems && !selectedButton.isEnabled);


        if (useRadioButtons && !silently)
            OnClick(selectedButton.buttonName);

        CheckScrollVisibility();
    }

    /// <summary>
    /// Finds the button whose ordinal equals the current one plus delta and selects it by name. If
    /// none matches and wrapping is on, or if nothing is selected yet, the button with ordinal
    /// wrapIndex is used instead. If still nothing matches, the selection is left alone.
    /// </summary>
    public void ChangeSelectedButton(int delta, int wrapIndex)
    {
        ButtonObject selectButton = null;

        if (selectedButton != null)
        {
            int newPosition = selectedButton.ordinalPosition + delta;

            foreach (ButtonObject bo in buttons)
            {
                if (bo.ordinalPosition == newPosition)
                {
                    selectButton = bo;
                    break;
                }
            }

            if (selectButton == null && autoWrapAround)
            {
                foreach (ButtonObject bo in buttons)
                {
                    if (bo.ordinalPosition == wrapIndex)
                    {
                        selectButton = bo;
                        break;
                    }
                }
            }
        }
        else
        {
            foreach (ButtonObject bo in buttons)
            {
                if (bo.ordinalPosition == wrapIndex)
                {
                    selectButton = bo;
                    break;
                }
            }
        }

        if (selectButton != null)
        {
            // Selecting by name goes through SelectButton, so the other buttons are reset and
            // scrolling is adjusted. With duplicate names, the last matching button ends up
            // selected.
            SelectButton(selectButton.buttonName);
        }
    }

    /// <summary>
    /// With no name, turns on reporting of repeated radio clicks for the whole panel; with a name,
    /// for every button of that name.
    /// </summary>
    public void ReportAllRadioClicks (string buttonName = null)
    {
        if (buttonName == null)
            reportAllRadioClicks = true;
        else
        {
            foreach (ButtonObject bo in buttons)
            {
                if (bo.buttonName == buttonName)
                    bo.reportAllRadioClicks = true;
            }
        }
    }
        

    /// <summary>
    /// Returns the latched value of the first toggle with this name, or false when no such toggle
    /// exists.
    /// </summary>
    public bool GetToggleButtonState (string buttonName)
    {
        foreach (ButtonObject bo in buttons)
        {
            if (bo.buttonName == buttonName && bo.isToggleButton)
                return bo.toggleState;
        }

        return false;
    }


    public string GetSelectedButtonName ()
    {
        string selectedButtonName = null;

        if (selectedButton != null)
            selectedButtonName = selectedButton.buttonName;

        return selectedButtonName;
    } 

    
    /// <summary>
    /// Returns 0 when nothing is selected, the same value as the first ordinal. Returns -10 for a
    /// button outside the navigation order.
    /// </summary>
    public int GetSelectedButtonOrdinal ()
    {
        int selectedButtonOrdinal = 0;

        if (selectedButton != null)
            selectedButtonOrdinal = selectedButton.ordinalPosition;

        return selectedButtonOrdinal;
    } 

    
    /// <summary>
    /// Walks the hierarchy under parent depth first. Any object whose name contains "Button_"
    /// becomes a sub-button, named without that prefix, and its own children are hidden; any other
    /// object is searched further. A found sub-button's descendants are not searched for more
    /// sub-buttons.
    /// </summary>
    void CheckForInternalButtons (Transform parent, List<ButtonObject> buttonList)
    {
        /// Check for buttons that will include images and will
        /// react to highlight, press, disabled, etc track sets

        foreach (Transform child in parent)
        {
            if (child.name.Contains("Button_"))
            {
                ButtonObject bo = new ButtonObject();

                bo.button = child.gameObject;
                bo.buttonName = bo.button.name;

                bo.buttonName = bo.buttonName.Replace("Button_", string.Empty);

                bo.state = ButtonState.Normal;
                bo.ordinalPosition = 0;
                bo.isEnabled = true;
                bo.isToggleButton = false;
                bo.reportAllRadioClicks = false;

                bo.animator = child.gameObject.GetComponent<Animator>();

                bo.button.SetActive(true);

                if (bo.animator != null)
                    bo.animator.speed = 10.0f;

                foreach (Transform internalButton in child)
                {
                    internalButton.gameObject.SetActive(false);
                }

                buttonList.Add(bo);
            }
            else
            {
                CheckForInternalButtons(child, buttonList);
            }
        }
    }


    /// <summary>
    /// Each frame it initializes once, skips while the panel animates or fades, reads the mouse
    /// when allowed, then sets every button's graphics from its state.
    /// </summary>
    void Update()
    {
        if (!isReady)
        {
            Initialize();
            return;
        }

        Animator animator = GetComponent<Animator>();

        if (animator != null)

        {
            //
            // Ignore button press while currently undergoing a transition.
            //

            AnimatorStateInfo asi = animator.GetCurrentAnimatorStateInfo(0);

            // While the animator is in the panel's Hide or Idle state, the whole frame is skipped,
            // including redraws.
            if (asi.IsName(name + "Hide") || asi.IsName(name + "Idle"))
                return;
        }

        if (trackCanvasGroup != null && trackCanvasGroup.alpha != 1.0)
            return;


        if (isInteractable)
        {
            // Non-popup panels give up the mouse while a popup is up, and no panel reads it while
            // GameControl.hasFocus is false.
            if (isPopup || !isPopupActive)
            {
                if (GameControl.hasFocus)
                    CheckMouseInput();
            }
        }

        // Indexed by ButtonState: Normal 0, Highlight 1, Pressed 2.
        string[] stateName = new string[] { "normal", "highlight", "pressed" };

        // Show/Hide the appropriate graphic based on
        // the current track state.

        foreach (ButtonObject bo in buttons)
        {
            int i = (int) bo.state;

            // In keyboard input mode an inactive panel draws every button as normal, so only the
            // active panel shows a selection.
            if (gc != null && gc.activeInputMode == GameControl.InputMode.Keyboard && !isActive)
                i = 0;

            foreach (Transform child in bo.button.transform)
            {
                bool isActive = false;

                if (child.gameObject.name.Contains("ignore"))
                    continue;

                // An enabled button shows only the children whose names contain its state word. A
                // disabled one shows its "disabled" children, plus its "highlight" children while
                // highlighted.
                if (bo.isEnabled)
                {
                    // A toggle picks "pressed" or "normal" from its latched value, then the
                    // highlight or non-highlight variant from hover. A latched-on toggle under the
                    // cursor shows a child whose name contains both "pressed" and "highlight".
                    if (bo.isToggleButton)
                    {
                        if (bo.state == ButtonState.Highlight)
                        {
                            isActive = child.gameObject.name.Contains(
                                bo.toggleState ? "pressed" : "normal")
                            && child.gameObject.name.Contains("highlight");
                        }
                        else
                        {
                            isActive = child.gameObject.name.Contains(
                                bo.toggleState ? "pressed" : "normal")
                            && !child.gameObject.name.Contains("highlight");
                        }
                    }
                    else
                    {
                        isActive = child.gameObject.name.Contains(stateName[i]);
                    }

                    child.gameObject.SetActive(isActive);
                }
                else
                {
                    if (bo.state == ButtonState.Highlight)
                    {
                        isActive = child.gameObject.name.Contains("disabled")
                            || child.gameObject.name.Contains("highlight");
                    }
                    else
                        isActive = child.gameObject.name.Contains("disabled");

                    child.gameObject.SetActive(isActive);
                }
            }

            foreach (ButtonObject ibo in bo.internalButtons)
            {
                i = (int) ibo.state;

                if (gc.activeInputMode == GameControl.InputMode.Keyboard && !isActive)
                    i = 0;

                // Sub-buttons are visible only while their parent is highlighted or pressed.
                ibo.button.SetActive(bo.state == ButtonState.Highlight || bo.state == ButtonState.Pressed);

                foreach (Transform child in ibo.button.transform)
                {
                    // Sub-buttons also switch to their disabled graphics while the whole panel is
                    // not interactable.
                    if (bo.isEnabled && isInteractable)
                    {
                        bool isActive = child.gameObject.name.Contains(stateName[i]);

                        child.gameObject.SetActive(isActive);
                    }
                    else
                    {
                        bool isActive = child.gameObject.name.Contains("disabled");

                        child.gameObject.SetActive(isActive);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Handles scroll bar input. A drag (nonzero panelY, or no page direction) snaps to the nearest
    /// multiple of scrollDistance; a page step moves one scrollDistance and is clamped. Both then
    /// select the nearest fully visible button in the scroll direction.
    /// </summary>
    void OnScrollBarEvent (float panelY, int pageDirection)
    {
        Vector3 position = gameObject.transform.localPosition;

        float lastScrollPosition = scrollPosition;


        if (panelY != 0 || pageDirection == 0)
        {
            // Rounds to the nearest step: with scrollDistance 40 and panelY 95, 95 / 40 + 0.5 =
            // 2.875, which floors to 2 and gives 80.
            scrollPosition = scrollDistance * Mathf.Floor(panelY / scrollDistance + 0.5f);
            position.y = scrollPosition;
            gameObject.transform.localPosition = position;

            // Dragged... select the closest button in question
            SelectNearestVisibleGame(scrollPosition < lastScrollPosition ? -1 : 1);
        }

        if (pageDirection != 0)
        {
            // A positive pageDirection lowers scrollPosition, moving toward the top.
            scrollPosition -= scrollDistance * pageDirection;

            // Clamp

            if (scrollPosition < 0)
                scrollPosition = 0;

            // Upper clamp: with a panel height of 500 and a window height of 200, the position
            // stops at 299.
            if (scrollPosition > scrollPanelHeight - scrollWindowHeight - 1)
                scrollPosition = scrollPanelHeight - scrollWindowHeight - 1;

            position.y = scrollPosition;
            gameObject.transform.localPosition = position;

            scrollBar.UpdatePosition();

            SelectNearestVisibleGame(scrollPosition < lastScrollPosition ? -1 : 1);
        }
    }


    /// <summary>
    /// Re-reads the panel height after content changes; the window height and scroll bar wiring
    /// from SetScrollable are kept.
    /// </summary>
    public void UpdateScrollable ()
    {
        scrollPanelHeight = GetComponent<RectTransform>().rect.height;
    }


    /// <summary>
    /// Must be called before scrolling works: it records both heights, resets the offset to 0 and
    /// turns on isScrollable. The scroll bar is wired and shown only when the panel is taller than
    /// the window; otherwise it is hidden and scrollBar is not assigned.
    /// </summary>
    public void SetScrollable (GameObject windowObject, GameObject scrollBarObject, float scrollDistance)
    {
        this.windowObject = windowObject;
        scrollWindowHeight = windowObject.GetComponent<RectTransform>().rect.height;
        scrollPanelHeight = GetComponent<RectTransform>().rect.height;
        scrollPosition = 0;
        this.scrollDistance = scrollDistance;

        if (scrollBarObject != null)
        {
            if (scrollPanelHeight > scrollWindowHeight)
            {
                scrollBar = scrollBarObject.GetComponent<ScrollBar>();

                scrollBar.AssignWindow(gameObject);
                scrollBar.SetCallback(OnScrollBarEvent);

                scrollBarObject.SetActive(true);
            }
            else
            {
                scrollBarObject.SetActive(false);
            }
        }

        isScrollable = true;
    }


    /// <summary>
    /// Takes effect on later hover, Show and ResetButtons calls; the current selection is not
    /// changed here.
    /// </summary>
    public void SetPersistentHighlight (bool enabled)
    {
        persistentHighlight = enabled;
    }


    public void SetCallback (ButtonPanelCallback callback)
    {
        this.callback = callback;
    }


    public void SetHighlightCallback (ButtonPanelHighlightCallback callback)
    {
        highlightCallback = callback;
    }


    public void SetAsRadioButtons (bool enable)
    {
        useRadioButtons = enable;
    }


    /// <summary>
    /// Marks the first button with this name as a latching toggle and sets its latched value. A
    /// highlighted toggle keeps its Highlight state, so hover is not lost; otherwise its state
    /// mirrors the value.
    /// </summary>
    public void SetToggleButton (string buttonName, bool state)
    {
        foreach (ButtonObject bo in buttons)
        {
            if (bo.buttonName == buttonName)
            {
                bo.isToggleButton = true;

                if (bo.state != ButtonState.Highlight)
                    bo.state = (state == true) ? ButtonState.Pressed : ButtonState.Normal;

                bo.toggleState = state;

                break;
            }
        }
    }


    /// <summary>
    /// Reports a plain click. The part before ':' names the top-level button, which must exist and
    /// be enabled. The callback then gets the full name, for example "Audio:Mute", and the button's
    /// ordinal. Nothing is sent when no callback is set.
    /// </summary>
    void OnClick (string buttonName)
    {
        int ordinal = -1;
        string revisedButtonName = buttonName.Split(':')[0];
        ButtonPanelCallback notifyCallback = null;

        for (int i = 0; i < buttons.Count; i++)
        {
            if (buttons[i].buttonName == revisedButtonName && buttons[i].isEnabled)
            {
                notifyCallback = callback;
                ordinal = buttons[i].ordinalPosition;
                break;
            }
        }

        if (notifyCallback != null)
        {
            notifyCallback(buttonName, ordinal);
        }
    }


    /// <summary>
    /// Same lookup as the other overload, but passes value (1 or 0 for toggles) instead of the
    /// ordinal.
    /// </summary>
    void OnClick (string buttonName, int value)
    {
        string revisedButtonName = buttonName.Split(':')[0];
        ButtonPanelCallback notifyCallback = null;

        for (int i = 0; i < buttons.Count; i++)
        {
            if (buttons[i].buttonName == revisedButtonName && buttons[i].isEnabled)
            {
                notifyCallback = callback;
                break;
            }
        }

        if (notifyCallback != null)
        {
            notifyCallback(buttonName, value);
        }
    }


    /// <summary>
    /// Makes the named button the selection: Pressed and focused in radio mode, otherwise Highlight
    /// with no focus. Every other button returns to Normal, or to its latched look if it is a
    /// toggle, and all sub-button states are cleared. An empty name picks the first button, which
    /// needs a non-empty list. A null name clears the selection after the reset.
    /// </summary>
    public void SelectButton (string buttonName)
    {
        if (buttonName == string.Empty)
            buttonName = buttons[0].buttonName;

        foreach (ButtonObject bo in buttons)
        {
            if (bo.buttonName == buttonName)
            {
                selectedButton = bo;

                focusButton = useRadioButtons ? bo : null;

                bo.internalFocusButton = null;
                selectedButton.state = useRadioButtons ? ButtonState.Pressed : ButtonState.Highlight;

                foreach (ButtonObject ibo in bo.internalButtons)
                    ibo.state = ButtonState.Normal;
            }
            else
            {
                if (bo.isToggleButton)
                    bo.state = bo.toggleState ? ButtonState.Pressed : ButtonState.Normal;
                else
                    bo.state = ButtonState.Normal;

                bo.internalFocusButton = null;

                foreach (ButtonObject ibo in bo.internalButtons)
                    ibo.state = ButtonState.Normal;
            }
        }

        // If we call it with a null button name, then deselect...

        if (buttonName == null)
        {
            selectedButton = null;
            focusButton = null;
        }
        else if (isScrollable)
        {
            // Only a real selection is scrolled into view.
            CheckScrollVisibility();
        }
    }


    /// <summary>
    /// Jumps to the next button after the current one whose name starts with letter, matching the
    /// letter as given or in upper case, and wrapping round the list. With Audio, Back and Bonus,
    /// and Back selected, 'b' lands on Bonus; with Bonus selected it wraps round to Back. The scan
    /// treats ordinals as list indices, which holds when no navigation order is defined.
    /// </summary>
    public void SelectNextButtonStartingWith (char letter)
    {
        int startingPosition = 1 + (selectedButton == null ? buttons[0].ordinalPosition : selectedButton.ordinalPosition);
        bool foundOne = false;

        for (int i = 0; i < buttons.Count; i++)
        {
            // Wrapping happens before the read, so a start just past the last button begins again
            // at index 0.
            if (startingPosition >= buttons.Count)
                startingPosition = 0;

            ButtonObject bo = buttons[startingPosition];

            if (!foundOne)
            {
                if (bo.buttonName[0] == letter || bo.buttonName[0] == letter.ToString().ToUpper()[0])
                {
                    foundOne = true;

                    selectedButton = bo;

                    focusButton = useRadioButtons ? bo : null;

                    bo.internalFocusButton = null;

                    selectedButton.state = useRadioButtons ? ButtonState.Pressed : ButtonState.Highlight;

                    foreach (ButtonObject ibo in bo.internalButtons)
                        ibo.state = ButtonState.Normal;

                    break;
                }
            }

            startingPosition++;
        }

        // Other buttons are reset only when a match was found; without one, all states stay as
        // they were.
        if (foundOne)
        {

            for (int i = 0; i < buttons.Count; i++)
            {
                ButtonObject bo = buttons[i];

                if (bo != selectedButton)
                {
                    if (bo.isToggleButton)
                        bo.state = bo.toggleState ? ButtonState.Pressed : ButtonState.Normal;
                    else
                        bo.state = ButtonState.Normal;

                    bo.internalFocusButton = null;

                    foreach (ButtonObject ibo in bo.internalButtons)
                        ibo.state = ButtonState.Normal;
                }
            }
        }

        if (isScrollable)
        {
            CheckScrollVisibility();
        }
    }


    /// <summary>
    /// Shows or hides the named button's object and enables or disables the button along with it,
    /// so a hidden button ignores clicks.
    /// </summary>
    public void SetActive (string buttonName, bool isVisible)
    {
        foreach (ButtonObject bo in buttons)
        {
            if (bo.buttonName == buttonName)
            {
                bo.button.SetActive(isVisible);
                bo.isEnabled = isVisible;
            }
        }
    }


    /// <summary>
    /// Does not touch the buttons; Update reads it only in keyboard input mode.
    /// </summary>
    public void SetActive (bool isActive)
    {
        this.isActive = isActive;
    }


    /// <summary>
    /// Enables or disables the first button with this name. This applies when disabled items cannot
    /// be highlighted and the selected button is the one being disabled. With persistentHighlight
    /// set, NextButton moves the selection on, and in radio mode that also reports the new
    /// selection. Otherwise the button simply loses its highlight.
    /// </summary>
    public void SetEnable (string buttonName, bool enable)
    {
        foreach (ButtonObject bo in buttons)
        {
            if (bo.buttonName == buttonName)
            {
                bo.isEnabled = enable;

                // Reselect some other entry if this button was
                // the "selected" button and we want to use this

                if (!allowHighlightingDisabledItems && bo == selectedButton && !enable)
                {
                    if (persistentHighlight)
                        NextButton();
                    else
                        bo.state = ButtonState.Normal;
                }

                break;
            }
        }
    }


    /// <summary>
    /// Turns mouse handling for the whole panel on or off. When turning it on, the current mouse
    /// position is recorded, so a pointer already resting on a button causes no hover until it
    /// moves.
    /// </summary>
    public void SetEnable (bool enable)
    {
        isInteractable = enable;

        if (enable)
            lastMousePosition = Input.mousePosition;
    }


    public void TrackCanvasGroup (CanvasGroup cg)
    {
        trackCanvasGroup = cg;
    }


    /// <summary>
    /// Plays the panel's Show animation and makes its canvas group interactable, but only when the
    /// panel was hidden. Without persistent highlight, the selection is cleared and
    /// lastMousePosition is set to zero. The next idle frame then re-checks hover, unless the
    /// pointer sits exactly at zero.
    /// </summary>
    public void Show ()
    {
        if (!isVisible)
        {
            isVisible = true;
            GetComponent<CanvasGroup>().interactable = true;

            Animator animator = GetComponent<Animator>();

            if (animator != null)
                animator.Play(name + "Show");

            if (!persistentHighlight)
            {
                selectedButton = null;
                focusButton = null;
                lastMousePosition = Vector3.zero;
            }
        }
    }


    /// <summary>
    /// Plays the Hide animation; Update then skips the panel while that state is current.
    /// </summary>
    public void Hide ()
    {
        if (isVisible)
        {
            isVisible = false;
            GetComponent<CanvasGroup>().interactable = false;

            Animator animator = GetComponent<Animator>();

            if (animator != null)
                animator.Play(name + "Hide");
        }
    }


    /// <summary>
    /// Adjusts scrollPosition so the selected button lies inside the window, with the list margin
    /// added. A button's top sits at -localPosition.y from the panel top. With a window of 200, a
    /// 40-high button at y -300 and scrollPosition 0, its bottom at 340 exceeds 200, so
    /// scrollPosition becomes 300 - 200 + 40 + margin.
    /// </summary>
    void CheckScrollVisibility ()
    {
        // Make sure that the selected game is clipped within
        // the scrollable window

        if (isScrollable && selectedButton != null)
        {
            RectTransform rectTransform = selectedButton.button.GetComponent<RectTransform>();

            if (-rectTransform.localPosition.y < scrollPosition)
                scrollPosition = -rectTransform.localPosition.y - gd.listMenu.listMenuMargin;
            // The bottom check runs after the top check, so for a button taller than the window
            // its bottom edge wins.
            if (-rectTransform.localPosition.y + rectTransform.rect.height - scrollPosition > scrollWindowHeight)
                scrollPosition = -rectTransform.localPosition.y - scrollWindowHeight + rectTransform.rect.height + gd.listMenu.listMenuMargin;

            Vector3 position = gameObject.transform.localPosition;
            position.y = scrollPosition;
            gameObject.transform.localPosition = position;

            if (scrollBar != null)
                scrollBar.UpdatePosition();
        }
    }


    /// <summary>
    /// Returns false only when the button lies wholly inside the window at the current scroll. A
    /// partly visible, null or non-scrollable button counts as clipped.
    /// </summary>
    bool IsItemClipped (ButtonObject bo)
    {
        if (isScrollable && bo != null)
        {
            RectTransform rectTransform = bo.button.GetComponent<RectTransform>();

            if (-rectTransform.localPosition.y >= scrollPosition &&
                -rectTransform.localPosition.y + rectTransform.rect.height - scrollPosition <= scrollWindowHeight)

                return false;
        }

        return true;
    }


    /// <summary>
    /// Starting at the selected button, steps through the list in scanDirection, wrapping at both
    /// ends, until it finds a fully visible button and selects it. In radio mode that selection is
    /// Pressed, so the highlight callback fires too. The ordinal is used as the index, so this
    /// relies on ordinals matching list positions.
    /// </summary>
    void SelectNearestVisibleGame (int scanDirection)
    {
        if (isScrollable)
        {
            int i = 0;
            int origindex = 0;

            if (selectedButton != null)
            {
                origindex = i = selectedButton.ordinalPosition;
            }

            for (int j = 0; j < buttons.Count; j++)
            {
                if (IsItemClipped(buttons[i]) == false)
                {
                    if (buttons[i] != selectedButton)
                    {
                        SelectButton(buttons[i].buttonName);

                        if (selectedButton.state == ButtonState.Pressed && highlightCallback != null)
                            highlightCallback(this, selectedButton.buttonName);
                    }
                    break;
                }

                i += scanDirection < 0 ? -1 : 1;

                if (i >= buttons.Count)
                    i = 0;
                if (i < 0)
                    i = buttons.Count - 1;

                // Stops after one full lap, so with no visible button nothing changes.
                if (i == origindex)
                    break;
            }
        }
    }


    /// <summary>
    /// Reads the left mouse button and the pointer once per frame. It handles wheel scrolling
    /// first, then exactly one of release, press, held drag or plain hover. Press and release drive
    /// clicks; hover moves the highlight and fires the highlight callback.
    /// </summary>
    void CheckMouseInput ()
    {
        Vector3 mousePosition = Input.mousePosition;

        bool mouseDown = Input.GetMouseButtonDown(0);
        bool mouseUp = Input.GetMouseButtonUp(0);
        bool mouseButton = Input.GetMouseButton(0);

        // Wheel scrolling works only over the panel, with the button up, when the panel is at
        // least as tall as the window. The clamp also runs on frames without wheel input.
        if (isScrollable && isInteractable && !Input.GetMouseButton(0) && scrollPanelHeight >= scrollWindowHeight && Util.IsPointInObject(gameObject, mousePosition))
        {
            // Mouse position is over the expanded button panels...

            float scrollInput = Input.GetAxis("Mouse ScrollWheel");

            if (scrollInput != 0.0)
            {
                // One notch moves one scrollDistance; scrolling down (negative input) raises
                // scrollPosition.
                scrollPosition -= scrollDistance * (scrollInput < 0.0 ? -1 : 1);
                didWheelScroll = true;
            }

            // Clamp

            if (scrollPosition < 0)
                scrollPosition = 0;

            if (scrollPosition > scrollPanelHeight - scrollWindowHeight)
                scrollPosition = scrollPanelHeight - scrollWindowHeight;

            Vector3 position = gameObject.transform.localPosition;
            position.y = scrollPosition;
            gameObject.transform.localPosition = position;

            if (scrollBar != null)
                scrollBar.UpdatePosition();
        }


        // Release in non-radio mode reports a click only if the pointer is still over the pressed
        // button and inside the window. If a sub-button was pressed and is still under the
        // pointer, the click is reported as "Outer:Inner".
        if (mouseUp)
        {
            if (!useRadioButtons && focusButton != null)
            {
                // If we are not constrained by a window border...

                if (windowObject == null || Util.IsPointInObject(windowObject, mousePosition))
                {
                    if (Util.IsPointInObject(focusButton.button, mousePosition) && focusButton.isEnabled)
                    {
                        ButtonObject buttonOwner = focusButton;

                        string buttonWithSub = focusButton.buttonName;

                        if (focusButton.internalFocusButton != null && Util.IsPointInObject(focusButton.internalFocusButton.button, mousePosition))
                        {
                            buttonOwner = focusButton.internalFocusButton;
                            buttonWithSub = buttonWithSub + ":" + focusButton.internalFocusButton.buttonName;
                        }

                        // Toggles are reported on press, so releasing over one sends nothing.
                        if (!buttonOwner.isToggleButton)
                        {
                            buttonOwner.state = ButtonState.Highlight;

                            FOCAL_Lanlevex.NotUsingSteamControl(-1);
                            OnClick(buttonWithSub);

                            // If the button is disabled by the time the callback returns, its
                            // highlight is dropped.
                            if (!focusButton.isEnabled)
                            {
                                focusButton.state = ButtonState.Normal;
                            }

                            focusButton = null;
                        }

                        return;
                    }
                }

                // Released away from the pressed button, the press is cancelled without a report.
                // The state returns to Highlight only when disabled items may be highlighted;
                // otherwise it stays as it was until hover resets it.
                if (focusButton != null)
                {
                    if (!focusButton.isToggleButton)
                    {
                        if (allowHighlightingDisabledItems)
                            focusButton.state = ButtonState.Highlight;

                        focusButton = null;
                    }
                }
            }

        }
        else if (mouseDown)
        {
            // On press, every enabled button is visited. The one under the pointer is pressed.
            // Other buttons that are not toggles, not pressed radio buttons and not the selection
            // go back to Normal.
            foreach (ButtonObject bo in buttons)
            {
                if (!bo.isEnabled)
                    continue;


                // If we are not constrained by a window border...

                if (windowObject == null || Util.IsPointInObject(windowObject, mousePosition))
                {
                    if (Util.IsPointInObject(bo.button, mousePosition))
                    {
                        bool wasSelected = bo.state == ButtonState.Pressed;
                        string reportButtonName = bo.buttonName;

                        if (bo.isToggleButton)
                        {
                            // The latched toggle state is inverted. The value reported is 1 for on
                            // and 0 for off.
                            bo.toggleState = !bo.toggleState;

                            // Toggles latch on press: when the value flips from off to on, the
                            // callback gets 1. The loop stops here, so buttons later in the list
                            // are not reset.
                            OnClick(reportButtonName, bo.toggleState ? 1 : 0);
                            focusButton = null;

                            break;
                        }
                        else
                        {
                            // A plain button becomes focused, selected and Pressed. Outside radio
                            // mode, the click itself is reported on release.
                            bo.state = ButtonState.Pressed;
                            focusButton = bo;
                            selectedButton = bo;

                            // Check the sub-buttons

                            foreach (ButtonObject ibo in bo.internalButtons)
                            {
                                if (Util.IsPointInObject(ibo.button, mousePosition))
                                {
                                    reportButtonName = reportButtonName + ":" + ibo.buttonName;
                                    ibo.state = ButtonState.Pressed;
                                    bo.internalFocusButton = ibo;

                                    if (bo.isToggleButton)
                                    {
                                        bo.state = bo.state == ButtonState.Normal ? ButtonState.Pressed : ButtonState.Normal;

                                        OnClick(reportButtonName, bo.state == ButtonState.Normal ? 0 : 1);
                                        break;
                                    }
                                }
                            }

                            if (useRadioButtons)
                            {
                                // A radio button that was already pressed reports again only when
                                // repeated clicks are enabled for it or for the panel.
                                if (!wasSelected || bo.reportAllRadioClicks || reportAllRadioClicks)
                                    OnClick(reportButtonName);
                            }
                        }
                        // The loop goes on so the remaining buttons can be reset.
                        continue;
                    }
                }

                if (!bo.isToggleButton)
                {
                    if (!useRadioButtons || bo.state != ButtonState.Pressed)
                    {
                        if (selectedButton != bo)
                        {
                            bo.state = ButtonState.Normal;

                            foreach (ButtonObject ibo in bo.internalButtons)
                            {
                                if (Util.IsPointInObject(ibo.button, mousePosition))
                                    ibo.state = ButtonState.Normal;
                            }
                        }
                    }
                }
            }
        }
        else if (mouseButton)
        {
            // Dragging with the button held only matters while a button has focus from the press.
            if (focusButton != null)
            {
                // In radio mode, whichever other button is under the pointer is highlighted while
                // dragging.
                if (useRadioButtons)
                {
                    foreach (ButtonObject bo in buttons)
                    {
                        if (bo != focusButton)
                        {
                            bool overButton = Util.IsPointInObject(bo.button, mousePosition);
                            bo.state = overButton ? ButtonState.Highlight : ButtonState.Normal;
                        }
                    }
                }
                else
                {
                    // Outside radio mode, the focused button stays Pressed while the pointer is
                    // over it and falls back to Highlight when dragged off, so releasing elsewhere
                    // will not click it. Other buttons go to Normal.
                    foreach (ButtonObject bo in buttons)
                    {
                        bool overButton = Util.IsPointInObject(bo.button, mousePosition);

                        if (overButton)
                        {
                            if (bo == focusButton)
                            {
                                selectedButton = bo;
                                bo.state = ButtonState.Pressed;

                                foreach (ButtonObject ibo in focusButton.internalButtons)
                                {
                                    overButton = Util.IsPointInObject(ibo.button, mousePosition);
                                    ibo.state = overButton ? ButtonState.Pressed : ButtonState.Normal;
                                }
                            }
                            else
                            {
                                bo.state = ButtonState.Normal;

                                foreach (ButtonObject ibo in focusButton.internalButtons)
                                {
                                    ibo.state = ButtonState.Normal;
                                }
                            }
                        }
                        else if (!bo.isToggleButton)
                        {
                            bo.state = (bo == focusButton) ? ButtonState.Highlight : ButtonState.Normal;
                        }
                    }
                }
            }
        }
        else
        {
            // Hover is skipped unless the pointer moved or a wheel step moved the buttons.
            if (lastMousePosition == mousePosition && !didWheelScroll)
            {
                // We don't look for hover events unless the mouse moves

                return;
            }

            lastMousePosition = mousePosition;
            didWheelScroll = false;

            if (selectedButton != null)
            {
                // A button is already selected so we keep it selected until
                // another gets the mouse hover

                if (useRadioButtons)
                {
                    // Radio buttons always "highlight" when we "mouse-over", and de-highlight when we mouse away
                    // But we keep the button pressed that indicates our current game/state...

                    foreach (ButtonObject bo in buttons)
                    {
                        // Radio hover leaves the pressed focus button alone. It highlights any
                        // other button under the pointer that is enabled, or any at all when
                        // disabled items may be highlighted, and fires the callback when the
                        // highlight is new.
                        if (bo != focusButton)
                        {
                            bool overButton = Util.IsPointInObject(bo.button, mousePosition);

                            if (bo.isEnabled || allowHighlightingDisabledItems)
                            {
                                // Perform selection on mouse-over

                                if (overButton && bo.state != ButtonState.Highlight && highlightCallback != null)
                                    highlightCallback(this, bo.buttonName);

                                bo.state = overButton ? ButtonState.Highlight : ButtonState.Normal;
                            }
                        }
                    }
                }
                else
                {
                    // Without persistent highlight the selection is dropped first, so leaving all
                    // buttons leaves none highlighted.
                    if (!persistentHighlight)
                        selectedButton = null;

                    foreach (ButtonObject bo in buttons)
                    {
                        bool overButton = (windowObject == null || Util.IsPointInObject(windowObject, mousePosition))
                                           && Util.IsPointInObject(bo.button, mousePosition);


                        // The first enabled button under the pointer, inside the window, becomes
                        // the selection through SelectButton and the loop ends; buttons after it
                        // are left unchanged.
                        if (overButton && bo.isEnabled)
                        {
                            if (selectedButton != null && selectedButton != bo && !selectedButton.isToggleButton)
                            {
                                selectedButton.state = ButtonState.Normal;

                                // The callback fires only when the highlight moves from a
                                // different, non-toggle selection.
                                if (highlightCallback != null)
                                    highlightCallback(this, bo.buttonName);
                            }

                            SelectButton(bo.buttonName);
                            CheckScrollVisibility();

                            foreach (ButtonObject ibo in bo.internalButtons)
                            {
                                overButton = Util.IsPointInObject(ibo.button, mousePosition);
                                ibo.state = overButton ? ButtonState.Highlight : ButtonState.Normal;
                            }

                            break;
                        }
                        else
                        {
                            if (bo.isToggleButton && !persistentHighlight)
                                bo.state = bo.toggleState ? ButtonState.Pressed : ButtonState.Normal;
                        }

                        // Buttons passed over without a hit return to Normal, except the
                        // persistent selection and toggles.
                        if (bo != selectedButton || !persistentHighlight)
                        {
                            if (!bo.isToggleButton)
                            {
                                bo.state = ButtonState.Normal;

                                foreach (ButtonObject ibo in bo.internalButtons)
                                    ibo.state = ButtonState.Normal;
                            }
                        }
                    }
                }
            }

            else
            {
                // No button is selected so we select the one that the
                // mouse hovers over

                foreach (ButtonObject bo in buttons)
                {
                    // With nothing selected, the first button under the pointer inside the window
                    // is highlighted, provided it is enabled or disabled items may be highlighted.
                    bool overButton = ((windowObject == null || Util.IsPointInObject(windowObject, mousePosition)) && Util.IsPointInObject(bo.button, mousePosition));

                    overButton = overButton && (allowHighlightingDisabledItems || bo.isEnabled);

                    if (overButton)
                    {
                        bo.state = ButtonState.Highlight;

                        if (highlightCallback != null && selectedButton != bo)
                            highlightCallback(this, bo.buttonName);

                        selectedButton = bo;
                        CheckScrollVisibility();

                        foreach (ButtonObject ibo in bo.internalButtons)
                        {
                            overButton = Util.IsPointInObject(ibo.button, mousePosition);
                            ibo.state = overButton ? ButtonState.Highlight : ButtonState.Normal;
                        }

                        break;
                    }
                }
            }
        }
    }
}
