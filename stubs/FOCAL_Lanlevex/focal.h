/* Stand-in for the native plug-in FOCAL_Lanlevex: shared declarations of its C files. */
#ifndef FOCAL_H
#define FOCAL_H

/* GameInfo's category bits, as FOCAL_LanlevexLoadGame receives them. */
#define CAT_VCS 3
#define CAT_5200 2048
#define CAT_BOARD 8192

char *focal_strdup(const char *s);              /* malloc'd copy, for strings returned to .NET */
void focal_log(const char *fmt, ...);           /* one line to $FOCAL_EMULATOR_LOG, when set */

/* emulator.c: the emulator device */
void FOCAL_LanlevexSetPathFormat(const char *dir);
void FOCAL_LanlevexLoadGame(int gameId, const char *resourceName, const char *name, const char *settings,
                            int category, int players, unsigned options);
void FOCAL_LanlevexSettingsChanged(int gameId, const char *settings, int resetScores);
void FOCAL_LanlevexSetControls(int player, int buttons, int dx, int dy, float ax, float ay);
void FOCAL_LanlevexSetConsole(int console);
void FOCAL_LanlevexPause(int on);
void FOCAL_LanlevexResetGame(void);
int GetEmulatorState(int mask);
char *FOCAL_Lanlevex2600SwitchesState(int sw);
void FOCAL_LanlevexSetOption(const char *bank);
int GetGameState(void);
char *FOCAL_LanlevexGet2600Name(void);
char *FOCAL_LanlevexGet2600Variation(void);
int FOCAL_Lanlevex5200KeypadMask(void);
/* emulator.c: the 2600/5200 option menu (Plugin2600Menu) */
void FOCAL_Lanlevex2600MenuInit(int min_players);
int FOCAL_Lanlevex2600MenuGetLength(void);
char *FOCAL_Lanlevex2600MenuGetEntry(int n);
void FOCAL_Lanlevex2600MenuChange(int option, int delta);
unsigned FOCAL_Lanlevex2600MenuGetSetting(void);
void FOCAL_Lanlevex2600MenuPutSetting(unsigned value);
int FOCAL_Lanlevex2600BoardSetup(int value);
/* emulator.c: vector display presets (VectorParam) */
int FOCAL_VectorParam(const char *path);
char *FOCAL_VectorParamGetName(int n);
void FOCAL_VectorParamSet(int n);

/* online.c: the online service */
void FOCAL_SteamBegin(void);
int FOCAL_SteamIsDLCInstalled(int appId);
void FOCAL_StandInSetDLCOwned(int appId, int owned);   /* tests only */
int FOCAL_SteamOverlayActive(void);
int FOCAL_SteamGetMenuControls(int *buttons, float *axes, int max);
int FOCAL_SteamGetLanlevex5200HudControls(void);
unsigned long long FOCAL_SteamGetActionSet(const char *name);
int FOCAL_SteamShowControllerConfig(int controller, unsigned long long actionSet);
char *FOCAL_SteamGetLanguage(void);
char *FOCAL_GetCommandLine(void);
void FOCAL_CheckController(int index);
unsigned FOCAL_XInputGetControls(int index, float *axes);
void FOCAL_GetLockedMouseDelta(int *dx, int *dy);
int FOCAL_GetLockedMouseButtons(void);

#endif
