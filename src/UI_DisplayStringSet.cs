/*
 * Drives a menu row that steps through displayStrings with left and right, showing the current
 * entry passed through FOCAL_Lanlevex.Loc. Left and right wrap the index, play a switch sound and
 * light the matching arrow sprite, and Update restores both arrows after
 * DURATION_OF_ARROW_HIGHLIGHT. Up and down pass the selection to parentMappableButton and hide
 * this row's selector and arrows. The row starts unfocused because Start calls LoseFocus.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_DisplayStringSet : MonoBehaviour
{
    // the data source index from the displayStrings array
    private int intenalIndex = 0;

    // UI objects
    public Text displayText = null;
    /// <summary>
    /// GainFocus and LoseFocus only touch the selector and arrows when both background and
    /// selectorImage are set, and in that case both arrow buttons must be set as well.
    /// </summary>
    public Image background = null;
    public Button leftArrowButton = null;
    public Button rightArrowButton = null;
    public MappableEmulatorButton parentMappableButton = null;
    public Image selectorImage = null;

    /// <summary>
    /// Must hold at least one entry, because the increment and decrement paths index into it right
    /// after wrapping.
    /// </summary>
    public string[] displayStrings;
    private bool selected = false;

    private const float DURATION_OF_ARROW_HIGHLIGHT = 0.25f;
    /// <summary>
    /// Seconds left before both arrow sprites return to normal; 0 means no arrow is lit.
    /// </summary>
    private float resetArrowsCooldown = 0;
    
    private static string UI_BUTTON_SPRITE_DIRECTORY = "Sprites/UI elements/";

    public bool isSelected()
    {
        return this.selected;
    }

    public int GetInternalIndex()
    {
        return intenalIndex;
    }

    /// <summary>
    /// No range check or wrap here: _number must be a valid index into displayStrings.
    /// </summary>
    public void SetInternalIndex(int _number)
    {
        this.intenalIndex = _number;
        this.displayText.text = FOCAL_Lanlevex.Loc(displayStrings[this.intenalIndex]);
    }

    void Start()
    {
        selected = false;
        resetArrowsCooldown = 0f;

        LoseFocus();
    }

    /// <summary>
    /// Counts down only while a highlight is pending, and resets the sprites once, on the frame the
    /// time runs out.
    /// </summary>
    void Update()
    {
        if(resetArrowsCooldown > 0)
        {
            resetArrowsCooldown -= Time.deltaTime;
            if(resetArrowsCooldown <= 0)
            {
                resetArrowSprites();
            }
        }
    }

    public void StringIncrement()
    {
        intenalIndex++;

        GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);

        //wrap around
        if (intenalIndex > (this.displayStrings.Length - 1))
        {
            // With 3 strings, index 2 becomes 3, which is past the last index of 2, so it wraps to
            // 0.
            intenalIndex = 0;
        }
        this.displayText.text = FOCAL_Lanlevex.Loc(displayStrings[intenalIndex]);
        resetArrowsCooldown = DURATION_OF_ARROW_HIGHLIGHT;
        ToggleArrowToHighlighted(false); // right one
    }

    public void StringDecrement()
    {
        intenalIndex--;

        GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);

        //wrap around
        if (intenalIndex < ( 0 ))
        {
            // With 3 strings, index 0 becomes -1 and wraps to 2.
            intenalIndex = this.displayStrings.Length - 1;
        }
        this.displayText.text = FOCAL_Lanlevex.Loc(displayStrings[intenalIndex]);
        resetArrowsCooldown = DURATION_OF_ARROW_HIGHLIGHT;
        ToggleArrowToHighlighted(true); // left one
    }

    //left arrow if true, right arrow if false
    private void ToggleArrowToHighlighted(bool left_arrow)
    {
        // A null button is skipped, so a row without that arrow still cycles.
        if (left_arrow)
        {
            if (this.leftArrowButton != null)
            {
                this.leftArrowButton.image.sprite = LoadUISprite("Control_Config_Left_Arrow_On");
            }
        }
        else
        {
            if (this.rightArrowButton != null)
            {
                this.rightArrowButton.image.sprite = LoadUISprite("Control_Config_Right_Arrow_On");
            }
        }
    }

    /// <summary>
    /// Loads the plain sprites back onto both arrows, whichever one was lit.
    /// </summary>
    private void resetArrowSprites()
    {
        if (this.leftArrowButton != null)
        {
            this.leftArrowButton.image.sprite = LoadUISprite("Control_Config_Left_Arrow");
        }
        if (this.rightArrowButton != null)
        {
            this.rightArrowButton.image.sprite = LoadUISprite("Control_Config_Right_Arrow");
        }
    }

    public void GainFocus()
    {
        if (this.background != null && this.selectorImage != null)
        {
            this.selectorImage.rectTransform.gameObject.SetActive(true);

            this.leftArrowButton.gameObject.SetActive(true);
            this.rightArrowButton.gameObject.SetActive(true);
        }

        this.selected = true;
    }

    /*
     The UIController tells this class when there is arithmetic to preform based on an external control action
     such as joystick movement or KeyDown event.
     */
    public bool HandleUIAction(UIAction action)
    {
        // Returns true for the four directions so the caller knows the action was used; any other
        // action returns false and leaves the row unchanged.
        switch (action)
        {
            case UIAction.Up:
                ScrolledPastFrontOfList();// owning menu causes de/focus
                GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                return true;
            case UIAction.Down:
                ScrolledPastEndOfList();// owning menu causes de/focus
                GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                return true;
            case UIAction.Left:
                StringDecrement();
                return true;
            case UIAction.Right:
                StringIncrement();
                return true;
        }

        return false;
    }

    /// <summary>
    /// Moves the selection on through the parent before dropping this row's focus.
    /// </summary>
    private void ScrolledPastEndOfList()
    {
        GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
        if (this.parentMappableButton != null)
        {
            this.parentMappableButton.SelectNextButton();
        }
        this.LoseFocus();
    }


    private void ScrolledPastFrontOfList()
    {
        if (this.parentMappableButton != null)
        {
            this.parentMappableButton.SelectPreviousButton();
        }
        this.LoseFocus();
    }


    public void LoseFocus()
    {
        //always turn off selection borders
        if (this.background != null && this.selectorImage != null)
        {
            this.selectorImage.rectTransform.gameObject.SetActive(false);

            this.leftArrowButton.gameObject.SetActive(false);
            this.rightArrowButton.gameObject.SetActive(false);
        }

        this.selected = false;
    }

    /// <summary>
    /// A null name gives null, and a path with no matching sprite under Resources also makes
    /// Resources.Load return null, leaving the arrow with no sprite.
    /// </summary>
    private Sprite LoadUISprite(string name)
    {
        Sprite image = null;
        if (name != null)
        {
            string pathWithName = UI_BUTTON_SPRITE_DIRECTORY + name;
            image = Resources.Load<Sprite>(pathWithName);
        }

        return image;
    }
}
