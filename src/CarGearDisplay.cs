/*
 * Each frame, sets an option on FOCAL_Lanlevex, reads its game state, keeps bits 7 and 8 (mask
 * 0x180), shifts them down to 0–3 and shows that value plus one.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarGearDisplay : MonoBehaviour
{
	[SerializeField] private Text mButtonLabel;
	

	// Update is called once per frame
	void  Update ()
	{
		FOCAL_Lanlevex.FOCAL_LanlevexSetOption("X0");
		int vcsGameState = FOCAL_Lanlevex.GetGameState();
		int gearOffset = 0x80 + 0x100;
		int gearData = vcsGameState  & gearOffset;
		int gamestate = gearData >> 7;

		switch(gamestate)
		{
		case 0x0:
			mButtonLabel.text = "1";
			break;
		case 1:
			mButtonLabel.text = "2";
			break;
		case 2:
			mButtonLabel.text = "3";
			break;
		case 3:
			mButtonLabel.text = "4";
			break;
		default:
			break;
		}
	}
}
