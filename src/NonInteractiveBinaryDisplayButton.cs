using UnityEngine;


/// <summary>
/// This class is a binary on/off display button. It displays a decal when it receives power
/// from the Lanlevex.
/// </summary>
public class NonInteractiveBinaryDisplayButton : MonoBehaviour {

	// The text.
	[SerializeField]
	private GameObject		mTextObject;
	// The label on the button.
	[SerializeField]
	private UnityEngine.UI.Text mButtonLabel;
	// State 0 is no button light
	[SerializeField]
	private GameObject		mState_0;
	// State 1 is button light.
	[SerializeField]
	private GameObject		mState_1;
	// The bitmask of the number.
	[SerializeField]
	private	int				mButtonIDMask;
	// Specifies the sub memory bank where the game state
	// can be found for the button.
	[SerializeField]
	private string			mBankID;

	void Awake()
	{
		// The label's authored text is used as a localization key and replaced once, so the scene
		// must store the key, not display text.
		string key = mButtonLabel.text;
		string str = FOCAL_Lanlevex.Loc(key);
		mButtonLabel.text = str;
		Debug.LogWarning("Setting display string to " + str);
	}

	void Update() {

		// Select the memory bank for this button.
		FOCAL_Lanlevex.FOCAL_LanlevexSetOption(mBankID);

		// Must follow the bank selection above, since the state read depends on the bank just
		// selected.
		int myState = FOCAL_Lanlevex.GetGameState();

		// A button is lit only when its bit is set; for example, a mask of 4 tests bit 2 of the
		// state.
		int buttonStatus = myState & mButtonIDMask;

		if (buttonStatus != 0) {

			GameControl.GameConfig gc = GameControl.control.gameData.GetConfig(GameControl.selectedGameId);

			// Defaults to lit; only an 'S' setting whose value is not 1 turns it off, and the last
			// 'S' setting found wins.
			bool modeSelect = true;

			foreach (GameControl.GameSetting gs in gc.gameSettings) {
				if (gs.code == 'S') {
					if (gs.value == 1)
						modeSelect = true;
					else
						modeSelect = false;
				}
			}
			int playerNum = Matchmaking.GetPlayerNumber();
			// In network play, player 1 never lights bank "X1" and player 2 never lights bank
			// "X0"; player 0 and other values change nothing.
			switch (playerNum) {
			case 0:
				break;
			case 1:
				if (mBankID == "X1") {
					modeSelect = false;
				}
				break;
			case 2:
				if (mBankID == "X0") {
					modeSelect = false;
				}
				break;
			default:
				break;
			}
		
			// When modeSelect is false nothing is changed, so the previous light state stays as it
			// was.
			if (modeSelect) {
				mState_1.SetActive (true);
				mState_0.SetActive (false);
			}
		} else {
			mState_1.SetActive(false);
			mState_0.SetActive(true);
		}
	}
}
