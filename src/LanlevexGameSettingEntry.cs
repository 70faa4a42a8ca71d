/*
 * One row of a game settings menu: a heading, the current value in normal, highlighted and
 * disabled text styles, and left and right arrows shown only while an enabled row is highlighted.
 * Configure fills all three value texts, stores the setting index, registers the row with
 * GameSelectMenu and hides the arrows. The toggle methods send a step of +1 or -1 with that index
 * back to GameSelectMenu, which handles the change.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanlevexGameSettingEntry : MonoBehaviour {

	public Text headingText;
	public Text settingText;	// this is the text that is not highlighted
	public Text settingTextHiglighted;	// the is the hightlighted text
	public Text settingTextDisabled;
	public GameObject leftArrow;
	public GameObject rightArrow;
	int settingIndex;
	bool settingEnabled;
    
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Configure(string heading_string, string setting_string, bool _enabled, int setting_index) {
		headingText.text = heading_string;
		settingText.text = setting_string;
		settingTextHiglighted.text = setting_string;
		settingTextDisabled.text = setting_string;
		settingIndex = setting_index;
		settingEnabled = _enabled;
		GameSelectMenu.AddGameSettingChild(this);
		HideArrows();
	}
	
	void HideArrows() {
		if(leftArrow!=null) {
			leftArrow.gameObject.SetActive(false);
		}
		
		if(rightArrow!=null) {
			rightArrow.gameObject.SetActive(false);
		}

	}
	
	void UnHideArrows() {
		if(leftArrow!=null) {
			leftArrow.gameObject.SetActive(true);
		}
		
		if(rightArrow!=null) {
			rightArrow.gameObject.SetActive(true);
		}		
	}
	
	public void HandleHighlight() {
	
		// Disabled rows never show their arrows, since this is the only path that unhides them.
		if(settingEnabled) {
			UnHideArrows();//set the arrows to visible
		}
		
	}
	
	public void UnHiglight() {
		HideArrows ();
	}
	
	public void ToggleSettingNext() {
		GameSelectMenu.ChildSettingOptionChanged(settingIndex, this, 1);
	}
	
	public void ToggleSettingPrevious() {
		GameSelectMenu.ChildSettingOptionChanged(settingIndex, this, -1);
	}
	
}
