/*
 * Drives a group of cabinet buttons: Start collects each child container that holds a "Button"
 * child and speeds up its Animator, and Update copies each button's Clicked image state onto its
 * glow images every frame. Show and Hide toggle the group's CanvasGroup and play an animation,
 * guarded by isVisible so repeated calls do nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CabinetButtons : MonoBehaviour 
{
	/// <summary>
	/// Starts false, so a Hide call before any Show has no effect.
	/// </summary>
	private bool isVisible = false;
	private List<GameObject> buttonContainers = new List<GameObject>();

	public CabinetButtons() {}

	// Use this for initialization
	void Start ()
	{
		foreach (Transform buttonContainer in transform) {
			// Containers without a "Button" child are skipped and never touched by Update or
			// SetEnable.
			Transform button = buttonContainer.FindChild("Button");
			if(button != null) {
				buttonContainers.Add(buttonContainer.gameObject);

				Animator animation = button.gameObject.GetComponent<Animator>();
				animation.speed = 10f; // Bad magic number
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Update the glow sprites to match the button states
		foreach(var buttonContainer in buttonContainers) {
			var clickedImage = buttonContainer.transform.FindChild("Button/Clicked").gameObject.GetComponent<Image>();
			var normalGlowImage = buttonContainer.transform.FindChild("Glow/Normal").gameObject.GetComponent<Image>();
			// The two glow images always take opposite states.
			normalGlowImage.enabled = !clickedImage.enabled;
			var clickedGlowImage = buttonContainer.transform.FindChild("Glow/Clicked").gameObject.GetComponent<Image>();
			clickedGlowImage.enabled = clickedImage.enabled;
		}
	}

	public void SetEnable(bool enable)
	{
		foreach(var buttonContainer in buttonContainers) {
			var button = buttonContainer.transform.FindChild("Button").gameObject;
			// This flag is separate from the CanvasGroup flag that Show and Hide set.
			button.GetComponent<Button>().interactable = enable;
		}
	}

	public void OnClick(int menuButtonID) {
		Debug.Log("Cabinet Button " + menuButtonID + " was clicked.");
	}

	public void Show() {
		if(!isVisible) {
			isVisible = true;
			GetComponent<CanvasGroup>().interactable = true;
			GetComponent<Animator>().Play("CabinetButtonsShow");
		}
	}

	public void Hide() {
		if(isVisible) {
			isVisible = false;
			GetComponent<CanvasGroup>().interactable = false;
			GetComponent<Animator>().Play("CabinetButtonsHide");
		}
	}	
}
