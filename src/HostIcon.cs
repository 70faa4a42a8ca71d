using UnityEngine;

/// <summary>
/// Needs a ButtonPanel on the same GameObject; Initialize runs on the first Update.
/// </summary>
public class HostIcon : MonoBehaviour
{
	private ButtonPanel buttonPanel;
	private bool isReady = false;
	
	// Use this for initialization
	void Initialize () {
		buttonPanel = GetComponent<ButtonPanel>();
		buttonPanel.SetPersistentHighlight(false);
		buttonPanel.SetCallback(OnClick);
	}
	
	// Update is called once per frame
	void Update () {
		if (!isReady) {
			Initialize();
			isReady = true;
		}
	}
	
	void OnClick (string buttonName, int id)
	{
		// Block if active dialog detected
		if (ButtonPanel.isPopupActive) {
			return;
		}

		// Display dialog in place of this icon
		buttonPanel.SetEnable(false);
		Util.Popup(OnPopupResult,
			FOCAL_Lanlevex.Loc("Waiting for someone to play", GameInfo.GetQualifiedGameName(GameControl.networkGameId)),
			"STOP HOSTING", "HIDE_caps", false);
	}

	void OnPopupResult (PopupDialog.PopupResult result) {
		buttonPanel.SetEnable(true);
	
		switch (result) {
		// Yes maps to the STOP HOSTING button. Only this result cancels matchmaking.
		case PopupDialog.PopupResult.Yes:
			// Stop hosting the game
			Matchmaking.Cancel();
			break;
		case PopupDialog.PopupResult.No:
			// Do nothing
			break;
		default:
			break;
		}
	}
}
