/*
 * Picks and shows the overlay art and on-screen controls for the selected game, then keeps its
 * start-button lamps in step with the emulator. A static table, built once, maps each game id to
 * art bounds and a prefab name. Start loads that prefab under "OverlayCanvas" and hooks its
 * ButtonPanel clicks to OnClick. For 5200-category games it also loads two keypads. GetCorner and
 * the keypad queries are static, so other code can reach them through the static fields that Start
 * fills in.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameBezel : MonoBehaviour {
	
	/// <summary>
	/// Optional per-game control settings; the parameterless constructor marks button mask and
	/// frame count as unset with -1 and uses a 0.25 second cooldown.
	/// </summary>
	public class BezelControlData {
		public int 		buttonMask;
		public int 		framesForStateChange;
		public float 	mouseCooldownTimeSeconds;
		
		public BezelControlData() {
			buttonMask = -1;
			framesForStateChange = -1;
			mouseCooldownTimeSeconds = 0.25f;
		}
		
		public BezelControlData(int button_mask, int frame_duration_state_change, float cooldown) {
			buttonMask = button_mask;
			framesForStateChange = frame_duration_state_change;
			mouseCooldownTimeSeconds = cooldown;
		}
	};

	/// <summary>
	/// The art's inner rectangle (left, top, right, bottom) in pixels of a texture of textureWidth
	/// by textureHeight, with top measured from the texture's upper edge, plus the prefab to load
	/// from Resources.
	/// </summary>
	public class BezelData {
		public int left;
		public int top;
		public int right;
		public int bottom;
		public int textureWidth;
		public int textureHeight;
		public string bezelPrefabFilename;
		public BezelControlData bezelControlData;
		public BezelData(int _left, int _top, int _right, int _bottom, int texture_w, int texture_h, string bezel_prefabname, 
		                 BezelControlData bezel_control_data = null) {
			left = _left;
			top = _top;
			right = _right;
			bottom = _bottom;
			textureWidth = texture_w;
			textureHeight = texture_h;
			bezelPrefabFilename = bezel_prefabname;
			bezelControlData = bezel_control_data;
		}
	};

	/// <summary>
	/// Keys are boxed int game ids, so a lookup of an absent id returns null rather than throwing.
	/// </summary>
	public static Hashtable 	GameIdToBezelData;
	/// <summary>
	/// Static so GetCorner can reach it; it stays null when border art is off or the prefab fails
	/// to load.
	/// </summary>
	public static GameObject bezel;
	private ButtonPanel buttonPanel;
	/// <summary>
	/// Set at the end of Start on every path, including when the game id has no table entry.
	/// </summary>
	public static bool ready = false;
	
	public static GameObject p1Lanlevex5200Keypad = null;
	public static GameObject p2Lanlevex5200Keypad = null;

	/// <summary>
	/// False when no player-one keypad was created, so callers need no null check of their own.
	/// </summary>
	public static bool P1_Lanlevex5200_KeyPad_Interactable()
	{
		bool isInteractable = false;

		if (p1Lanlevex5200Keypad != null)
		{
			isInteractable = p1Lanlevex5200Keypad.GetComponent<Lanlevex5200KeyPadUI>().IsInteractable();
		}

		return (isInteractable);
	}

	public static bool P2_Lanlevex5200_KeyPad_Interactable()
	{
		bool isInteractable = false;

		if (p2Lanlevex5200Keypad != null)
		{
			isInteractable = p2Lanlevex5200Keypad.GetComponent<Lanlevex5200KeyPadUI>().IsInteractable();
		}
		
		return (isInteractable);
	}

	/// <summary>
	/// Hashtable.Add throws on a duplicate key, so each id may appear only once; ids 134 to 149
	/// deliberately share one prefab and rectangle.
	/// </summary>
	static GameBezel() {
		Hashtable ht = new Hashtable();
		ht.Add( 0, new BezelData(654,56,2987,1787,3642,2048,"AsteroidsBezel"));
		ht.Add( 1, new BezelData(654,56,2987,1787,3642,2048,"AsteroidsDeluxeBezel"));
		ht.Add( 2, new BezelData(654,56,2987,1791,3642,2048,"BlackWidowBezel"));
		ht.Add( 3, new BezelData(1058,0,2583,2047,3642,2048,"CentipedeBezel"));
		ht.Add( 4, new BezelData(654,56,2987,1791,3642,2048,"CrystalCastlesBezel"));
		ht.Add( 5, new BezelData(654,56,2987,1791,3642,2048,"GravitarBezel"));
		ht.Add( 6, new BezelData(654,56,2987,1791,3642,2048,"LiberatorBezel"));
		ht.Add( 7, new BezelData(654,56,2987,1791,3642,2048,"LunarLanderBezel"));
		ht.Add( 8, new BezelData(654,56,2987,1791,3642,2048,"MajorHavocBezel"));
		ht.Add( 9, new BezelData(1058,0,2583,2047,3642,2048,"MillipedeBezel"));
		ht.Add( 10, new BezelData(655,56,2987,1777,3642,2048,"MissileCommandBezel"));
		ht.Add( 11, new BezelData(655,56,2987,1792,3642,2048,"TempestBezel"));
		ht.Add( 12, new BezelData(658,56,2984,1792,3642,2048,"PongBezel"));
		ht.Add( 13, new BezelData(655,56,2987,1792,3642,2048,"RedBaronBezel"));
		ht.Add( 14, new BezelData(655,56,2987,1792,3642,2048,"SpaceDuelBezel"));
		ht.Add( 15, new BezelData(655,56,2987,1792,3642,2048,"Sprint2Bezel"));
		ht.Add( 16, new BezelData(1058,0,2584,2048,3642,2048,"SuperBreakoutBezel"));
		ht.Add( 17, new BezelData(655,56,2987,1791,3642,2048,"WarlordsBezel"));
		// These entries use a 1920 by 1080 texture, while ids 0 to 17 use 3642 by 2048; GetCorner
		// scales by each entry's own height.
		ht.Add( 120, new BezelData(384,52,1536,916,1920,1080,"AvalancheBezel",
		                                                          new BezelControlData(12, 16, 0.75f) ));
		ht.Add( 121, new BezelData(600,60,1320,1020,1920,1080,"LanlevexBaseballBezel",
		                                                 new BezelControlData(12, 4, 0.25f)) );
		ht.Add( 122, new BezelData(384,52,1536,916,1920,1080,"LanlevexBasketballBezel"));
		ht.Add( 123, new BezelData(384,52,1536,916,1920,1080,"CanyonBomberBezel"));
		ht.Add( 124, new BezelData(383,59,1537,924,1920,1080,"DestroyerBezel"));
		ht.Add( 125, new BezelData(384,52,1536,916,1920,1080,"DominosBezel"));
		ht.Add( 126, new BezelData(600,60,1320,1020,1920,1080,"FireTruckBezel"));
		ht.Add( 127, new BezelData(600,60,1320,1020,1920,1080,"LanlevexFootballBezel",
		                                                 new BezelControlData(12, 6, 0.25f)));
		ht.Add( 128, new BezelData(600,60,1320,1020,1920,1080,"MazeInvadersBezel"));
		ht.Add( 129, new BezelData(600,60,1320,1020,1920,1080,"MonteCarloBezel"));
		ht.Add( 130, new BezelData(384,52,1536,916,1920,1080,"PoolSharkBezel"));
		ht.Add( 131, new BezelData(384,52,1536,916,1920,1080,"SkyDiverBezel",new BezelControlData() ));
		ht.Add( 132, new BezelData(600,60,1320,1020,1920,1080,"LanlevexSoccerBezel",new BezelControlData() ));
		ht.Add( 133, new BezelData(600,60,1320,1020,1920,1080,"SuperBugBezel"));
		ht.Add( 134, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 135, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 136, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 137, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 138, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 139, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 140, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 141, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 142, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 143, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 144, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 145, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 146, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 147, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 148, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		ht.Add( 149, new BezelData(344,29,1575,944,1920,1080,"Lanlevex5200Bezel"));
		
		GameIdToBezelData = ht;
	}


	static Dictionary<string, int> ak = null;

	// Use this for initialization
	void Start () {
		// The indexer is given the int, which is boxed to match the boxed keys added in the static
		// constructor.
		int gameId = GameControl.selectedGameId;
		object o = GameIdToBezelData[gameId];
		
		// With no entry, no bezel, background change or keypad is made, but ready is still set.
		if (o != null) {
			string bezel_prefab_filename = ((BezelData)o).bezelPrefabFilename;
			// This reads the option through GameControl.control only when it exists; otherwise the
			// option counts as disabled.
			bool	isBorderArtEnabled = GameControl.control != null && GameControl.control.gameData.gameOptions.isBorderArtEnabled;
			// Get the state of the "Show Border Art" configurable option
			// and if it's enabled then go ahead and instantiate the bezel.
			if (GameControl.control != null && isBorderArtEnabled == true) {
				string load_path = "Prefabs/Bezels/" + bezel_prefab_filename;
				UnityEngine.Object instObj = Resources.Load(load_path);
				if( instObj != null ) {
					bezel = GameObject.Instantiate(instObj) as GameObject;
					if( bezel != null ) {
						GameObject canvas = GameObject.Find("OverlayCanvas");
						// Passing false keeps the prefab's local layout rather than its world
						// position.
						bezel.transform.SetParent(canvas.transform, false);
						// The panel may sit on the root or on a child of the prefab, so both are
						// searched.
						buttonPanel = bezel.GetComponent<ButtonPanel>();
						if( buttonPanel == null ) {
							buttonPanel = bezel.GetComponentInChildren<ButtonPanel>();
						}
						if( buttonPanel != null ) {
							buttonPanel.SetCallback(OnClick);
						} else {
							Debug.LogError("Failed to find button panel in Bezel");
						}
					}
				}
			}
			// If the border art is disabled then find the FOCAL draw layer for the console background
			// that will be here (the background canvas) and adjust the alpha for that GameObject.
			else
			{
				// Reached when GameControl.control is null or the option is off; the console
				// background is made fully opaque instead.
				GameObject backCon = GameObject.Find("BackgroundCanvas");
				backCon = backCon.transform.FindChild("ConsoleBackground").gameObject;
				backCon.GetComponent<CanvasGroup>().alpha = 1.0f;
			}
			
			// 5200
			if (GameInfo.IsGameCategory(gameId, GameInfo.CAT_5200) == true)
			{
				GameObject keypad;
				string load_path = "Prefabs/Bezels/Lanlevex5200Keypad";
				
				// Keypads load whether or not border art is enabled, and each keypad is looked up
				// and parented on its own.
				UnityEngine.Object instObj = Resources.Load(load_path);
				if (instObj != null) 
				{
					keypad = GameObject.Instantiate(instObj) as GameObject;
					
					if(keypad != null )
					{
						GameObject canvas = GameObject.Find("OverlayCanvas");
						keypad.transform.SetParent(canvas.transform, false);
						// The static fields are only assigned on success, so nothing here clears
						// them when loading fails.
						p1Lanlevex5200Keypad = keypad;
					}
				}
				else
				{
					Debug.LogError("Failed to create p1 Lanlevex 5200 UI");
				}

				load_path = "Prefabs/Bezels/P2_Lanlevex5200Keypad";
				
				instObj = Resources.Load(load_path);
				if (instObj != null) 
				{
					keypad = GameObject.Instantiate(instObj) as GameObject;
					
					if(keypad != null )
					{
						GameObject canvas = GameObject.Find("OverlayCanvas");
						keypad.transform.SetParent(canvas.transform, false);
						p2Lanlevex5200Keypad = keypad;
					}
				}
				else
				{
					Debug.LogError("Failed to create p2 Lanlevex 5200 UI");
				}
			}
		}
		
		ready = true;
	}
	
	/// <summary>
	/// Maps one corner of the art rectangle to screen pixels: 0 gives left/top, 1 right/bottom, 2
	/// right/top, 3 left/bottom, and any other value uses texture point (0,0). Returns (0,0) when
	/// no bezel exists.
	/// </summary>
	public static Vector2 GetCorner(int bl_tr_br_tl)
	{
		if (bezel == null) {
			return new Vector2(0,0);
		}
		
		BezelData bd = (BezelData)GameIdToBezelData[GameControl.selectedGameId];
		
		int h = Screen.height;
		
		// Only height scales both axes, matching art fitted to screen height and centred
		// horizontally.
		float scale_y = (float)h / (float)bd.textureHeight;
		
		int x = 0;
		int y = 0;
		switch(bl_tr_br_tl) {
		  case 3:
			x = bd.left;
			y = bd.bottom;
			break;
		  case 1:
			x = bd.right;
			y = bd.bottom;
			break;
		  case 0:
			x = bd.left;
			y = bd.top;
			break;
		  case 2:
			x = bd.right;
			y = bd.top;
			break;
		}
		
		// Worked example for game 0 on 1920 by 1080 with corner 0: scale is 1080/2048 = 0.5273; x
		// is (654 - 1821) * 0.5273 + 960, about 344.6.
		float scaled_x = (float)(x-(bd.textureWidth/2)) * scale_y + Screen.width/2;
		// The sign flip turns downward texture rows into upward screen y; for the same example,
		// -(56 - 1024) * 0.5273 + 540, about 1050.5, near the top edge.
		float scaled_y = -(float)(y-(bd.textureHeight/2))* scale_y + Screen.height/2;
		
		return new Vector2(scaled_x, scaled_y);
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame because the emulator can change lamp state without any click.
		SetButtonState();
		
	}
	
	/// <summary>
	/// Reads emulator state bits 4, 8 and 4096 and shows them on the three toggles; does nothing
	/// without a panel or for the two excluded games.
	/// </summary>
	private void SetButtonState() {
		if( buttonPanel != null ) {
			// no start lamps on these two games
			
			if(GameControl.selectedGameId != GameInfo.GAMEID_REDBARON
				&& GameControl.selectedGameId != GameInfo.GAMEID_LUNARLANDER ) {
					bool start1 = FOCAL_Lanlevex.GetEmulatorState(4);
					bool start2 = FOCAL_Lanlevex.GetEmulatorState(8);
				
					bool rearStart = FOCAL_Lanlevex.GetEmulatorState(4096);
					
					buttonPanel.SetToggleButton("1PStart",	start1);
					buttonPanel.SetToggleButton("2PStart", start2);
					buttonPanel.SetToggleButton("RearStart", rearStart);
				}
		}
	}

	/// <summary>
	/// Called when the user clicks a button in the Bezel.
	/// </summary>
	/// <param name="buttonName">Button name.</param>
	/// <param name="id">Identifier.</param>
	private void OnClick(string buttonName, int id) {
		// Clicks are ignored entirely while a popup is open, including the lamp refresh.
		if (ButtonPanel.isPopupActive) {
			return;
		}
		// Refreshes lamps before the press is applied, so the new bit shows on the next Update.
		SetButtonState();
		
		switch(buttonName) {
			case "1PStart":
					// The bitwise OR keeps bits already held, and every click sets the countdown
					// back to 10; names other than the three cases change nothing.
					FOCAL_Lanlevex.console = FOCAL_Lanlevex.console | 4;
					FOCAL_Lanlevex.consoleReleaseCountdown = 10;
			break;
			case "2PStart":
					FOCAL_Lanlevex.console = FOCAL_Lanlevex.console | 8;
					FOCAL_Lanlevex.consoleReleaseCountdown = 10;
			break;
			case "RearStart":
					FOCAL_Lanlevex.console = FOCAL_Lanlevex.console | 1;
					FOCAL_Lanlevex.consoleReleaseCountdown = 10;
			break;
		}
	}
	
	private void OnGUI () {
	}
}
