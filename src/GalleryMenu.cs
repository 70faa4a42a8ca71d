/*
 * Shows a zoomable, pannable slideshow of images for the currently selected game inside a UI
 * panel. Update first waits for the panel's child objects, then calls Initialize to build a
 * filename list from the static tables. Loading starts only after the show animation finishes, and
 * CheckAsynchronousLoad then advances one image per step across frames. Once every image is built,
 * image 0 fades in. Keyboard, controller and mouse input then route through OnClick and the scroll
 * helpers, which share imageSet, imageIndex and each image's zoom state. Back plays the hide
 * animation, after which the object and its textures are destroyed.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// There is no Awake or Start, so all setup is deferred to Update. The first frames that find the
/// expected child objects call Initialize once, guarded by isReady. Every later frame drives
/// loading, transitions and input.
/// </summary>
public class GalleryMenu : MonoBehaviour {
	/// <summary>
	/// Pairs a numeric game index, compared against GameControl.selectedGameId, with the string key
	/// that appears after '@' in galleryItems.
	/// </summary>
	private class GalleryIDMap {
		public uint gameIndex;
		public string id;
		public GalleryIDMap(uint index, string id) {
			this.gameIndex = index;
			this.id = id;
		}
	}

	/// <summary>
	/// Runtime state for one loaded image. An instance is created in CheckAsynchronousLoad just
	/// before its file is requested. Its imageObject and tex stay null until that file has been
	/// decoded and attached.
	/// </summary>
	private class GalleryImage {
		public GameObject imageObject;
		public Vector2 normalSize;          // The size of the raw image, without scale
		/// <summary>
		/// The stored value is the full excess of the scaled image over its fitted size.
		/// SetImageScrollDistance allows half of it on each side of centre.
		/// </summary>
		public Vector2 scrollLimit;         // Max mouse scroll, based on current scale
		public float minimumZoom;           // The scale to fit the image to the panel
		public float maximumZoom;           // Always twice the minimum
		/// <summary>
		/// OnClick steps this in tenths and snaps it to exactly 0.0 or 1.0 at the ends. The
		/// button-enable checks compare against those exact values.
		/// </summary>
		public float zoomLevel;             // 0: minimum scale, 1: maximum scale
		/// <summary>
		/// Textures built at runtime with new Texture2D are not owned by imageObject. Update
		/// destroys them separately once the hide animation finishes.
		/// </summary>
		public Texture2D tex;
	}

	/// <summary>
	/// Looked up linearly by Initialize and GameHasGalleryAssets, and the first entry whose
	/// gameIndex matches wins. An index missing from this table leaves the key empty, so no '@'
	/// marker matches and the game gets none of its own images.
	/// </summary>
	private static GalleryIDMap[] galleryIDMaps = {
		new GalleryIDMap(15, "sprint2"),
		new GalleryIDMap(54, "race"),
		new GalleryIDMap(18, "advnture"),
		new GalleryIDMap(19, "airseabt"),
		new GalleryIDMap(1, "asd"),
		new GalleryIDMap(20, "asteroid"),
		new GalleryIDMap(0, "ast"),
		new GalleryIDMap(3, "cnt"),
		new GalleryIDMap(29, "casino"),
		new GalleryIDMap(30, "centiped"),
		new GalleryIDMap(32, "circatri"),
		new GalleryIDMap(34, "combat"),
		new GalleryIDMap(35, "combat2"),
		new GalleryIDMap(4, "crs"),
		new GalleryIDMap(37, "cryscast"),
		new GalleryIDMap(38, "demondim"),
		new GalleryIDMap(39, "dsrtfalc"),
		new GalleryIDMap(41, "doubdunk"),
		new GalleryIDMap(14, "spd"),
		new GalleryIDMap(46, "football"),
		new GalleryIDMap(47, "basmath"),
		new GalleryIDMap(48, "golf"),
		new GalleryIDMap(5, "grv"),
		new GalleryIDMap(49, "grav2600"),
		new GalleryIDMap(51, "haunthse"),
		new GalleryIDMap(52, "homerun"),
		new GalleryIDMap(6, "lib"),
		new GalleryIDMap(7, "lun"),
		new GalleryIDMap(92, "3d_tic"),
		new GalleryIDMap(24, "black_j"),
		new GalleryIDMap(25, "bowling"),
		new GalleryIDMap(27, "breakout"),
		new GalleryIDMap(28, "canyonb"),
		new GalleryIDMap(33, "codebrk"),
		new GalleryIDMap(40, "dodge_em"),
		new GalleryIDMap(45, "flagcap"),
		new GalleryIDMap(36, "concentr"),
		new GalleryIDMap(53, "human_cb"),
		new GalleryIDMap(55, "mazecrz"),
		new GalleryIDMap(59, "nightdrv"),
		new GalleryIDMap(61, "outlaw"),
		new GalleryIDMap(62, "quadrun"),
		new GalleryIDMap(70, "rs_volly"),
		new GalleryIDMap(82, "steplchs"),
		new GalleryIDMap(75, "skydiver"),
		new GalleryIDMap(76, "slotmach"),
		new GalleryIDMap(90, "surround"),
		new GalleryIDMap(98, "sq_water"),
		new GalleryIDMap(93, "vidcheck"),
		new GalleryIDMap(8, "hvc"),
		new GalleryIDMap(84, "stunt"),
		new GalleryIDMap(10, "msc"),
		new GalleryIDMap(9, "mil"),
		new GalleryIDMap(56, "milliped"),
		new GalleryIDMap(57, "min_golf"),
		new GalleryIDMap(58, "misscomm"),
		new GalleryIDMap(60, "ofthwall"),
		new GalleryIDMap(12, "png"),
		new GalleryIDMap(63, "radarlok"),
		new GalleryIDMap(64, "rs_baseb"),
		new GalleryIDMap(65, "rs_basket"),
		new GalleryIDMap(69, "rstennis"),
		new GalleryIDMap(13, "red"),
		new GalleryIDMap(67, "rs_footb"),
		new GalleryIDMap(71, "rethaunt"),
		new GalleryIDMap(72, "SaveMary_NTSC"),
		new GalleryIDMap(16, "spb"),
		new GalleryIDMap(77, "slotrace"),
		new GalleryIDMap(78, "spacewar"),
		new GalleryIDMap(79, "sprntmas"),
		new GalleryIDMap(42, "sq_earth"),
		new GalleryIDMap(80, "starraid"),
		new GalleryIDMap(81, "starship"),
		new GalleryIDMap(83, "stlrtrak"),
		new GalleryIDMap(85, "streetrc"),
		new GalleryIDMap(86, "subcmdr"),
		new GalleryIDMap(88, "superbrk"),
		new GalleryIDMap(87, "sprbaseb"),
		new GalleryIDMap(89, "sprfootb"),
		new GalleryIDMap(44, "sq_fire"),
		new GalleryIDMap(11, "tmp"),
		new GalleryIDMap(91, "tmp2600"),
		new GalleryIDMap(95, "vid_olym"),
		new GalleryIDMap(94, "vidchess"),
		new GalleryIDMap(96, "vidpin"),
		new GalleryIDMap(17, "war"),
		new GalleryIDMap(97, "warl2600"),
		new GalleryIDMap(2, "bkw"),
		new GalleryIDMap(99, "yar_rev"),
		new GalleryIDMap(68, "rssoccer"),
		new GalleryIDMap(31, "pelesocr"),
		new GalleryIDMap(26, "braingms"),
		new GalleryIDMap(73, "secretq"),
		new GalleryIDMap(74, "sentinel"),
		new GalleryIDMap(22, "backgamn"),
		new GalleryIDMap(23, "basketbl"),
		new GalleryIDMap(43, "fatalrun"),
		new GalleryIDMap(50, "hangman"),
		new GalleryIDMap(21, "vidcube"),
		new GalleryIDMap(66, "rsboxing"),
		new GalleryIDMap(100, "air_raiders"),
		new GalleryIDMap(101, "armor_ambush"),
		new GalleryIDMap(102, "astroblast"),
		new GalleryIDMap(103, "dark_cavern"),
		new GalleryIDMap(104, "frogs_n_flies"),
		new GalleryIDMap(105, "int_soccer"),
		new GalleryIDMap(106, "sea_battle"),
		new GalleryIDMap(107, "space_attack"),
		new GalleryIDMap(108, "star_strike"),
		new GalleryIDMap(109, "sc_baseball"),
		new GalleryIDMap(110, "sc_football"),
		new GalleryIDMap(111, "swordfight"),
		new GalleryIDMap(112, "adventureii"),
		new GalleryIDMap(113, "aquaventure"),
		new GalleryIDMap(114, "frog_pond"),
		new GalleryIDMap(115, "holey_moley"),
		new GalleryIDMap(116, "motorodeo"),
		new GalleryIDMap(117, "saboteur"),
		new GalleryIDMap(118, "wizard"),
		new GalleryIDMap(119, "yars_return"),
		new GalleryIDMap(134, "asteroids5200"),
		new GalleryIDMap(135, "centipede5200"),
		new GalleryIDMap(136, "countermeasure5200"),
		new GalleryIDMap(137, "final_legacy5200"),
		new GalleryIDMap(138, "micro-gammon5200"),
		new GalleryIDMap(139, "millipede5200"),
		new GalleryIDMap(140, "miniature_golf5200"),
		new GalleryIDMap(141, "missile_command5200"),
		new GalleryIDMap(142, "rs_baseball5200"),
		new GalleryIDMap(143, "rs_basketball5200"),
		new GalleryIDMap(144, "rs_football5200"),
		new GalleryIDMap(145, "rs_soccer5200"),
		new GalleryIDMap(146, "rs_tennis5200"),
		new GalleryIDMap(147, "star_raiders5200"),
		new GalleryIDMap(148, "superbreakout5200"),
		new GalleryIDMap(149, "xari_arena5200"),
	};

	private static string[] galleryItems = { "@tmp2600",
		"G_temp2600", "@rethaunt", "G_ret2hh", "@rs_basket", "G_rsbasket", "@combat2", "G_combat2", "@sprint2", "Sprint-2-front", "Sprint-2-back",
		"@race", "Race---front", "Race---page-1-and-2", "Race---page-3-and-4", "Race---page-5-and-6", "Race---page-7", "@advnture",
		"g_adventure manual - cover", "g_adventure manual - pp 1-2", "g_adventure manual - pp 3-4", "g_adventure manual - pp 5-6", "g_adventure manual - pp 7", "@airseabt",
		"g_air sea manual - cover", "g_air sea manual - pp 1-2", "g_air sea manual - pp 3-4", "g_air sea manual - pp 5-6", "g_air sea manual - pp 7-8", "g_air sea manual - pp 9-10", "G_air sea manual - pp 11",
		"@asd", "g_astd01", "g_astd02", "g_astd03a", "g_astd03b", "g_astd04a", "g_astd04b", "g_astd05", "g_astd06", "g_astd07",
		"g_asteroids deluxe cover", "@asteroid", "g_asteroids manual - back", "g_asteroids manual - cover", "g_asteroids manual - pp 1-2", "g_asteroids manual - pp 3-4", "g_asteroids manual - pp 5-6",
		"@ast", "g_astr01", "g_astr02", "g_astr20", "g_astr21", "g_astr24", "g_astr25", "@cnt", "g_astr26",
		"@casino", "g_casino-outside", "g_casino-1-2", "g_casino-3-4", "g_casino-5-6", "g_casino-7-8", "g_casino-9-10", "g_casino-11",
		"@cnt", "g_cent01", "g_cent02", "g_cent18", "g_cent19", "g_cent21", "g_cent22", "g_cent34", "g_cent35", "g_cent38",
		"@centiped", "g_centipede manual - cover", "g_centipede manual - pp 1-2", "g_centipede manual - pp 3-4", "g_centipede manual - pp 5-6", "g_centipede manual - pp 7-8", "g_centipede manual - pp 9-10",
		"@circatri", "g_circus cover", "g_circus contents", "g_circus 01 02", "g_circus 03 04", "g_circusatari-inside", "g_circusatari-outside",
		"@combat", "g_combat manual - cover", "g_combat manual - pp 1-2", "g_combat manual - pp 3-4", "g_combat manual - pp 5-6",
		"@crs", "g_crys06", "g_crys07a", "g_crys07b", "g_crys08", "g_crys09", "g_crys10", "g_crys11",
		"@cryscast", "g_crystalcastles-inside", "g_crystalcastles-outside",
		"@demondim", "g_demons1", "g_demons2", "g_demons3", "g_demons4", "g_demons5", "g_demons6",
		"@dsrtfalc", "g_desertfalcon1", "g_desertfalcon-inside", "g_desertfalcon2",
		"@doubdunk", "g_doubledunk1", "g_doubledunk-inside", "g_doubledunk2",
		"@spd", "g_duel1", "g_duel10", "g_duel11", "g_duel3", "g_duel6", "g_duel7", "g_duel8", "g_duel9",
		"@football", "g_football-inside", "g_football-outside", "g_football_03_04", "g_football_05_06", "g_football_07_08", "g_football_contents", "g_football_cover",
		"@basmath", "g_funwithnumbers1", "g_funwithnumbers2", "g_fun withnumbers3", "g_funwithnumbers4",
		"@golf", "g_golf-1-2", "g_golf-3-4", "g_golf-5-6", "g_golf-cover",
		"@grv", "g_grav07", "g_grav08", "g_grav09", "g_grav10", "g_grav11", "g_grav13", "g_grav14a", "g_grav14b", "g_grav14c", "g_grav14d", "g_gravitar cover",
		"@grav2600", "g_gravitar-inside", "g_gravitar-outside",
		"@haunthse", "g_hauntedh cover", "g_hauntedh contents", "g_hauntedh 01 02", "g_hauntedh 03 04", "g_hauntedh 05 06", "g_hauntedh 07 08", "g_hauntedh 09 10", "g_hauntedh 11 12",
		"@homerun", "g_homerun-inside", "g_homerun-outside",
		"@lib", "g_liberator front", "g_liberator dual", "g_liberator left", "g_liberator right", "g_liberator back", "g_liberator cabinet", "g_liberator marquee",
		"@lun", "g_lunar lander console", "g_lunar lander front", "g_lunar lander back", "g_lunar lander marquee", "g_lunar lander side",
		"@3d_tic", "g_m_3dtictactoe_black_1", "g_m_3dtictactoe_black_2", "g_m_3dtictactoe_black_3", "g_m_3dtictactoe_black_4", "g_m_3dtictactoe_black_5", "g_m_3dtictactoe_black_6", "g_m_3dtictactoe_black_7", "g_m_3dtictactoe_black_8",
		"@black_j", "g_m_blackjack_black_1", "g_m_blackjack_black_2", "g_m_blackjack_black_3", "g_m_blackjack_black_4_5", "g_m_blackjack_black_6", "g_m_blackjack_black_7", "g_m_blackjack_black_8",
		"@bowling", "g_m_bowling_black_1", "g_m_bowling_black_2", "g_m_bowling_black_3", "g_m_bowling_black_4", "g_m_bowling_black_5", "g_m_bowling_black_6", "g_m_bowling_black_7", "g_m_bowling_black_8",
		"@breakout", "g_m_breakout_black_1", "g_m_breakout_black_2", "g_m_breakout_black_3", "g_m_breakout_black_4", "g_m_breakout_black_5", "g_m_breakout_black_6", "g_m_breakout_black_7", "g_m_breakout_black_8", "g_m_breakout_black_9", "g_m_breakout_black_10", "g_m_breakout_black_11", "g_m_breakout_black_12",
		"@canyonb", "g_m_canyonbomber_black_1", "g_m_canyonbomber_black_2", "g_m_canyonbomber_black_3", "g_m_canyonbomber_black_4", "g_m_canyonbomber_black_5", "g_m_canyonbomber_black_6", "g_m_canyonbomber_black_7", "g_m_canyonbomber_black_8",
		"@codebrk", "g_m_codebreaker_black_1", "g_m_codebreaker_black_2", "g_m_codebreaker_black_3", "g_m_codebreaker_black_4", "g_m_codebreaker_black_5", "g_m_codebreaker_black_6", "g_m_codebreaker_black_7", "g_m_codebreaker_black_8", "g_m_codebreaker_black_9", "g_m_codebreaker_black_10", "g_m_codebreaker_black_11", "g_m_codebreaker_black_12",
		"@dodge_em", "g_m_dodgeem_black_1", "g_m_dodgeem_black_2", "g_m_dodgeem_black_3", "g_m_dodgeem_black_4", "g_m_dodgeem_black_5", "g_m_dodgeem_black_6",
		"@flagcap", "g_m_flagcapture_black_1", "g_m_flagcapture_black_2", "g_m_flagcapture_black_3", "g_m_flagcapture_black_4", "g_m_flagcapture_black_5", "g_m_flagcapture_black_6", "g_m_flagcapture_black_7", "g_m_flagcapture_black_8",
		"@concentr", "g_m_gameofconcentration_black_1", "g_m_gameofconcentration_black_2", "g_m_gameofconcentration_black_3", "g_m_gameofconcentration_black_4", "g_m_gameofconcentration_black_5", "g_m_gameofconcentration_black_6",
		"@human_cb", "g_m_humancannonball_black_1", "g_m_humancannonball_black_2", "g_m_humancannonball_black_3", "g_m_humancannonball_black_4", "g_m_humancannonball_black_5", "g_m_humancannonball_black_6",
		"@mazecrz", "g_m_mazecraze_black_1", "g_m_mazecraze_black_2", "g_m_mazecraze_black_3", "g_m_mazecraze_black_4", "g_m_mazecraze_black_5", "g_m_mazecraze_black_6", "g_m_mazecraze_black_7", "g_m_mazecraze_black_8",
		"@nightdrv", "g_m_nightdriver_black_1", "g_m_nightdriver_black_2", "g_m_nightdriver_black_3", "g_m_nightdriver_black_4", "g_m_nightdriver_black_5", "g_m_nightdriver_black_6",
		"@outlaw", "g_m_outlaw_black_1", "g_m_outlaw_black_2", "g_m_outlaw_black_3", "g_m_outlaw_black_4", "g_m_outlaw_black_5", "g_m_outlaw_black_6", "g_m_outlaw_black_7", "g_m_outlaw_black_8",
		"@quadrun", "g_m_quadrun_1", "g_m_quadrun_2_3", "g_m_quadrun_4",
		"@rs_volly", "g_m_realsportsvolleyball_intl_1", "g_m_realsportsvolleyball_intl_3", "g_m_realsportsvolleyball_intl_4", "g_m_realsportsvolleyball_intl_5", "g_m_realsportsvolleyball_intl_6", "g_m_realsportsvolleyball_intl_7", "g_m_realsportsvolleyball_intl_8", "g_m_realsportsvolleyball_intl_9", "g_m_realsportsvolleyball_intl_10", "g_m_realsportsvolleyball_intl_11", "g_m_realsportsvolleyball_intl_12", "g_m_realsportsvolleyball_intl_13", "g_m_realsportsvolleyball_intl_14", "g_m_realsportsvolleyball_intl_15", "g_m_realsportsvolleyball_intl_16",
		"@steplchs", "g_m_sears_steeplechase_1", "g_m_sears_steeplechase_3", "g_m_sears_steeplechase_4", "g_m_sears_steeplechase_5", "g_m_sears_steeplechase_6", "g_m_sears_steeplechase_7", "g_m_sears_steeplechase_8", "g_m_sears_steeplechase_9", "g_m_sears_steeplechase_10",
		"@skydiver", "g_m_skydiver_black_1", "g_m_skydiver_black_2", "g_m_skydiver_black_3", "g_m_skydiver_black_4", "g_m_skydiver_black_5", "g_m_skydiver_black_6",
		"@slotmach", "g_m_slotmachine_black_1", "g_m_slotmachine_black_2", "g_m_slotmachine_black_3", "g_m_slotmachine_black_4", "g_m_slotmachine_black_5", "g_m_slotmachine_black_6",
		"@surround", "g_m_surround_black_1", "g_m_surround_black_2", "g_m_surround_black_3", "g_m_surround_black_4", "g_m_surround_black_5", "g_m_surround_black_6",
		"@sq_water", "g_m_swordquestwaterworld_1", "g_m_swordquestwaterworld_2", "g_m_swordquestwaterworld_3", "g_m_swordquestwaterworld_4", "g_m_swordquestwaterworld_5",
		"@vidcheck", "g_m_videocheckers_black_1", "g_m_videocheckers_black_2", "g_m_videocheckers_black_3", "g_m_videocheckers_black_4", "g_m_videocheckers_black_5", "g_m_videocheckers_black_6", "g_m_videocheckers_black_7", "g_m_videocheckers_black_8", "g_m_videocheckers_black_9", "g_m_videocheckers_black_10", "g_m_videocheckers_black_11", "g_m_videocheckers_black_12",
		"@hvc", "g_major havoc flyer", "g_major havoc back", "g_major havoc front",
		"@stunt", "g_stunt",
		"@msc", "g_mcom01", "g_mcom10", "g_mcom13", "g_mcom14", "g_mcom15", "g_mcom16",
		"@mil", "g_mill08", "g_mill09", "g_mill10", "g_mill11a", "g_mill11b", "g_mill11c", "g_mill11d",
		"@milliped", "g_millipede-back", "g_millipede-cover",
		"@min_golf", "g_minigolf-inside", "g_minigolf-outside",
		"@misscomm", "g_missile command manual - cover", "g_missile command manual - pp 1-2", "g_missile command manual - pp 3-4", "g_missile command manual - pp 5-6", "g_missile command manual - back page (of english section)",
		"@ofthwall", "g_offthewall0", "g_offthewall-inside", "g_offthewall4", "g_offthewall5",
		"@png", "g_pong01", "g_pong02", "g_pong03", "g_pong04", "g_pong05", "g_pong06",
		"@radarlok", "g_radarlock1", "g_radarlock2", "g_radarlock3", "g_radarlock4", "g_radarlock5", "g_radarlock6", "g_radarlock7", "g_radarlock8",
		"@rs_baseb", "g_realsportsbaseball1", "g_realsportsbaseball2", "g_realsportsbaseball3", "g_realsportsbaseball4", "g_realsportsbaseball5", "g_realsportsbaseball6",
		"@rstennis", "g_realsportstennis1", "g_realsportstennis2", "g_realsportstennis3", "g_realsportstennis4", "g_realsportstennis5", "g_realsportstennis6",
		"@red", "g_red baron 1", "g_red baron 2", "g_red baron combo", "g_red baron front",
		"@rs_footb", "g_rsfoot1", "g_rsfoot2", "g_rsfoot3", "g_rsfoot4", "g_rsfoot5", "g_rsfoot6",
		"@SaveMary_NTSC", "g_savemary1",
		"@spb", "g_sbrk11", "g_sbrk12",
		"@slotrace", "g_slotracers-inside", "g_slotracers-outside",
		"@spacewar", "g_spacewar cover", "g_spacewar contents", "g_spacewar 01 02", "g_spacewar 03 04", "g_spacewar 05 06", "g_spacewar 07 08", "g_spacewar-outside", "g_spacewar-1-2", "g_spacewar-3-4", "g_spacewar-5-6", "g_spacewar-7-8", "g_spacewar-9-10", "G_spacewar-11",
		"@sprntmas", "g_sprintmaster1", "g_sprintmaster2",
		"@sq_earth", "g_sqew-cover", "g_sqew-1-2", "g_sqew-3-4", "g_sqew-5-6", "g_sqew-7-8", "g_sqew-9-10", "g_sq-challenge-1", "g_sq-challenge-2",
		"@starraid", "g_star raiders manual - cover", "g_star raiders manual - pp 1-2", "g_star raiders manual - pp 11-12", "g_star raiders manual - pp 13-14", "g_star raiders manual - pp 15-16", "G_star raiders manual - pp 16", "g_star raiders manual - pp 17-18", "g_star raiders manual - pp 3-4", "g_star raiders manual - pp 5-6", "g_star raiders manual - pp 7-8", "g_star raiders manual - pp 9-10",
		"@starship", "g_star ship manual - cover", "g_star ship manual - pp 1-2", "g_star ship manual - pp 3-4", "g_star ship manual - pp 5-6", "g_star ship manual - pp 7-8", "g_star ship manual - pp 9-10", "G_star ship manual - pp 11",
		"@steplchs", "g_steeplechase1", "g_steeplechase2", "g_steeplechase3", "g_steeplechase4", "g_steeplechase5", "g_steeplechase6",
		"@stlrtrak", "g_stellartrack-cover", "g_stellartrack-1-2", "g_stellartrack-3-4", "g_stellartrack-5-6", "g_stellartrack-7-8", "g_stellartrack-9-10", "g_stellartrack-11-12", "g_stellartrack-13-14", "g_stellartrack-15-16", "g_stellartrack-17",
		"@streetrc", "g_streetracer_black1", "g_streetracer_black2", "g_streetracer_black3", "g_streetracer_black4", "g_streetracer_black5", "g_streetracer_black6", "g_streetracer_white1", "g_streetracer_white2", "g_streetracer_white3", "g_streetracer_white4", "g_streetracer_white5", "g_streetracer_white6",
		"@subcmdr", "g_submarinecommander1", "g_submarinecommander2", "g_submarinecommander3", "g_submarinecommander4", "g_submarinecommander5", "g_submarinecommander6",
		"@superbrk", "g_super breakout manual - cover", "g_super breakout manual - pp 1-2", "g_super breakout manual - pp 3-4", "g_super breakout manual - pp 5-6", "g_super breakout manual - pp 7-8", "g_super breakout manual - back page (of english section)",
		"@sprbaseb", "g_superbaseball0", "g_superbaseball-inside", "g_superbaseball3",
		"@sprfootb", "g_superfootball-cover", "g_superfootball-1-2", "g_superfootball-11-12", "g_superfootball-13", "g_superfootball-3-4", "g_superfootball-5-6", "g_superfootball-7-8", "g_superfootball-9-10",
		"@sq_fire", "g_swordquest fire cover", "g_swordquest fire contents", "g_swordquest fire 01 02", "g_swordquest fire 03 04", "g_swordquest fire 05 06", "g_swordquest fire 07 08",
		"@tmp", "g_temp01", "g_temp02", "g_temp03", "g_temp05", "g_temp06", "g_temp08", "g_temp09", "g_temp10", "g_temp11", "g_temp12", "g_temp19", "g_temp20", "g_temp21",
		"@vid_olym", "g_pong_sports_manual_cover", "g_video olympics manual - pp 1-2", "g_video olympics manual - pp 3-4", "g_video olympics manual - pp 5-6", "g_pong_sports_manual_p7", "g_video olympics manual - pp 9-10", "g_video olympics manual - pp 11-12", "g_video olympics manual - pp 13-14",
		"@vidchess", "g_videochess0", "g_videochess1", "g_videochess2", "g_videochess3", "g_videochess4", "g_videochess5", "g_videochess6", "g_videochess7",
		"@vidpin", "g_videopinball1", "g_videopinball2", "g_videopinball3", "g_videopinball4", "g_videopinball5", "g_videopinball6",
		"@war", "g_warl06",
		"@warl2600", "g_warlords-cover", "g_warlords-1-2", "g_warlords-3-4", "g_warlords-5-6", "g_warlords-7-8", "g_warlords-9-10", "G_warlords-11",
		"@bkw", "g_widow1", "g_widow2", "g_widow3", "g_widow5",
		"@yar_rev", "g_yars' revenge manual - cover", "g_yars' revenge manual - pp 1-2", "g_yars' revenge manual - pp 3-4", "g_yars' revenge manual - pp 5-6", "g_yars' revenge manual - pp 7-8", "g_yars' revenge manual - pp 9-10",
		"@sq_earth",
		"g_sq_earth_comic_01", "g_sq_earth_comic_02", "g_sq_earth_comic_03", "g_sq_earth_comic_04", "g_sq_earth_comic_05", "g_sq_earth_comic_06", "g_sq_earth_comic_07", "g_sq_earth_comic_08", "g_sq_earth_comic_09", "g_sq_earth_comic_10", "g_sq_earth_comic_11", "g_sq_earth_comic_12", "g_sq_earth_comic_13", "g_sq_earth_comic_14", "g_sq_earth_comic_15", "g_sq_earth_comic_16", "g_sq_earth_comic_17", "g_sq_earth_comic_18", "g_sq_earth_comic_19", "g_sq_earth_comic_20", "g_sq_earth_comic_21", "g_sq_earth_comic_22", "g_sq_earth_comic_23", "g_sq_earth_comic_24", "g_sq_earth_comic_25", "g_sq_earth_comic_26", "g_sq_earth_comic_27", "g_sq_earth_comic_28", "g_sq_earth_comic_29", "g_sq_earth_comic_30", "g_sq_earth_comic_31", "g_sq_earth_comic_32", "g_sq_earth_comic_33", "g_sq_earth_comic_34", "g_sq_earth_comic_35", "g_sq_earth_comic_36", "g_sq_earth_comic_37", "g_sq_earth_comic_38", "g_sq_earth_comic_39", "g_sq_earth_comic_40", "g_sq_earth_comic_41", "g_sq_earth_comic_42", "g_sq_earth_comic_43", "g_sq_earth_comic_44", "g_sq_earth_comic_45", "g_sq_earth_comic_46", "g_sq_earth_comic_47", "g_sq_earth_comic_48", "g_sq_earth_comic_49", "g_sq_earth_comic_50", "g_sq_earth_comic_51", "g_sq_earth_comic_52",
		"@sq_fire",
		"g_sq_fire_comic_01", "g_sq_fire_comic_02", "g_sq_fire_comic_03", "g_sq_fire_comic_04", "g_sq_fire_comic_05", "g_sq_fire_comic_06", "g_sq_fire_comic_07", "g_sq_fire_comic_08", "g_sq_fire_comic_09", "g_sq_fire_comic_10", "g_sq_fire_comic_11", "g_sq_fire_comic_12", "g_sq_fire_comic_13", "g_sq_fire_comic_14", "g_sq_fire_comic_15", "g_sq_fire_comic_16", "g_sq_fire_comic_17", "g_sq_fire_comic_18", "g_sq_fire_comic_19", "g_sq_fire_comic_20", "g_sq_fire_comic_21", "g_sq_fire_comic_22", "g_sq_fire_comic_23", "g_sq_fire_comic_24", "g_sq_fire_comic_25", "g_sq_fire_comic_26", "g_sq_fire_comic_27", "g_sq_fire_comic_28", "g_sq_fire_comic_29", "g_sq_fire_comic_30", "g_sq_fire_comic_31", "g_sq_fire_comic_32", "g_sq_fire_comic_33", "g_sq_fire_comic_34", "g_sq_fire_comic_35", "g_sq_fire_comic_36", "g_sq_fire_comic_37", "g_sq_fire_comic_38", "g_sq_fire_comic_39", "g_sq_fire_comic_40", "g_sq_fire_comic_41", "g_sq_fire_comic_42", "g_sq_fire_comic_43", "g_sq_fire_comic_44", "g_sq_fire_comic_45", "g_sq_fire_comic_46", "g_sq_fire_comic_47", "g_sq_fire_comic_48", "g_sq_fire_comic_49", "g_sq_fire_comic_50", "g_sq_fire_comic_51", "g_sq_fire_comic_52",
		"@sq_water",
		"g_sq_water_comic_01", "g_sq_water_comic_02", "g_sq_water_comic_03", "g_sq_water_comic_04", "g_sq_water_comic_05", "g_sq_water_comic_06", "g_sq_water_comic_07", "g_sq_water_comic_08", "g_sq_water_comic_09", "g_sq_water_comic_10", "g_sq_water_comic_11", "g_sq_water_comic_12", "g_sq_water_comic_13", "g_sq_water_comic_14", "g_sq_water_comic_15", "g_sq_water_comic_16", "g_sq_water_comic_17", "g_sq_water_comic_18", "g_sq_water_comic_19", "g_sq_water_comic_20", "g_sq_water_comic_21", "g_sq_water_comic_22", "g_sq_water_comic_23", "g_sq_water_comic_24", "g_sq_water_comic_25", "g_sq_water_comic_26", "g_sq_water_comic_27", "g_sq_water_comic_28", "g_sq_water_comic_29", "g_sq_water_comic_30", "g_sq_water_comic_31", "g_sq_water_comic_32", "g_sq_water_comic_33", "g_sq_water_comic_34", "g_sq_water_comic_35", "g_sq_water_comic_36", "g_sq_water_comic_37", "g_sq_water_comic_38", "g_sq_water_comic_39", "g_sq_water_comic_40", "g_sq_water_comic_41", "g_sq_water_comic_42", "g_sq_water_comic_43", "g_sq_water_comic_44", "g_sq_water_comic_45", "g_sq_water_comic_46", "g_sq_water_comic_47", "g_sq_water_comic_48", "g_sq_water_comic_49", "g_sq_water_comic_50", "g_sq_water_comic_51", "g_sq_water_comic_52",
		"@rssoccer", "g_realsportssoccer01", "g_realsportssoccer02", "g_realsportssoccer03", "g_realsportssoccer04", "g_realsportssoccer05", "g_realsportssoccer06", "g_realsportssoccer07", "g_realsportssoccer08", "g_realsportssoccer09", "g_realsportssoccer10", "g_realsportssoccer11", "g_realsportssoccer12",
		"@pelesocr", "g_championshipsoccer01", "g_championshipsoccer02", "g_championshipsoccer03", "g_championshipsoccer04", "g_championshipsoccer05", "g_championshipsoccer06", "g_championshipsoccer07", "g_championshipsoccer08", "g_championshipsoccer09", "g_championshipsoccer10", "g_championshipsoccer11", "g_championshipsoccer12", "g_championshipsoccer13", "g_championshipsoccer14", "g_championshipsoccer15", "g_championshipsoccer16", "g_championshipsoccer17", "g_championshipsoccer18", "g_championshipsoccer19", "g_championshipsoccer20",
		"@braingms", "g_braingames01", "g_braingames02", "g_braingames03", "g_braingames04", "g_braingames05", "g_braingames06", "g_braingames07", "g_braingames08", "g_braingames09", "g_braingames10", "g_braingames11", "g_braingames12",
		"@secretq", "g_secretquest01", "g_secretquest02", "g_secretquest03", "g_secretquest05", "g_secretquest06", "g_secretquest07", "g_secretquest08", "g_secretquest09", "g_secretquest10", "g_secretquest11", "g_secretquest12", "g_secretquest13", "g_secretquest16",
		"@sentinel", "g_sentinel01", "g_sentinel02", "g_sentinel03", "g_sentinel04", "g_sentinel05", "g_sentinel06",
		"@backgamn", "g_m_backgammon_black_1", "g_m_backgammon_black_2", "g_m_backgammon_black_3", "g_m_backgammon_black_4", "g_m_backgammon_black_5", "g_m_backgammon_black_6", "g_m_backgammon_black_7", "g_m_backgammon_black_8", "g_m_backgammon_black_9", "g_m_backgammon_black_10", "g_m_backgammon_black_11", "g_m_backgammon_black_12", "g_m_backgammon_black_13", "g_m_backgammon_black_14", "g_m_backgammon_black_15", "g_m_backgammon_black_16",
		"@basketbl", "g_m_basketball_black_1", "g_m_basketball_black_2", "g_m_basketball_black_3", "g_m_basketball_black_4",
		"@fatalrun", "g_m_fatalrun_1", "g_m_fatalrun_2", "g_m_fatalrun_3", "g_m_fatalrun_4", "g_m_fatalrun_5", "g_m_fatalrun_6",
		"@hangman", "g_m_hangman_black_1", "g_m_hangman_black_2", "g_m_hangman_black_3", "g_m_hangman_black_4", "g_m_hangman_black_5", "g_m_hangman_black_6",
		"@vidcube", "g_lanlevex video cube - manual - outside", "g_lanlevex video cube - manual - page 0", "g_lanlevex video cube - manual - page 1", "g_lanlevex video cube - manual - page 3", "g_lanlevex video cube - manual - page 5", "g_lanlevex video cube - manual - page 7", "G_Lanlevex Video Cube - manual - page 8",
		"@rsboxing", "g_realsports_bb_0", "g_realsports_bb_1", "g_realsports_bb_2", "g_realsports_bb_3", "g_realsports_bb_4", "g_realsports_bb_5",
		"@air_raiders", "airraiders1", "airraiders2", "airraiders3", "airraiders4", "airraiders5", "airraiders6",
		"@armor_ambush", "armorambush1", "armorambush2", "armorambush3", "armorambush4", "armorambush5", "armorambush6",
		"@astroblast", "astroblast1", "astroblast2", "astroblast3", "astroblast4",
		"@dark_cavern", "dark_cavern1", "dark_cavern2", "dark_cavern3", "dark_cavern4", "dark_cavern5", "dark_cavern6",
		"@frogs_n_flies", "frogs_flies1", "frogs_flies2", "frogs_flies3", "frogs_flies4", "frogs_flies5", "frogs_flies6",
		"@int_soccer", "intl_soccer1", "intl_soccer2", "intl_soccer3", "intl_soccer4", "intl_soccer5", "intl_soccer6",
		"@sea_battle", "seabattle1", "seabattle2", "seabattle3", "seabattle4", "seabattle5", "seabattle6", "seabattle7",
		"@space_attack", "spaceattack1", "spaceattack2", "spaceattack3", "spaceattack4", "spaceattack5", "spaceattack6",
		"@star_strike", "m_StarStrike_1", "m_StarStrike_2", "m_StarStrike_3", "m_StarStrike_4", "m_StarStrike_5", "m_StarStrike_6", "m_StarStrike_7", "m_StarStrike_8",
		"@sc_baseball", "superbaseball1", "superbaseball2", "superbaseball3", "superbaseball4", "superbaseball5", "superbaseball6",
		"@sc_football", "superfootball1", "superfootball2", "superfootball3", "superfootball4",
		"@swordfight", "swordfight1", "swordfight2", "swordfight3", "swordfight4", "swordfight5", "swordfight6",
		"@adventureii", "adventureii1", "adventureii2", "adventureii3",
		"@aquaventure", "aquaventure1", "aquaventure2",
		"@frog_pond", "frogpond1",
		"@holey_moley", "holeymoley1", "holeymoley2", "holeymoley3",
		"@motorodeo", "motorodeo1", "motorodeo2", "motorodeo3", "motorodeo4", "motorodeo5", "motorodeo6",
		"@saboteur", "saboteur1", "saboteur2", "saboteur3",
		"@wizard", "wizard1", "wizard2",
		"@yars_return", "yarsreturn1", "yarsreturn2",
		"@asteroids5200", "asteroids1", "asteroids2", "asteroids3", "asteroids4", "asteroids5", "asteroids6", "asteroids7", "asteroids8", "asteroids9", "asteroids10", "asteroids11", "asteroids12", "asteroids13", "asteroids14", "asteroids15", "asteroids16", "asteroids17", "asteroids18", "asteroids19", "asteroids20",
		"@centipede5200", "m_Centipede_1", "m_Centipede_2", "m_Centipede_3", "m_Centipede_4", "m_Centipede_5", "m_Centipede_6", "m_Centipede_7", "m_Centipede_8", "m_Centipede_9", "m_Centipede_10", "m_Centipede_11", "m_Centipede_12", "m_Centipede_13", "m_Centipede_14", "m_Centipede_15", "m_Centipede_16",
		"@countermeasure5200", "m_Countermeasure_1", "m_Countermeasure_2", "m_Countermeasure_3", "m_Countermeasure_4", "m_Countermeasure_5", "m_Countermeasure_6", "m_Countermeasure_7", "m_Countermeasure_8", "m_Countermeasure_9", "m_Countermeasure_10", "m_Countermeasure_11", "m_Countermeasure_12",
		"@final_legacy5200", "finallegacy1", "finallegacy2", "finallegacy3", "finallegacy4", "finallegacy5", "finallegacy6", "finallegacy7", "finallegacy8",
		"@micro-gammon5200", "microgammon1", "microgammon2", "microgammon3", "microgammon4", "microgammon5", "microgammon6", "microgammon7", "microgammon8",
		"@millipede5200", "millipede1", "millipede2", "millipede3", "millipede4",
		"@miniature_golf5200", "miniaturegolf1", "miniaturegolf2", "miniaturegolf3",
		"@missile_command5200", "m_MissileCommand_1", "m_MissileCommand_2", "m_MissileCommand_3", "m_MissileCommand_4", "m_MissileCommand_5", "m_MissileCommand_6", "m_MissileCommand_7", "m_MissileCommand_8", "m_MissileCommand_9", "m_MissileCommand_10", "m_MissileCommand_11", "m_MissileCommand_12", "m_MissileCommand_13", "m_MissileCommand_14", "m_MissileCommand_15", "m_MissileCommand_16",
		"@rs_baseball5200", "m_RealsportsBaseball_1", "m_RealsportsBaseball_2", "m_RealsportsBaseball_3", "m_RealsportsBaseball_4", "m_RealsportsBaseball_5", "m_RealsportsBaseball_6", "m_RealsportsBaseball_7", "m_RealsportsBaseball_8", "m_RealsportsBaseball_9", "m_RealsportsBaseball_10", "m_RealsportsBaseball_11", "m_RealsportsBaseball_12", "m_RealsportsBaseball_13", "m_RealsportsBaseball_14", "m_RealsportsBaseball_15", "m_RealsportsBaseball_16", "m_RealsportsBaseball_17", "m_RealsportsBaseball_18", "m_RealsportsBaseball_19", "m_RealsportsBaseball_20",
		"@rs_basketball5200", "realsportsbasketball1", "realsportsbasketball2", "realsportsbasketball3", "realsportsbasketball4",
		"@rs_football5200", "m_RealsportsFootball_1", "m_RealsportsFootball_2", "m_RealsportsFootball_3", "m_RealsportsFootball_4", "m_RealsportsFootball_5", "m_RealsportsFootball_6", "m_RealsportsFootball_7", "m_RealsportsFootball_8", "m_RealsportsFootball_9", "m_RealsportsFootball_10", "m_RealsportsFootball_11", "m_RealsportsFootball_12", "m_RealsportsFootball_13", "m_RealsportsFootball_14", "m_RealsportsFootball_15", "m_RealsportsFootball_16", "m_RealsportsFootball_17", "m_RealsportsFootball_18", "m_RealsportsFootball_19", "m_RealsportsFootball_20", "m_RealsportsFootball_21", "m_RealsportsFootball_22", "m_RealsportsFootball_23", "m_RealsportsFootball_24", "rsfbhome1", "rsfbhome2", "rsfbhome3", "rsfbhome5", "rsfbhome6", "rsfbhome7", "rsfbhome8", "rsfbvisitor1", "rsfbvisitor2", "rsfbvisitor3", "rsfbvisitor5", "rsfbvisitor6", "rsfbvisitor7", "rsfbvisitor8",
		"@rs_soccer5200", "m_RealsportsSoccer_1", "m_RealsportsSoccer_2", "m_RealsportsSoccer_3", "m_RealsportsSoccer_4", "m_RealsportsSoccer_5", "m_RealsportsSoccer_6", "m_RealsportsSoccer_7", "m_RealsportsSoccer_8", "m_RealsportsSoccer_9", "m_RealsportsSoccer_10", "m_RealsportsSoccer_11", "m_RealsportsSoccer_12", "m_RealsportsSoccer_13", "m_RealsportsSoccer_14", "m_RealsportsSoccer_15", "m_RealsportsSoccer_16", "m_RealsportsSoccer_17", "m_RealsportsSoccer_18", "m_RealsportsSoccer_19", "m_RealsportsSoccer_20",
		"@rs_tennis5200", "m_RealsportsTennis_1", "m_RealsportsTennis_2", "m_RealsportsTennis_3", "m_RealsportsTennis_4", "m_RealsportsTennis_5", "m_RealsportsTennis_6", "m_RealsportsTennis_7", "m_RealsportsTennis_8", "m_RealsportsTennis_9", "m_RealsportsTennis_10", "m_RealsportsTennis_11", "m_RealsportsTennis_12",
		"@star_raiders5200", "m_StarRaiders_1", "m_StarRaiders_2", "m_StarRaiders_3", "m_StarRaiders_4", "m_StarRaiders_5", "m_StarRaiders_6", "m_StarRaiders_7", "m_StarRaiders_8", "m_StarRaiders_9", "m_StarRaiders_10", "m_StarRaiders_11", "m_StarRaiders_12", "m_StarRaiders_13", "m_StarRaiders_14", "m_StarRaiders_15", "m_StarRaiders_16", "m_StarRaiders_17", "m_StarRaiders_18", "m_StarRaiders_19", "m_StarRaiders_20", "m_StarRaiders_21", "m_StarRaiders_22", "m_StarRaiders_23", "m_StarRaiders_24", "m_StarRaiders_25", "m_StarRaiders_26", "m_StarRaiders_27", "m_StarRaiders_28", "m_StarRaiders_29", "m_StarRaiders_30", "m_StarRaiders_31", "m_StarRaiders_32", "m_StarRaiders_33", "m_StarRaiders_34", "m_StarRaiders_35", "m_StarRaiders_36", "m_StarRaiders_37", "m_StarRaiders_38",
		"@superbreakout5200", "m_SuperBreakout_1", "m_SuperBreakout_2", "m_SuperBreakout_3", "m_SuperBreakout_4", "m_SuperBreakout_5", "m_SuperBreakout_6", "m_SuperBreakout_7", "m_SuperBreakout_8", "m_SuperBreakout_9", "m_SuperBreakout_9a", "m_SuperBreakout_9b", "m_SuperBreakout_10", "m_SuperBreakout_11", "m_SuperBreakout_12", "m_SuperBreakout_13", "m_SuperBreakout_14",
		"@xari_arena5200", "xariarena1", "xariarena2", "xariarena3", "xariarena4"
	};

	// Manuals
	private string[] vcsItems = { "g_2600 cover", "g_2600 pp 1-2", "g_2600 pp 3-4", "g_2600 pp 5-6", "g_2600 pp 7-8", "g_2600 pp 9-10", "g_2600 back" };

	/// <summary>
	/// Appended after the game's own images when the selected game is in GameInfo.CAT_5200, in the
	/// same way vcsItems is for CAT_VCS.
	/// </summary>
	private string[] Lanlevex5200Manual = { "lanlevex5200_1", "lanlevex5200_2", "lanlevex5200_3", "lanlevex5200_4", "lanlevex5200_5", "lanlevex5200_6", "lanlevex5200_7", "lanlevex5200_8", "lanlevex5200_9", "lanlevex5200_10", "lanlevex5200_11", "lanlevex5200_12", "lanlevex5200_13" };

	// Empty Set
	private string[] emptySet = { "PLACE_HOLDER", "PLACE_HOLDER" };

	/// <summary>
	/// Handed unchanged to menuHintBar.SetHintBar in Initialize, and cleared again on Back.
	/// </summary>
	private string[] hintItems = { "Press ~H to move between gallery images", "Press ~V to zoom in and out", "Press ~B to go back" };

	/// <summary>
	/// Both are fetched once in Initialize. gd supplies the hint bar and the cabinetSelect object
	/// that Back reports to.
	/// </summary>
	private GameControl gc;
	private GameControl.GameData gd;

	/// <summary>
	/// Found under "Frame_ignore/ArtPanel/FitRegion". Its rect size fixes the fitted zoom, and its
	/// bounds decide whether a mouse press starts a drag.
	/// </summary>
	private GameObject fitRegionObject;
	/// <summary>
	/// Parent for every image object created during loading, so all images share the ArtPanel's
	/// space.
	/// </summary>
	private GameObject panelObject;
	/// <summary>
	/// Shown while loading and deactivated once the last image has been built.
	/// </summary>
	private GameObject loadingTextObject;
	/// <summary>
	/// Taken from this same GameObject. Its named buttons ("ZoomIn", "ZoomOut", "Left", "Right",
	/// "Back") feed OnClick.
	/// </summary>
	private ButtonPanel buttonPanel;
	/// <summary>
	/// Sized to imageFilenames.Count by LoadImageSet, so index i here matches filename i. Entries
	/// are filled one by one as loading advances.
	/// </summary>
	private GalleryImage[] imageSet;
	/// <summary>
	/// The pending Resources.LoadAsync request for the image at jpegDecodeIndex, replaced each time
	/// the index advances.
	/// </summary>
	private ResourceRequest resourceRequest;
	/// <summary>
	/// False while the current file is still being read. It becomes true once its bytes have been
	/// handed to the decoder, so later polls go to the decode result instead of queuing again.
	/// </summary>
	private bool jpegDecodeQueued;
	/// <summary>
	/// -1 means nothing is requested yet. Otherwise it is the imageSet slot currently loading, and
	/// it reaches imageSet.Length when all are done.
	/// </summary>
	private int jpegDecodeIndex;
	/// <summary>
	/// Built once in Initialize and never empty afterwards, because of the emptySet fallback.
	/// </summary>
	private List<string> imageFilenames;
	/// <summary>
	/// At 0.2 s and 60 frames per second, a fade takes about 12 frames.
	/// </summary>
	private float imageTransitionTime = 0.2f;	// Duration to fade images in and out, in seconds
	/// <summary>
	/// -1 until the first image is shown after loading. Input paths check it before indexing
	/// imageSet.
	/// </summary>
	private int imageIndex = -1;
	/// <summary>
	/// The image fading out during a transition. It is -1 for the very first show, so only the
	/// incoming image is animated.
	/// </summary>
	private int outgoingIndex = -1;
	/// <summary>
	/// Captured once in Initialize, and ComputeMinimumZoom reuses it for every image.
	/// </summary>
	private Vector2 fitRegionSize;
	/// <summary>
	/// Screen position of the press that began a drag. Later mouse positions are measured from it.
	/// </summary>
	private Vector2 mouseAnchor;
	/// <summary>
	/// The image's local position when the drag began. The drag target is this plus the mouse
	/// travel, so the image does not jump.
	/// </summary>
	private Vector3 scrollAnchor;
	/// <summary>
	/// Seconds elapsed in the current fade, clamped to imageTransitionTime.
	/// </summary>
	private float imageTransitionPos;
	/// <summary>
	/// True from LoadImageSet until CheckAsynchronousLoad reports completion. Most input is refused
	/// meanwhile.
	/// </summary>
	private bool isLoading;
	/// <summary>
	/// Set once loading finishes, so the show-animation check in Update never starts a second load.
	/// </summary>
	private bool areAssetsLoaded;
	/// <summary>
	/// While true, Update advances the fade, and mouse, analog and button input are ignored.
	/// </summary>
	private bool isImageTransitionInProgress;
	/// <summary>
	/// True between a press inside the fit region and the next release. While true,
	/// UpdateMouseScroll moves the image every frame.
	/// </summary>
	private bool isMouseScrollInProgress;
	/// <summary>
	/// Set at the end of Initialize, so the lookup branch in Update runs only until setup succeeds.
	/// </summary>
	private bool isReady;

	/// <summary>
	/// Must run after Update has assigned fitRegionObject, panelObject, loadingTextObject and
	/// buttonPanel. It reads the first two and configures the buttonPanel.
	/// </summary>
	void Initialize() {
		this.gc = GameControl.control;
		this.gd = this.gc.gameData;

		// The fit region's size is the target area that each image's minimum zoom is computed
		// against.
		RectTransform fitRegion = this.fitRegionObject.GetComponent<RectTransform>();
		this.fitRegionSize = new Vector2(fitRegion.rect.width, fitRegion.rect.height);

		// Buttons
		this.buttonPanel.autoDetectButtons = false;
		// Button events go to OnClick and highlight sounds to OnHighlight. Navigation and zoom
		// stay disabled until Update sees loading finish, since they need a built image.
		this.buttonPanel.SetPersistentHighlight(false);
		this.buttonPanel.SetCallback(this.OnClick);
		this.buttonPanel.SetHighlightCallback(this.OnHighlight);
		this.buttonPanel.ResetButtons();
		this.buttonPanel.SetEnable("ZoomIn", false);
		this.buttonPanel.SetEnable("ZoomOut", false);
		this.buttonPanel.SetEnable("Left", false);
		this.buttonPanel.SetEnable("Right", false);

		// Place behind other UI
		this.transform.SetAsFirstSibling();

		// Build image list
		this.imageFilenames = new List<string>();
		// The key stays empty when selectedGameId is not in galleryIDMaps. The marker scan then
		// finds nothing for this game.
		string gameID = string.Empty;
		for (int i = 0; i < GalleryMenu.galleryIDMaps.Length; i++) {
			if (GalleryMenu.galleryIDMaps[i].gameIndex == GameControl.selectedGameId) {
				gameID = GalleryMenu.galleryIDMaps[i].id;
				break;
			}
		}
		// Walks the whole table rather than stopping at the first match, so repeated markers for
		// the same key add all their runs.
		int idx = 0;
		while (idx < GalleryMenu.galleryItems.Length) {
			// When a marker matches, its following names are copied up to the next marker or the
			// table's end. The inner loop leaves idx on that marker, so the outer loop tests it
			// next without skipping it.
			if (GalleryMenu.galleryItems[idx][0] == '@' && GalleryMenu.galleryItems[idx].Substring(1) == gameID) {
				idx++;      // Go to first image of subset
				while (idx < GalleryMenu.galleryItems.Length && GalleryMenu.galleryItems[idx][0] != '@') {
					this.imageFilenames.Add(GalleryMenu.galleryItems[idx]);
					idx++;
				}
			} else {
				idx++;
			}
		}
		// VCS games also get the console manual
		if (GameInfo.IsGameCategory(GameControl.selectedGameId, GameInfo.CAT_VCS)) {
			// Console manual pages are appended after the game's own images. A game in both
			// categories would get both manuals, in this order.
			for (int i = 0; i < this.vcsItems.Length; i++) {
				this.imageFilenames.Add(this.vcsItems[i]);
			}
		}

		// IF 5200
		if (GameInfo.IsGameCategory(GameControl.selectedGameId, GameInfo.CAT_5200)) {
			// Same appending step for CAT_5200 games.
			for (int i = 0; i < this.Lanlevex5200Manual.Length; i++) {
				this.imageFilenames.Add(this.Lanlevex5200Manual[i]);
			}
		}


		// Just in case...
		if (this.imageFilenames.Count == 0) {
			// Guarantees at least one filename. Loading, ShowGalleryImage(0) and the Left/Right
			// wraparound all index into a non-empty imageSet.
			for (int i = 0; i < this.emptySet.Length; i++) {
				this.imageFilenames.Add(this.emptySet[i]);
			}
		}

		// Trigger initial animations
		Animator animator = this.gameObject.GetComponent<Animator>();
		// Update watches this state: once it has played through, LoadImageSet is called, so
		// loading begins only after the panel has fully appeared.
		animator.Play("GalleryMenuShow");

		// Hint bar
		this.gd.menuHintBar.SetHintBar(this.hintItems, false);

		// Set last, so a failure earlier in setup leaves Update retrying on the next frame.
		this.isReady = true;
	}

	// Make sure the game has the minimum required asset files
	public static bool GameHasGalleryAssets(int _gameID) {
		// Uses the same key lookup and marker scan as Initialize, but only counts names. The
		// console manuals and the emptySet fallback are not counted, so a game with no own images
		// returns false even if it would get manual pages.
		string gameID = string.Empty;
		for (int i = 0; i < GalleryMenu.galleryIDMaps.Length; i++) {
			// gameIndex is uint and _gameID is int, so the comparison is done as long. A negative
			// id therefore matches no entry.
			if (GalleryMenu.galleryIDMaps[i].gameIndex == _gameID) {
				gameID = GalleryMenu.galleryIDMaps[i].id;
				break;
			}
		}
		int idx = 0;
		int count = 0;
		// With repeated markers, every matching run adds to count. A key whose runs are all empty
		// still gives 0.
		while (idx < GalleryMenu.galleryItems.Length) {
			if (GalleryMenu.galleryItems[idx][0] == '@' && GalleryMenu.galleryItems[idx].Substring(1) == gameID) {
				idx++;      // Go to first image of subset
				while (idx < GalleryMenu.galleryItems.Length && GalleryMenu.galleryItems[idx][0] != '@') {
					count++;
					idx++;
				}
			} else {
				idx++;
			}
		}

		if (count == 0) 	// Affirm not an empty set
			return false;
		else
			return true;
	}

	/// <summary>
	/// Runs every frame. The order matters: loading completion and the fade advance even while an
	/// animation plays, input is taken only once animations stop, and the show and hide checks come
	/// last.
	/// </summary>
	void Update () {
		// Initializing (just one frame to set the prefab right)
		if (this.isReady == false) {
			// These paths are relative to this object. While the prefab's children are not yet
			// found, the frame ends here and the search repeats next frame.
			Transform artPanel = this.transform.FindChild("Frame_ignore/ArtPanel");
			Transform fitRegion = this.transform.FindChild("Frame_ignore/ArtPanel/FitRegion");
			Transform loadingText = this.transform.FindChild("Frame_ignore/LoadingText");
			// Only artPanel and fitRegion are tested. loadingText is dereferenced on the
			// assumption that it exists alongside them.
			if (artPanel != null && fitRegion != null) {
				this.panelObject = artPanel.gameObject;
				this.fitRegionObject = fitRegion.gameObject;
				this.loadingTextObject = loadingText.gameObject;
				// The label is filled from FOCAL_Lanlevex.Loc with the "loading_caps" key before
				// setup continues.
				this.loadingTextObject.GetComponent<UnityEngine.UI.Text>().text = FOCAL_Lanlevex.Loc("loading_caps");
				this.buttonPanel = this.gameObject.GetComponent<ButtonPanel>();

				this.Initialize();
			}
			return;
		}

		// Check for asset readiness
		if (this.isLoading && this.CheckAsynchronousLoad()) {
			// Reached on the frame CheckAsynchronousLoad returns true. Every image starts at zoom
			// level 0, so ZoomOut stays disabled while ZoomIn and navigation come on.
			this.buttonPanel.SetEnable("ZoomIn", true);
			this.buttonPanel.SetEnable("ZoomOut", false);
			this.buttonPanel.SetEnable("Left", true);
			this.buttonPanel.SetEnable("Right", true);
			this.loadingTextObject.SetActive(false);
			this.areAssetsLoaded = true;
			this.isLoading = false;
			// imageIndex is still -1 here, so this first call always starts a fade, with no
			// outgoing image.
			this.ShowGalleryImage(0);
		}

		// Image transition
		if (this.isImageTransitionInProgress) {
			// Advanced before the animation gate, so a fade keeps running while other UI
			// animations play.
			this.UpdateImageTransition();
		}

		// Update only when animations are complete
		if (GameObjectExtensions.IsAnimating(this.gameObject)) {	// Don't accept input while animating
			// Everything below, including input and the hide-finished check, waits for IsAnimating
			// to report false.
			return;
		}

		this.CheckDigitalInput();
		this.CheckMouse();
		this.CheckControllerAnalog();

		// Runs after CheckMouse, so a press detected this frame already moves the image on the
		// same frame.
		if (this.isMouseScrollInProgress) {
			this.UpdateMouseScroll();
		}

		// Exit animation
		Animator animator = this.gameObject.GetComponent<Animator>();
		if (animator != null) {
			AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
			if (stateInfo.IsName("GalleryMenuShow")) {
				// Time to initiate asset loading?
				if (stateInfo.normalizedTime >= 1.0f && this.isLoading == false && this.areAssetsLoaded == false) {
					this.LoadImageSet();
				}
			}
			if (stateInfo.IsName("GalleryMenuHide")) {
				if (stateInfo.normalizedTime >= 1.0f) {
					// Unity defers the destruction to the end of the frame, so the loop below
					// still runs. It destroys the textures, which the GameObject does not own.
					GameObject.Destroy(this.gameObject);

					// imageSet is null if Back was used before loading began. Slots are null or
					// have no tex when loading was interrupted, so each is checked.
					for (int i = 0; this.imageSet != null && i < this.imageSet.Length; i++) {
						if (this.imageSet[i] != null && this.imageSet[i].tex != null) {
							GameObject.Destroy(this.imageSet[i].tex);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Moves the fade forward by frame time and clamps it at the end, clearing the in-progress
	/// flag. The final frame therefore lands exactly on full opacity and scale.
	/// </summary>
	void UpdateImageTransition() {
		this.imageTransitionPos += Time.deltaTime;
		if (this.imageTransitionPos >= this.imageTransitionTime) {
			this.imageTransitionPos = this.imageTransitionTime;
			this.isImageTransitionInProgress = false;
		}

		// pos runs from 0 to 1 over imageTransitionTime. For example, 0.05 s into a 0.2 s fade
		// gives pos 0.25: the outgoing image sits at alpha 0.75 and the incoming one at 0.25.
		float pos = this.imageTransitionPos / this.imageTransitionTime;
		// The outgoing image gets 1 - pos, so it fades out as the new one fades in.
		if (this.outgoingIndex >= 0) {
			this.SetImageTransitionParameters(this.outgoingIndex, 1 - pos);
		}
		this.SetImageTransitionParameters(this.imageIndex, pos);
	}

	/// <summary>
	/// Applies one frame of a fade to one image by setting its alpha, its scale from its own zoom
	/// level and the fade multiplier, and its active state.
	/// </summary>
	void SetImageTransitionParameters(int index, float pos) {
		GalleryImage image = this.imageSet[index];
		CanvasGroup canvasGroup = image.imageObject.GetComponent<CanvasGroup>();

		canvasGroup.alpha = pos;

		RectTransform rect = image.imageObject.GetComponent<RectTransform>();

		float scale = Mathf.Lerp(image.minimumZoom, image.maximumZoom, image.zoomLevel);
		// The multiplier is 1.2 at pos 0 and 1 at pos 1. An image fading in shrinks onto its zoom
		// target, while one fading out, driven by 1 - pos, grows toward 1.2× as it vanishes. With
		// minimumZoom 0.5 and zoomLevel 0, pos 0.5 gives 0.5 × 1.1 = 0.55.
		scale *= Mathf.Lerp(1.2f, 1, pos); 	// Start zoomed, about to transition to a smaller zoom target
		rect.localScale = new Vector3(scale, scale, 1);

		canvasGroup.alpha = pos;
		// At pos 0 the image is deactivated, so the fully faded outgoing image stops drawing and
		// stops taking input.
		image.imageObject.SetActive(pos > 0);
	}

	/// <summary>
	/// Starts a fade from the current image to the one at index. The fade itself is driven each
	/// frame by UpdateImageTransition.
	/// </summary>
	void ShowGalleryImage(int index) {
		// Asking for the current image does nothing. With a single image, Left or Right compute
		// index 0 again, so no fade starts, though OnClick has already played its sound.
		if (index == this.imageIndex) {
			return;
		}

		// Remembers the current image as the outgoing one; it is -1 on the very first show.
		this.outgoingIndex = this.imageIndex;
		this.imageIndex = index;

		this.imageTransitionPos = 0;

		// Reset the zoom and position
		this.imageSet[index].zoomLevel = 0;
		// Each visit starts at fitted zoom and centred, whatever zoom and pan it had when last
		// shown.
		this.imageSet[index].imageObject.transform.localPosition = Vector3.zero;

		// The fade starts at pos 0 on the next Update.
		this.isImageTransitionInProgress = true;
	}

	/// <summary>
	/// Advances the loading state machine by at most one step per call and returns true only once
	/// every image is built. Each image goes through four stages: request its file, wait for the
	/// request, queue the decode and return, then poll until the result can be copied into a
	/// texture. Update keeps calling while isLoading is set.
	/// </summary>
	bool CheckAsynchronousLoad() {
		// On the first call the index is -1, so no image is pending and the code goes straight to
		// requesting slot 0.
		if (this.jpegDecodeIndex != -1) {
			if (this.resourceRequest.isDone == false) {
				return false;
			}

			int width;
			int height;

			// These sizes are used only when the loaded asset is not a TextAsset. The decode
			// branch overwrites them with the decoded dimensions.
			width = 512;       // Backup if we couldn't determine it from the file?
			height = 512;

			Texture2D tex;
			GameObject imageObject;
			// The first time a finished request is seen, its bytes are queued for decoding. The
			// frame then returns, so the result is polled on later calls.
			if (this.jpegDecodeQueued == false) {
				// Request decode
				this.jpegDecodeQueued = true;
				TextAsset imageAsset = this.resourceRequest.asset as TextAsset;
				if (imageAsset) {
					// The decoder receives the raw file bytes and their length. A missing or
					// non-text asset skips decoding and gets a fresh 512×512 texture, so every
					// slot still ends up with an image object.
					FOCAL_Lanlevex.FOCAL_DecodeJPEGQueue(imageAsset.bytes, imageAsset.bytes.Length);
					return false;
				} else {
					// The placeholder's size matches the 512 width and height used to build its
					// sprite below.
					tex = new Texture2D(width, height);
				}
			} else {
				// Is result available?
				if (FOCAL_Lanlevex.FOCAL_DecodeJPEGResult(out width, out height, null) == false) {
					// A false result is treated as not ready yet, and the same poll repeats next
					// frame.
					return false;
				}

				// Obtain result
				tex = new Texture2D(width, height);

				// The earlier call, with a null buffer, supplied only readiness and dimensions.
				// This buffer is sized from them, for example 1024 × 768 = 786,432 pixels, and the
				// second call fills it before the pixels are uploaded to the texture.
				Color32[] raw = new Color32[width * height];
				FOCAL_Lanlevex.FOCAL_DecodeJPEGResult(out width, out height, raw);
				tex.SetPixels32(raw);
				tex.Apply();
			}

			// Add an image to the panel
			imageObject = new GameObject();
			imageObject.transform.SetParent(this.panelObject.transform, false);
			imageObject.AddComponent<UnityEngine.UI.Image>();
			imageObject.AddComponent<CanvasGroup>();
			// Images start hidden. SetImageTransitionParameters activates an image only while its
			// fade value is above 0.
			imageObject.SetActive(false);
			UnityEngine.UI.Image imageComponent = imageObject.GetComponent<UnityEngine.UI.Image>();
			Rect imageRect = new Rect(0, 0, width, height);
			// The sprite covers the whole texture. The rect's sizeDelta is then set to the
			// texture's pixel size, which ComputeMinimumZoom later reads as the image's natural
			// size.
			imageComponent.sprite = Sprite.Create(tex, imageRect, Vector2.zero);
			imageComponent.rectTransform.sizeDelta = new Vector2(imageComponent.sprite.rect.width, imageComponent.sprite.rect.height);

			// Filling both fields before computing zoom matters, because ComputeMinimumZoom reads
			// the image object's rect.
			this.imageSet[this.jpegDecodeIndex].imageObject = imageObject;
			this.imageSet[this.jpegDecodeIndex].tex = tex;

			this.ComputeMinimumZoom(this.jpegDecodeIndex);
		}

		// Moves to the next slot and starts its asynchronous read. Once the index passes the last
		// slot, the method reports completion.
		if (++this.jpegDecodeIndex < this.imageSet.Length) {
			this.imageSet[this.jpegDecodeIndex] = new GalleryImage();
			this.imageSet[this.jpegDecodeIndex].zoomLevel = 0;

			// Filenames are resource paths without an extension, under Sprites/Gallery, loaded as
			// TextAssets so the raw bytes can be decoded.
			string resource = "Sprites/Gallery/" + this.imageFilenames[this.jpegDecodeIndex];
			this.resourceRequest = Resources.LoadAsync<TextAsset>(resource);
			this.jpegDecodeQueued = false;

			// Returning false after each new request means a finished image and the next request
			// never share a frame with completion.
			return false;       // Not through the image list, require more time
		}

		// Reached only when the index has gone past the last slot. Update then enables the buttons
		// and shows image 0.
		return true;            // All done
	}

	/// <summary>
	/// Only sets up state. The actual work happens in the Update calls to CheckAsynchronousLoad
	/// that follow.
	/// </summary>
	void LoadImageSet() {
		this.imageSet = new GalleryImage[this.imageFilenames.Count];
		// Starting at -1 makes the first CheckAsynchronousLoad call skip the build step and
		// request slot 0.
		this.jpegDecodeIndex = -1;
		this.isLoading = true;
	}

	/// <summary>
	/// Finds the scale at which the whole image fits inside the fit region, keeping its aspect
	/// ratio, and sets the maximum to twice that. It also records the natural size and resets
	/// panning.
	/// </summary>
	void ComputeMinimumZoom(int index) {
		GalleryImage image = this.imageSet[index];

		RectTransform rectTransform = image.imageObject.GetComponent<RectTransform>();

		// The image is limited by whichever side is relatively larger. For a fit region of 800×600
		// (aspect 1.33) and an image of 1024×512 (aspect 2), the width governs: 800 / 1024 =
		// 0.78125, so the maximum is 1.5625. A 512×1024 image (aspect 0.5) fits by height instead:
		// 600 / 1024 ≈ 0.586.
		float aspectRatio = rectTransform.rect.width / rectTransform.rect.height;
		float fitAspectRatio = this.fitRegionSize.x / this.fitRegionSize.y;

		// Compute the zoom level at which the image barely fits
		if (aspectRatio > fitAspectRatio) {
			// Fit to width
			image.minimumZoom = this.fitRegionSize.x / rectTransform.rect.width;
		} else {
			// Fit to height
			image.minimumZoom = this.fitRegionSize.y / rectTransform.rect.height;
		}
		// zoomLevel 0..1 interpolates between these two scales everywhere a scale is applied.
		image.maximumZoom = image.minimumZoom * 2;

		// At fitted zoom nothing overhangs, so scroll is locked until a zoom-in calls
		// RecomputeScrollLimit.
		image.normalSize = new Vector2(rectTransform.rect.width, rectTransform.rect.height);
		image.scrollLimit = Vector2.zero;
	}

	/// <summary>
	/// Clamps a requested centre offset to half the scroll limit on each axis, then writes it to
	/// the image's local x and y, leaving z unchanged. With a limit of 400×200, a request of (300,
	/// -150) becomes (200, -100).
	/// </summary>
	void SetImageScrollDistance(int index, Vector2 distance) {
		GalleryImage image = this.imageSet[index];

		// A limit of 0 clamps the axis to 0, which keeps an unzoomed image centred.
		if (distance.x > image.scrollLimit.x / 2) {
			distance.x = image.scrollLimit.x / 2;
		}
		if (distance.x < -image.scrollLimit.x / 2) {
			distance.x = -image.scrollLimit.x / 2;
		}
		if (distance.y > image.scrollLimit.y / 2) {
			distance.y = image.scrollLimit.y / 2;
		}
		if (distance.y < -image.scrollLimit.y / 2) {
			distance.y = -image.scrollLimit.y / 2;
		}

		Vector3 pos = image.imageObject.transform.localPosition;
		pos.x = distance.x;
		pos.y = distance.y;
		image.imageObject.transform.localPosition = pos;
	}

	/// <summary>
	/// Called every frame while a drag is active. The new position is the drag-start position plus
	/// the mouse travel since the press, clamped by SetImageScrollDistance.
	/// </summary>
	void UpdateMouseScroll() {
		if (ButtonPanel.isPopupActive) {
			return;
		}

		Vector2 mousePosition = Input.mousePosition;
		// For example, with a drag anchored at (100, 100) and an image at (0, 0), a mouse at (130,
		// 90) targets (30, -10), before clamping.
		Vector2 mouseDistance = mousePosition - this.mouseAnchor;
		Vector2 target = new Vector2(this.scrollAnchor.x + mouseDistance.x, this.scrollAnchor.y + mouseDistance.y);
		this.SetImageScrollDistance(this.imageIndex, target);
	}

	/// <summary>
	/// Starts a drag when the left button goes down inside the fit region, and ends it on any
	/// left-button release. Presses are ignored during loading and fades.
	/// </summary>
	void CheckMouse() {
		if (ButtonPanel.isPopupActive) {
			return;
		}

		if (this.isLoading) {
			return;
		}

		if (this.isImageTransitionInProgress) {
			return;
		}

		// Check for initiating mouse scroll
		if (Input.GetMouseButtonDown(0)) {
			Vector2 mousePosition = Input.mousePosition;

			// Click on target?
			if (Util.IsPointInObject(this.fitRegionObject, mousePosition)) {
				this.mouseAnchor = mousePosition;
				// Stores the current offset, so dragging continues from where the image already
				// is.
				this.scrollAnchor = this.imageSet[this.imageIndex].imageObject.transform.localPosition;
				// The button panel is disabled during the drag, and OnClick also returns early
				// while isMouseScrollInProgress is set.
				this.buttonPanel.SetEnable(false);
				this.isMouseScrollInProgress = true;
			}
		}

		// Not tied to where the press started, so any release re-enables the panel and ends a
		// drag.
		if (Input.GetMouseButtonUp(0)) {
			this.buttonPanel.SetEnable(true);
			this.isMouseScrollInProgress = false;
		}
	}

	/// <summary>
	/// Turns the current UIControl action into the same button names the panel uses. Keyboard and
	/// controller presses therefore pass through OnClick's guards and behaviour.
	/// </summary>
	void CheckDigitalInput() {
		if (ButtonPanel.isPopupActive) {
			return;
		}

		// The two zoom actions are what this method passes to UIControl.GetAction as its one
		// argument.
		UIAction[] ignoreMouseButtonUp = {UIAction.ZoomIn, UIAction.ZoomOut};
		UIAction action = UIControl.GetAction(ignoreMouseButtonUp);

		switch (action) {
			
			// Back is forwarded like the other actions. OnClick lets it through even before any
			// image is shown.
			case UIAction.Back: {		// 'B'
					OnClick("Back", 0);
					break;
				}
			case UIAction.Left: {
					OnClick("Left", 0);
					break;
				}
			case UIAction.Right: {
					OnClick("Right", 0);
					break;
				}
			// Up and Down are treated as zoom in and zoom out.
			case UIAction.Up:
			case UIAction.ZoomIn: {
					OnClick("ZoomIn", 0);
					break;
				}
			case UIAction.Down:
			case UIAction.ZoomOut: {
					OnClick("ZoomOut", 0);
					break;
				}
		}
	}

	/// <summary>
	/// Every frame, adds UIControl.GetMouse's offset to the current image position and clamps the
	/// result. Holding a direction therefore pans continuously, at a rate set by that offset.
	/// </summary>
	void CheckControllerAnalog() {
		if (ButtonPanel.isPopupActive) {
			return;
		}

		// The image index check covers the time before loading finishes, when there is no image to
		// move.
		if (this.isImageTransitionInProgress || this.imageIndex < 0) {
			return;
		}

		// At fitted zoom the scroll limit is 0, so this always clamps the position back to the
		// centre.
		Vector2 offset = UIControl.GetMouse();
		Vector2 pos = this.imageSet[this.imageIndex].imageObject.transform.localPosition;
		Vector2 target = new Vector2(pos.x + offset.x, pos.y + offset.y);
		this.SetImageScrollDistance(this.imageIndex, target);

	}

	/// <summary>
	/// Recomputes how far the image can pan at the given scale, then re-clamps its current
	/// position. Zooming out therefore pulls the image back inside the new bounds.
	/// </summary>
	void RecomputeScrollLimit(int index, float scale) {
		GalleryImage image = this.imageSet[index];

		// The excess is the scaled size minus the fitted size. For a 1024×512 image with minimum
		// 0.78125 at zoom level 0.5 (scale 1.171875): 1200 - 800 = 400 wide and 600 - 400 = 200
		// high, allowing ±200 and ±100.
		float width = image.normalSize.x * scale - image.normalSize.x * image.minimumZoom;
		float height = image.normalSize.y * scale - image.normalSize.y * image.minimumZoom;
		if (width < 0) {
			width = 0;
		}
		if (height < 0) {
			height = 0;
		}

		image.scrollLimit.x = width;
		image.scrollLimit.y = height;

		// Re-applying the current offset through SetImageScrollDistance clamps it to the new
		// limits.
		Vector2 distance = new Vector2(image.imageObject.transform.localPosition.x, image.imageObject.transform.localPosition.y);
		this.SetImageScrollDistance(index, distance);
	}

	/// <summary>
	/// Only plays the cursor sound; the highlighted button's name is not used.
	/// </summary>
	void OnHighlight(ButtonPanel panel, string buttonName) {
		this.gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
	}

	/// <summary>
	/// Shared handler for panel buttons and the mapped actions from CheckDigitalInput. It applies
	/// the guards, performs the action, and then refreshes which zoom buttons are enabled.
	/// </summary>
	void OnClick(string buttonName, int id) {
		if (ButtonPanel.isPopupActive || GameObjectExtensions.IsAnimating(this.gameObject)) {
			return;
		}

		// Clicks during a fade or a drag are dropped, not queued.
		if (this.isImageTransitionInProgress || this.isMouseScrollInProgress) {
			return;
		}

		// Before an image exists, or while loading, only Back is allowed, since every other case
		// indexes imageSet with imageIndex.
		if ((this.isLoading || this.imageIndex < 0) && buttonName != "Back") {
			return;
		}

		switch (buttonName) {
			case "ZoomIn": {
					// Each press raises zoomLevel by 0.1. Any value above 0.9 snaps to exactly
					// 1.0, which absorbs float drift so the exact check below can disable ZoomIn.
					// The scale then follows from the min/max lerp, for example min 0.5 and max
					// 1.0 at level 0.5 give 0.75.
					GalleryImage image = this.imageSet[this.imageIndex];
					float oldZoom = this.imageSet[this.imageIndex].zoomLevel;
					image.zoomLevel += 0.100f;		// One of 10 steps
					if (image.zoomLevel > 0.9f) {
						image.zoomLevel = 1.0f;
					}
					// The sound plays only if the level actually moved, so presses at the limit
					// stay silent.
					if (oldZoom != this.imageSet[this.imageIndex].zoomLevel) {		// Zoom changed?
						this.gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);						
					}

					RectTransform rectTransform = image.imageObject.GetComponent<RectTransform>();
					float scale = Mathf.Lerp(image.minimumZoom, image.maximumZoom, image.zoomLevel);
					rectTransform.localScale = new Vector3(scale, scale, 1);

					this.RecomputeScrollLimit(this.imageIndex, scale);
					break;
				}
			case "ZoomOut": {
					GalleryImage image = this.imageSet[this.imageIndex];
					float oldZoom = image.zoomLevel;
					image.zoomLevel -= 0.100f;		// One of 10 steps
					// Mirrors ZoomIn: any value below 0.1 snaps to exactly 0.0, so the exact check
					// below can disable ZoomOut at fitted size.
					if (image.zoomLevel < 0.1f) {
						image.zoomLevel = 0.0f;
					}

					if (oldZoom != image.zoomLevel) {		// Zoom changed?
						this.gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);
					}

					RectTransform rectTransform = image.imageObject.GetComponent<RectTransform>();
					float scale = Mathf.Lerp(image.minimumZoom, image.maximumZoom, image.zoomLevel);
					rectTransform.localScale = new Vector3(scale, scale, 1);

					this.RecomputeScrollLimit(this.imageIndex, scale);
					break;
				}
			// Wraps around: with 5 images, Left from 0 goes to 4 and Right from 4 goes to 0.
			case "Left": {		// Cycle to previous image
					this.gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);
					this.ShowGalleryImage(this.imageIndex == 0 ? this.imageSet.Length - 1 : this.imageIndex - 1);
					break;
				}
			case "Right": {		// Cycle to the next image
					this.gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);
					this.ShowGalleryImage(this.imageIndex == this.imageSet.Length - 1 ? 0 : this.imageIndex + 1);
					break;
				}
			case "Back": {
					// With no cabinetSelect set, Back does nothing: no sound, no hide animation
					// and no callback.
					if (this.gd.cabinetSelect != null) {
						this.gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);

						// Trigger animation
						Animator animator = this.gameObject.GetComponent<Animator>();
						animator.Play("GalleryMenuHide");

						// The hide animation started above is what Update watches to destroy this
						// object and its textures once it finishes.
						this.gd.cabinetSelect.OnBack("Gallery");
						this.gd.menuHintBar.ClearHintBar(false);
					}
					break;
				}
		}

		// Runs after every handled click. Because zoom levels land exactly on 0.0 and 1.0, ZoomOut
		// is disabled at fitted size and ZoomIn at double that. A new image starts at level 0, so
		// after Left or Right, ZoomOut is off and ZoomIn is on.
		if (this.isLoading == false && this.imageIndex >= 0) {
			GalleryImage image = this.imageSet[this.imageIndex];
			buttonPanel.SetEnable("ZoomIn", image.zoomLevel != 1.0f);
			buttonPanel.SetEnable("ZoomOut", image.zoomLevel != 0.0f);
		}
	}
}
