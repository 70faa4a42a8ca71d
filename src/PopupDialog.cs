using UnityEngine;

/// <summary>
/// A yes/no or single OK popup; Launch stores its arguments, and the first Update after that builds
/// and shows the popup.
/// </summary>
public class PopupDialog : MonoBehaviour {

	public enum PopupResult {

		None,
		No,
		Yes,
		Abort
	}

	public delegate void PopupCallback(PopupResult result);

	// GameControl object.
	GameControl				gc;
	// GameData object.
	GameControl.GameData	gd;
	// Button panel object.
	ButtonPanel				buttonPanel;
	// Animator object.
	Animator				animator;
	// CanvasGroup objec.
	CanvasGroup				canvasGroup;
	// The external callback.
	private PopupCallback	callback;
	// The user's selection.
	private PopupResult		result;
	// Text for the window's body.
	private string			bodyText;
	// Text for the window's "yes" option.
	private string			yesText;
	// Text for the window's "no" option.
	private string			noText;
	// Which button is the default selection.
	private bool			defaultButton;
	// Is true if the callback has been invoked.
	bool					wasCallbackInvoked = false;
	// This is true when the user aborts the launch and the script is killed.
	private bool			isKillPending = false;
	// This is true while showing the menu.
	private bool			isShowing = false;
	// This is true when the script is launched.
	private bool			isLaunched = false;
	// This is true when the script is initialized.
	private bool			isReady = false;
	// This is true when input is enabled.
	private bool			isInputEnabled = false;

	void Awake() {

		// Registers this popup as the current one, replacing any previous registration.
		ButtonPanel.popupDialog = this;
	}

	/// <summary>
	/// Launch the specified callback, bodyText, yesText, noText and defaultButton.
	/// </summary>
	/// <param name="callback">Callback.</param>
	/// <param name="bodyText">Body text.</param>
	/// <param name="yesText">Yes text.</param>
	/// <param name="noText">No text.</param>
	/// <param name="defaultButton">If set to <c>true</c> default button.</param>
	public void Launch(PopupCallback callback, string bodyText, string yesText, string noText = null, bool defaultButton = false) {
		gc = GameControl.control;
		gd = gc.gameData;
		this.callback = callback;
		this.bodyText = bodyText;
		this.yesText = yesText;
		this.noText = noText;
		this.defaultButton = defaultButton;
		isLaunched = true;
	}

	// Use this for initialization
	private void Initialize () {

		animator = gameObject.GetComponent<Animator>();
		canvasGroup = gameObject.GetComponent<CanvasGroup>();
		buttonPanel = gameObject.transform.FindChild("PopupButtons").gameObject.GetComponent<ButtonPanel>();
		buttonPanel.autoDetectButtons = false;
		buttonPanel.TrackCanvasGroup(canvasGroup);
		buttonPanel.SetCallback(OnClick);
		buttonPanel.SetHighlightCallback(OnHighlight);

		GameObject	body     = gameObject.transform.FindChild("Body").gameObject;
		GameObject	yesButton = gameObject.transform.FindChild("PopupButtons/Yes").gameObject;
		GameObject	noButton = gameObject.transform.FindChild("PopupButtons/No").gameObject;
		GameObject	okButton = gameObject.transform.FindChild("PopupButtons/Ok").gameObject;

		body.GetComponent<UnityEngine.UI.Text>().text = FOCAL_Lanlevex.Loc(bodyText);

		if (noText != null) {

			SetButtonText(yesButton, yesText);
			SetButtonText(noButton, noText);
			// Hidden buttons are renamed so that ResetButtons skips them.
			okButton.name = "Ok_ignore";
			okButton.SetActive(false);
			buttonPanel.ResetButtons();
			// defaultButton true selects Yes; false selects No.
			buttonPanel.SelectButton(defaultButton == true ? "Yes" : "No");
		}
		else {

			SetButtonText(okButton, yesText);
			yesButton.name = "Yes_ignore";
			noButton.name = "No_ignore";
			yesButton.SetActive(false);
			noButton.SetActive(false);
			buttonPanel.ResetButtons();
		}

		Show();
	}

	// Update is called once per frame
	private void Update () {

		if (isKillPending == true) {

			if (wasCallbackInvoked == false && callback != null) {

				// A killed popup still reports Abort if no result was delivered, so callers are
				// always answered.
				callback(PopupResult.Abort);
			}

			Destroy(gameObject);
			return;
		}

		if (isLaunched == false) {
			return;
		}

		if (isReady == false) {
			Initialize();
			isReady = true;
			// Initialization takes a whole frame; input is not read until later frames.
			return;
		}

		// Input is read only when the popup is fully opaque.
		if (canvasGroup.alpha == 1.0f)
			CheckDigitalInput();

		if (animator != null) {

			AnimatorStateInfo animState = animator.GetCurrentAnimatorStateInfo(0);

			if (animState.IsName("PopUpDialogHide") == true && animState.normalizedTime >= 1.0f) {

				if (callback != null) {

					// The result is delivered after the hide animation completes, and the popup
					// then destroys itself.
					callback(result);
					wasCallbackInvoked = true;
				}
				Destroy(gameObject);
			}
			else if (isShowing == true) {

				if (animState.IsName("PopUpDialogShow") == true && animState.normalizedTime >= 1.0f) {

					// Other UI is blocked only after the show animation completes.
					ButtonPanel.isPopupActive = true;
					isShowing = false;
					isInputEnabled = true;
				}
			}
		}
	}

	private void SetButtonText(GameObject buttonObject, string text) {

		foreach (Transform child in buttonObject.transform) {

			UnityEngine.UI.Text txt = child.gameObject.GetComponent<UnityEngine.UI.Text>();

			if (txt != null) {

				txt.text = FOCAL_Lanlevex.Loc(text);
			}
		}
	}

	private void Show() {

		if (animator != null) {
			animator.Play("PopUpDialogShow");

		}
		isInputEnabled = false;
		isShowing = true;
	}

	private void Hide() {

		ButtonPanel.isPopupActive = false;
		isInputEnabled = false;

		if (animator != null) {

			animator.Play("PopUpDialogHide");
		}
		else {
			// Without an animator, the callback is never invoked when hiding.
			Destroy(gameObject);
		}
	}

	private void OnHighlight(ButtonPanel panel, string buttonName) {

		gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
	}

	private void OnClick(string buttonName, int id) {

		if (isInputEnabled == true && gameObject.IsAnimating() == false) {

			gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);

			// Any button other than "No", including Ok, gives Yes.
			result = (buttonName != "No") ? PopupResult.Yes : PopupResult.No;

			Hide();
		}
	}

	private void CheckDigitalInput() {

		if (isInputEnabled == true && gameObject.IsAnimating() == false) {

			switch (UIControl.GetAction()) {

			case UIAction.Back:
				// Back answers No only when cabinetSelect is set.
				if (gd.cabinetSelect != null)
					OnClick("No", 0);
				break;
				
			// Left moves to the next button and Right to the previous one, which suits a
			// horizontal Yes/No layout.
			case UIAction.Left:
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				buttonPanel.NextButton();
				break;

			case UIAction.Right:
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				buttonPanel.PrevButton();
				break;

			case UIAction.Choose:
				OnClick(buttonPanel.GetSelectedButtonName(), 0);
				break;
			}
		}
	}

	public void Abort() {
		
		// Aborting has an effect only once the popup is fully shown.
		if (ButtonPanel.isPopupActive == true) {

			result = PopupResult.Abort;
			Hide();
		}
	}

	public void Kill() {

		isKillPending = true;
	}

}
