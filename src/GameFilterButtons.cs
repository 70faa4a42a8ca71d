/*
 * Each frame, mirrors every tracked menu button's "Clicked" image onto a pair of glow images, lets
 * callers lock or unlock all the buttons at once, and logs clicks by button number.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameFilterButtons : MonoBehaviour {
	private List<GameObject> buttonContainers = new List<GameObject>();

	// Use this for initialization
	void Start () {
		// Only direct children that have a child named "Button" are tracked; other children are
		// skipped.
		foreach (Transform child in transform) {
			Transform childButton = child.FindChild("Button");
			if (childButton != null)
			{
				buttonContainers.Add(child.gameObject);

				// Speed up delay time for all menu buttons
				Animator animator = childButton.gameObject.GetComponent<Animator>();
				animator.speed = 10.0f;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		// If a menu button is clicked, swap its glow image.
		foreach (GameObject buttonContainer in buttonContainers) {

			GameObject clicked = buttonContainer.transform.FindChild("Button/Clicked").gameObject;
			Image clickedImage = clicked.GetComponent<Image>();

			GameObject normalGlow = buttonContainer.transform.FindChild("Glow/Normal").gameObject;
			Image normalGlowImage = normalGlow.GetComponent<Image>();
			// The normal glow is shown exactly when the clicked image is hidden.
			normalGlowImage.enabled = !clickedImage.enabled;
			
			GameObject clickedGlow = buttonContainer.transform.FindChild("Glow/Clicked").gameObject;
			Image clickedGlowImage = clickedGlow.GetComponent<Image>();
			// The clicked glow copies the clicked image's state, so exactly one glow shows per
			// frame.
			clickedGlowImage.enabled = clickedImage.enabled;
		}
	}

	/// <summary>
	/// This acts only on containers that Start has already collected, so calling it before Start
	/// changes nothing.
	/// </summary>
	public void SetEnable(bool enable) {
		foreach (GameObject buttonContainer in buttonContainers) {
			GameObject normal = buttonContainer.transform.FindChild("Button").gameObject;
			normal.GetComponent<Button>().interactable = enable;
		}
	}

	public void OnClick(int menuButtonID) {
		// Clicks are only logged here; no filtering happens.
		Debug.Log("Game Filter Button " + menuButtonID + " was clicked.");
	}
}
