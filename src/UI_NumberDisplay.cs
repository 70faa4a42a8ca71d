/*
 * Displays an integer that the player changes with left and right; the step methods keep it
 * between min and max. Up and down are passed back to the parent MappableEmulatorButton.
 * HandleUIAction is the entry point for menu input. Each step lights the matching arrow sprite for
 * a quarter second, and Update counts that down before restoring the plain arrows. Focus shows
 * either as a selector image with its arrows or, without a selector, as a swapped background
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_NumberDisplay : MonoBehaviour {
	
	const float DURATION_OF_ARROW_HIGHLIGHT = 0.25f;
    private static string UI_BUTTON_SPRITE_DIRECTORY = "Sprites/UI elements/";
    int number;
    public Text numberText;
    public Image background;
    public Button leftArrowButton;
    public Button rightArrowButton;
    public MappableEmulatorButton parentMappableButton;
    public Image selectorImage;
    private bool selected;
	/// <summary>
	/// Seconds left before the highlighted arrow sprite is reset; zero or less means no reset is
	/// pending.
	/// </summary>
	private float resetArrowsCooldown;
	public int min;
	public int max;
	
	public bool isSelected() {
		return selected;
	}
    
    public int GetNumber() {
        return number;
    }
    
    /// <summary>
    /// Unlike the step methods, this does not clamp to min and max.
    /// </summary>
    public void SetNumber (int _number)
    {
        number = _number;
        numberText.text = FOCAL_Lanlevex.Loc(number.ToString());
        
    }
    
    // Use this for initialization
    void Start () {
        selected = false;
		resetArrowsCooldown = 0.0f;
		// Every display starts unfocused.
		LoseFocus();
    }
    
    // Update is called once per frame
    void Update () {

		if (resetArrowsCooldown > 0.0f)
		{
			resetArrowsCooldown -= Time.deltaTime;
			
			if(resetArrowsCooldown <= 0.0f)
			{
				resetArrowSprites();
			}
		}
		
	}


    public void NumberIncrement()
    {
        number++;
		GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);
		
        // Clamping comes after the increment and the sound, so at the limit the sound and arrow
        // flash still happen; e.g. with max 10 and number 10, the number becomes 11 and is clamped
        // back to 10.
        if (number > max)
        {
			number = max;
        }
        
        numberText.text = FOCAL_Lanlevex.Loc(number.ToString());
		
		resetArrowsCooldown = DURATION_OF_ARROW_HIGHLIGHT;
		
		// false selects the right arrow.
		ToggleArrowToHighlighted(false);
    }
    
    public void NumberDecrement() {
        number--;
		GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);
	
		if (number < min)
		{
			number = min;
		}
		
        numberText.text = FOCAL_Lanlevex.Loc(number.ToString());

		resetArrowsCooldown = DURATION_OF_ARROW_HIGHLIGHT;
		
		// true selects the left arrow.
		ToggleArrowToHighlighted(true);
    }
    
    void ToggleArrowToHighlighted(bool left_arrow)
    {
         if (left_arrow)
         {
             if(leftArrowButton!=null)
             {
                leftArrowButton.image.sprite = LoadUISprite("Control_Config_Left_Arrow_On");
             }
         }
         else
         {
             if (rightArrowButton != null)
             {
                rightArrowButton.image.sprite = LoadUISprite("Control_Config_Right_Arrow_On");
             }
         }
    }
    
    void resetArrowSprites()
    {
        if (leftArrowButton != null)
        {
            leftArrowButton.image.sprite = LoadUISprite("Control_Config_Left_Arrow");
        }
        
        if (rightArrowButton != null)
        {
            rightArrowButton.image.sprite = LoadUISprite("Control_Config_Right_Arrow");
        }
    }
    
    public void GainFocus()
    {

        if (background != null)
        {
            if (selectorImage != null)
            {
                selectorImage.rectTransform.gameObject.SetActive(true);
                // The arrows are used without a null check here, so a display with a selector
                // image needs both arrow buttons assigned.
                leftArrowButton.gameObject.SetActive(true);
                rightArrowButton.gameObject.SetActive(true);
            }
            else
            {
                string spriteName = "Inside_Bar_selected";
                background.sprite = LoadUISprite(spriteName);
            }
        }
        
        selected = true;
    }
    
    Sprite LoadUISprite (string name)
    {
        Sprite sprite = null;

        if (name != null)
        {
            string spriteResourcePath = UI_BUTTON_SPRITE_DIRECTORY + name;
            sprite = Resources.Load<Sprite>(spriteResourcePath);
        }

        return sprite;
    }


    /// <summary>
    /// Returns true for the four directions it consumes and false for any other action, leaving
    /// those to the caller.
    /// </summary>
    public bool HandleUIAction(UIAction action)
    {
        switch(action) {
            case UIAction.Up:
				ScrolledPastFrontOfList();
				GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				return true;
			case UIAction.Down:
				ScrolledPastEndOfList();
				GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				return true;
			case UIAction.Left:
				NumberDecrement();
				return true;
			case UIAction.Right:
				NumberIncrement();
				return true;
			default:
				return false;
		}
    }
    
    void ScrolledPastEndOfList()
    {
		GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
        // Focus is dropped before the parent moves the selection to its next button.
        LoseFocus();
        
        if (parentMappableButton != null)
        {
            parentMappableButton.SelectNextButton();
        }
    }

    void ScrolledPastFrontOfList() {
		if (parentMappableButton != null)
		{
			LoseFocus();
			
			
			// Under a base-class parent, moving up goes to the analog input widget when it is
			// active in the hierarchy, otherwise to the emulator button; other parents select
			// their previous button.
			if (parentMappableButton.IsBaseclass())
            {
                if (parentMappableButton.analogMovementWidget.activeInHierarchy)
                {
                    parentMappableButton.SetActiveUIElement(ActiveUIWidget.UI_AnalogInput);
                }
                else
                {
                    parentMappableButton.SetActiveUIElement(ActiveUIWidget.UI_EmulatorButton);    
                }
            }
            else
            {
                parentMappableButton.SelectPreviousButton();
            }
		}
    }
    
    public void LoseFocus() {
		string spriteName = "Sensitivity_inside_Bar";

        if (background != null)
        {
            if (selectorImage != null)
            {
                selectorImage.rectTransform.gameObject.SetActive(false);
                leftArrowButton.gameObject.SetActive(false);
                rightArrowButton.gameObject.SetActive(false);
            }
            else
            {
                
                background.sprite = LoadUISprite(spriteName);
            }
        }
        
        selected = false;
    }
    
}
