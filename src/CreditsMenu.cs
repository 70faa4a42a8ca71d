/*
 * Builds and scrolls the credits screen. On the first Update, Initialize reads DataFiles/credits
 * as comma-separated rows, creates one text object per row under ScrollPane and sizes the pane to
 * the total height. Later Updates move the pane upward at a steady rate, with Up or Down input
 * replacing that rate for a frame. Reaching the end or pressing Back both leave through
 * OnKeyAction("Escape"). The object is destroyed once its CreditsMenuHide animation completes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CreditsMenu : MonoBehaviour
{
    public GameObject normalTextPrefab;
    public GameObject titleTextPrefab;
    public GameObject boldTextPrefab;
    public GameObject versionTextPrefab;
    public GameObject headerTextPrefab;

    /// <summary>
    /// Units per second. The default rate applies only on frames with no Up or Down input; those
    /// frames use acceleratedScrollRate in that direction instead.
    /// </summary>
    private const float scrollRate = 120f;
    private const float acceleratedScrollRate = 300f;

    private const float blankRowSpacing = 50f;
    private const float rowSpacing = 20f;

    /// <summary>
    /// Each pair is lerped by gameData.aspectNormal in Initialize. Example: aspectNormal 0.5 gives
    /// a left offset of 138.5 and a right offset of -575.5.
    /// </summary>
    private const float minLeftEdge = 111f;
    private const float maxLeftEdge = 166f;

    private const float minRightEdge = -550f;
    private const float maxRightEdge = -601f;
    private GameControl gc;
    private GameControl.GameData gd;
    private GameObject scrollPaneObject;
    private ButtonPanel buttonPanel;
    private float scrollY;
    private float initialY;
    private float scrollDistance;

    /// <summary>
    /// Set by OnKeyAction and cleared after each scroll step, so input read in one frame only
    /// affects the next frame's movement.
    /// </summary>
    private float scrollDir = 0f;

    private bool isScrolling = true;

    private bool isReady = false;

    private string[] hintItems = { "Press ~V to control scroll direction",
                                   "Press ~B to go back" };

    private void Initialize()
    {
        TextAsset fileText = Resources.Load("DataFiles/credits") as TextAsset;


        float rowY = 0f;

        gc = GameControl.control;
        gd = gc.gameData;

        var split_string_array = fileText.text.Split(new char[] { '\n' });

        RectTransform rectangleTransform = GetComponent<RectTransform>();
        rectangleTransform.offsetMin = new Vector2(Mathf.Lerp(minLeftEdge, maxLeftEdge, GameControl.control.gameData.aspectNormal), rectangleTransform.offsetMin.y);
        rectangleTransform.offsetMax = new Vector2(Mathf.Lerp(minRightEdge, maxRightEdge, GameControl.control.gameData.aspectNormal), rectangleTransform.offsetMax.y);

        buttonPanel = GetComponent<ButtonPanel>();
        buttonPanel.SetHighlightCallback(OnHighlight);

        scrollPaneObject = transform.Find("Frame_ignore/Menu Frame/ScrollPane").gameObject;

        // Starts at 1, so the first line of the file is skipped. A row with fewer than two comma
        // fields, such as an empty line, only adds blankRowSpacing.
        for (int i = 1; i < split_string_array.Length; ++i)
        {
            var split_row = split_string_array[i].Split(new char[] { ',' });


            if (split_row.Length < 2)
            {
                rowY -= blankRowSpacing;
            }
            else
            {
                string text_string = split_row[1];

                // A text field that begins with a quote had its commas split away. The quote is
                // dropped and the remaining fields are joined back with commas. Example: bold,"A,
                // B" yields A, B once the closing quote is trimmed below.
                if (text_string[0] == '"')
                {
                    text_string = text_string.Substring(1);

                    for (int j = 2; j < split_row.Length; ++j)
                    {
                        text_string += ',' + split_row[j];
                    }
                }

                // Trims trailing spaces, quotes and carriage returns; the carriage returns remain
                // when lines end in \r\n and only \n was split on.
                while (text_string.Length > 0 && (text_string[text_string.Length - 1] == ' ' || text_string[text_string.Length - 1] == '"' || text_string[text_string.Length - 1] == '\r'))
                {
                    text_string = text_string.Substring(0, text_string.Length - 1);
                }

                // A literal backslash followed by n in the file becomes a line break in the
                // displayed text.
                text_string = text_string.Replace("\\n", Environment.NewLine);

                GameObject textPrefab = normalTextPrefab;

                // Unrecognised style names fall back to normalTextPrefab, the same as alt.
                switch (split_row[0])
                {
                    case "alt":
                        {
                            textPrefab = normalTextPrefab;
                            break;
                        }
                    case "title":
                        {
                            textPrefab = titleTextPrefab;
                            break;
                        }
                    case "bold":
                        {
                            textPrefab = boldTextPrefab;
                            break;
                        }
                    case "version":
                        {
                            textPrefab = versionTextPrefab;
                            break;
                        }
                    case "header":
                        {
                            textPrefab = headerTextPrefab;
                            break;
                        }
                }

                GameObject newText = Instantiate(textPrefab);
                rectangleTransform = newText.GetComponent<RectTransform>();

                newText.transform.localPosition = new Vector3(0f, rowY, 0f);

                newText.transform.SetParent(scrollPaneObject.transform, false);
                newText.GetComponent<Text>().text = text_string;

                // Each row moves rowY down by the text's preferred height plus rowSpacing, so
                // after the loop rowY is the negative total content height.
                rowY -= LayoutUtility.GetPreferredHeight(newText.GetComponent<RectTransform>()) + rowSpacing;
            }
        }

        rectangleTransform = scrollPaneObject.GetComponent<RectTransform>();
        rectangleTransform.sizeDelta = new Vector2(rectangleTransform.sizeDelta.x, Mathf.Abs(rowY));

        GameObject frame_object = transform.Find("Frame_ignore/Menu Frame").gameObject;
        Rect frame_rect = frame_object.GetComponent<RectTransform>().rect;

        // Example: content height 2000 and frame height 500 give initialY -500 and scrollDistance
        // |-2000 - 500| = 2500.
        float half_frame_height = frame_rect.height;
        scrollY = initialY = -half_frame_height;
        scrollDistance = Mathf.Abs(rowY + -half_frame_height);

        scrollPaneObject.transform.localPosition = new Vector3(0f, scrollY, 0f);

        gd.menuHintBar.SetHintBar(hintItems, false);

        buttonPanel.SetPersistentHighlight(false);
        buttonPanel.SetCallback(OnClick);
        buttonPanel.Show();
        buttonPanel.SelectButton(null);
        buttonPanel.SetEnable("Back", true);
    }

    void Update()
    {
        if (!isReady)
        {
            isReady = true;
            Initialize();
        }
        else
        {
            if (isScrolling)
            {
                // Example at deltaTime 0.02: no input adds 2.4, Down adds 6 and Up subtracts 6.
                // scrollY is clamped at initialY, so the pane cannot move back past its start.
                float scroll = Time.deltaTime * scrollDir;
                float scroll_default = scroll == 0f ? Time.deltaTime * scrollRate : 0f;

                scrollY += scroll_default + scroll;

                // Reaching the end stops scrolling and runs the same Escape path as Back. Input is
                // no longer read after that.
                if (scrollY - initialY >= scrollDistance)
                {
                    isScrolling = false;

                    OnKeyAction("Escape");
                }

                if (scrollY < initialY)
                {
                    scrollY = initialY;
                }

                scrollPaneObject.transform.localPosition = new Vector3(0f, scrollY, 0f);

                scrollDir = 0f;

                CheckDigitalInput();
            }

            // Checked every frame after setup; the object is destroyed once layer 0 is in
            // CreditsMenuHide at normalizedTime 1 or more.
            Animator fadeView = gameObject.GetComponent<Animator>();
            if (fadeView != null)
            {
                AnimatorStateInfo state_info = fadeView.GetCurrentAnimatorStateInfo(0);
                if (state_info.IsName("CreditsMenuHide") && state_info.normalizedTime >= 1f)
                {
                    Destroy(gameObject);
                }
            }
        }
    }

    void OnKeyAction(string key)
    {
        // Ignored during popups or while animating. Up and Down set scrollDir for the next scroll
        // step. Escape plays the cancel sound, hides the button panel and passes control to
        // cabinetSelect.OnBack.
        if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
            return;

        if (key == "Up")
        {
            scrollDir = -acceleratedScrollRate;
        }
        else if (key == "Down")
        {
            scrollDir = acceleratedScrollRate;
        }
        else if (key == "Escape")
        {
            gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);

            buttonPanel.Hide();

            gd.cabinetSelect.OnBack("Credits");
        }
    }

    void CheckDigitalInput()
    {
        if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
            return;

        UIAction action = UIControl.GetAction(UIAction.Up, UIAction.Down);
        if (action == UIAction.Back)
            OnKeyAction("Escape");
        else if (action == UIAction.Down)
            OnKeyAction("Down");
        else if (action == UIAction.Up)
            OnKeyAction("Up");
    }

    void OnHighlight(ButtonPanel panel, string buttonName)
    {
        gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
    }

    void OnClick(string buttonName, int id)
    {
        if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
            return;

        switch (buttonName)
        {
            case "Back":
                {
                    OnKeyAction("Escape");
                    break;
                }
        }
    }
}
