/* Stand-in for the plug-in's emulator: a device that keeps what it is told (game, options, settings
   word, console switches, each frame's controls) and answers the state queries from that. It runs
   and renders nothing. With FOCAL_EMULATOR_LOG set (a file path, or "-"/"stderr") it logs one line
   per event or change. Also the 2600/5200 option menu (Plugin2600Menu) and the vector presets
   (VectorParam). Settings word: bits 0-7 game variation (2600) or skill level (5200) minus 1,
   bits 8-9 players minus 1, bit 10 left difficulty A, bit 11 right difficulty A, bit 12 TV B/W. */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "focal.h"

#define VARIATIONS 8

static struct {
	int game, cat, players, minPlayers, start, inPlay, paused, board, console, bank;
	unsigned options, word;
	int buttons[4], dx[4], dy[4];
	float ax[4], ay[4];
	char path[512], res[128], name[128], settings[256];
} e = { .game = -1, .start = 1, .minPlayers = 1, .bank = -1 };

static void copy(char *d, size_t n, const char *s) { snprintf(d, n, "%s", s ? s : ""); }

/* The setting is read at each call, so a test may point it at a file of its own. */
void focal_log(const char *fmt, ...)
{
	static FILE *f;
	static char path[512];
	va_list ap;
	const char *p = getenv("FOCAL_EMULATOR_LOG");
	if (strcmp(path, p ? p : "")) {
		if (f && f != stderr)
			fclose(f);
		copy(path, sizeof path, p);
		f = !*path ? NULL : (!strcmp(path, "-") || !strcmp(path, "stderr")) ? stderr : fopen(path, "a");
	}
	if (!f)
		return;
	va_start(ap, fmt);
	vfprintf(f, fmt, ap);
	va_end(ap);
	fputc('\n', f);
	fflush(f);
}

/* The option menu: entries are computed from the settings word and the player counts. */
enum { O_GAME, O_PLAYERS, O_LEFT, O_RIGHT, O_TV, O_SKILL };
static const struct { const char *name; int shift, bits; } opt[] = {
	{ "Game", 0, 0xff }, { "Players", 8, 3 }, { "Left Difficulty", 10, 1 },
	{ "Right Difficulty", 11, 1 }, { "TV Type", 12, 1 }, { "Skill Level", 0, 0xff } };
static const int list2600[] = { O_GAME, O_PLAYERS, O_LEFT, O_RIGHT, O_TV }, list5200[] = { O_PLAYERS, O_SKILL };

static int menu(const int **l)
{
	if (e.cat & CAT_VCS) { *l = list2600; return 5; }
	if (e.cat & CAT_5200) { *l = list5200; return 2; }
	return 0;
}

static int field(int o) { return (e.word >> opt[o].shift) & opt[o].bits; }

static void set_field(int o, int v) { e.word = (e.word & ~(opt[o].bits << opt[o].shift)) | (v << opt[o].shift); }

static void range(int o, int *lo, int *hi)
{
	*lo = 0;
	*hi = o == O_GAME ? VARIATIONS - 1 : o == O_SKILL ? 3 : opt[o].bits;
	if (o == O_PLAYERS) {
		*lo = e.minPlayers > 1 ? (e.minPlayers > 4 ? 3 : e.minPlayers - 1) : 0;
		*hi = e.players > 4 ? 3 : e.players - 1;
		if (*hi < *lo) *hi = *lo;
	}
}

static void clamp_players(void)
{
	int lo, hi, v = field(O_PLAYERS);
	range(O_PLAYERS, &lo, &hi);
	set_field(O_PLAYERS, v < lo ? lo : v > hi ? hi : v);
}

static void defaults(void)
{
	e.word = 0;
	clamp_players();
	e.start = 1;
	e.inPlay = e.board = 0;
}

void FOCAL_Lanlevex2600MenuInit(int min_players)
{
	e.minPlayers = min_players;
	clamp_players();
	focal_log("menu init min_players=%d", min_players);
}

int FOCAL_Lanlevex2600MenuGetLength(void) { const int *l; return 3 * menu(&l); }

char *FOCAL_Lanlevex2600MenuGetEntry(int n)
{
	const int *l;
	char s[32];
	int o, v, lo, hi;
	if (n < 0 || n >= 3 * menu(&l))
		return NULL;
	o = l[n / 3];
	v = field(o);
	range(o, &lo, &hi);
	if (n % 3 == 0)
		return focal_strdup(opt[o].name);
	if (n % 3 == 2)
		return focal_strdup(lo < hi && (o != O_RIGHT || field(O_PLAYERS) >= 1) ? "enable" : "disable");
	if (o == O_LEFT || o == O_RIGHT)
		return focal_strdup(v ? "A" : "B");
	if (o == O_TV)
		return focal_strdup(v ? "B/W" : "Color");
	snprintf(s, sizeof s, "%d", v + 1);
	return focal_strdup(s);
}

void FOCAL_Lanlevex2600MenuChange(int option, int delta)
{
	const int *l;
	int o, v, lo, hi;
	if (option < 0 || option >= menu(&l))
		return;
	o = l[option];
	range(o, &lo, &hi);
	v = field(o) + delta;
	set_field(o, v > hi ? lo : v < lo ? hi : v);
	focal_log("menu %s setting=0x%x", opt[o].name, e.word);
}

unsigned FOCAL_Lanlevex2600MenuGetSetting(void) { return e.word; }

void FOCAL_Lanlevex2600MenuPutSetting(unsigned value)
{
	if (value != e.word)
		focal_log("menu setting=0x%x", value);
	e.word = value;
}

int FOCAL_Lanlevex2600BoardSetup(int value)
{
	if (!(e.cat & CAT_BOARD))
		return -1;
	if (value) {
		e.board ^= 1;
		focal_log("board setup %s", e.board ? "on" : "off");
	}
	return e.board;
}

/* The device */
void FOCAL_LanlevexSetPathFormat(const char *dir)
{
	if (strcmp(e.path, dir ? dir : "")) {
		copy(e.path, sizeof e.path, dir);
		focal_log("path %s", e.path);
	}
}

void FOCAL_LanlevexLoadGame(int gameId, const char *resourceName, const char *name, const char *settings,
                            int category, int players, unsigned options)
{
	memset(e.buttons, 0, sizeof e.buttons);
	memset(e.dx, 0, sizeof e.dx);
	memset(e.dy, 0, sizeof e.dy);
	memset(e.ax, 0, sizeof e.ax);
	memset(e.ay, 0, sizeof e.ay);
	e.game = gameId;
	e.cat = category;
	e.players = players < 1 ? 1 : players;
	e.minPlayers = 1;
	e.options = options;
	e.console = e.paused = 0;
	copy(e.res, sizeof e.res, resourceName);
	copy(e.name, sizeof e.name, name);
	copy(e.settings, sizeof e.settings, settings);
	defaults();
	focal_log("load game=%d %s \"%s\" settings=%s options=0x%x", gameId, e.res, e.name, e.settings, options);
}

void FOCAL_LanlevexSettingsChanged(int gameId, const char *settings, int resetScores)
{
	if (gameId == e.game)
		copy(e.settings, sizeof e.settings, settings);
	focal_log("settings game=%d %s%s", gameId, settings ? settings : "", resetScores ? " scores reset" : "");
}

static void begin(int two)
{
	if (!e.start)
		return;
	e.start = 0;
	e.inPlay = two ? 3 : 1;
	focal_log("start players=%d", two ? 2 : 1);
}

void FOCAL_LanlevexSetControls(int player, int buttons, int dx, int dy, float ax, float ay)
{
	int p = player;
	if (p < 0 || p > 3)
		return;
	if (buttons != e.buttons[p] || dx != e.dx[p] || dy != e.dy[p] || ax != e.ax[p] || ay != e.ay[p])
		focal_log("player %d buttons=0x%x analog=%.2f,%.2f delta=%d,%d", p, buttons, ax, ay, dx, dy);
	/* 5200: START (1024) starts the game and brings that player in. */
	if ((e.cat & CAT_5200) && (buttons & ~e.buttons[p] & 1024)) {
		begin(0);
		if (p < 2)
			e.inPlay |= 1 << p;
	}
	e.buttons[p] = buttons;
	e.dx[p] = dx;
	e.dy[p] = dy;
	e.ax[p] = ax;
	e.ay[p] = ay;
}

/* Console bits: 1 select/rear start, 2 reset/start, 4 1P start, 8 2P start, 16 left difficulty,
   32 right difficulty, 64 TV type. Acted on when pressed (rising edge). */
void FOCAL_LanlevexSetConsole(int console)
{
	int rise = console & ~e.console;
	if (console != e.console)
		focal_log("console=0x%x", console);
	e.console = console;
	if (e.cat & CAT_VCS) {
		if (rise & 1) {
			set_field(O_GAME, (field(O_GAME) + 1) % VARIATIONS);
			focal_log("variation %d", field(O_GAME) + 1);
		}
		if (rise & 2)
			begin(field(O_PLAYERS) >= 1);
		e.word ^= (rise & 16 ? 1 << 10 : 0) | (rise & 32 ? 1 << 11 : 0) | (rise & 64 ? 1 << 12 : 0);
	} else if (rise & 15)
		begin((rise & 8) != 0);
}

void FOCAL_LanlevexPause(int on)
{
	if (on != e.paused)
		focal_log(on ? "pause" : "resume");
	e.paused = on;
}

void FOCAL_LanlevexResetGame(void)
{
	defaults();
	focal_log("reset");
}

/* 1 start screen shown; 4, 8, 4096 start lamps (lit on the start screen); 16, 32 left/right
   difficulty A; 64 TV type colour; 131072, 262144 player 1, 2 in play. */
int GetEmulatorState(int mask)
{
	int s = ((e.word >> 10) & 1) << 4 | ((e.word >> 11) & 1) << 5 | (((e.word >> 12) & 1) ^ 1) << 6;
	if (e.start)
		s |= 1 | 4 | 4096 | (e.players >= 2 ? 8 : 0);
	s |= (e.inPlay & 1 ? 131072 : 0) | (e.inPlay & 2 ? 262144 : 0);
	return (s & mask) != 0;
}

/* Status text of a 2600 switch (its state bit above); NULL: the game does not use it. */
char *FOCAL_Lanlevex2600SwitchesState(int sw)
{
	if (!(e.cat & CAT_VCS))
		return NULL;
	switch (sw) {
	case 16: return focal_strdup(e.word & 1 << 10 ? "Left Difficulty: A" : "Left Difficulty: B");
	case 32: return e.players < 2 ? NULL : focal_strdup(e.word & 1 << 11 ? "Right Difficulty: A" : "Right Difficulty: B");
	case 64: return focal_strdup(e.word & 1 << 12 ? "TV Type: Black & White" : "TV Type: Color");
	}
	return NULL;
}

/* Bank "Xn" holds player n's controls. */
void FOCAL_LanlevexSetOption(const char *bank)
{
	e.bank = bank && bank[0] == 'X' && bank[1] >= '0' && bank[1] <= '3' && !bank[2] ? bank[1] - '0' : -1;
}

int GetGameState(void) { return e.bank < 0 ? 0 : e.buttons[e.bank]; }

char *FOCAL_LanlevexGet2600Name(void) { return focal_strdup(e.name); }

char *FOCAL_LanlevexGet2600Variation(void)
{
	char s[32];
	snprintf(s, sizeof s, "Game %d", field(O_GAME) + 1);
	return focal_strdup(s);
}

int FOCAL_Lanlevex5200KeypadMask(void) { return 0; }

/* Vector display presets: the same short list for any path. */
static const char *vectorNames[] = { "Standard", "Sharp", "Soft Glow", "High Contrast" };

int FOCAL_VectorParam(const char *path) { return 4; }

char *FOCAL_VectorParamGetName(int n) { return n >= 0 && n < 4 ? focal_strdup(vectorNames[n]) : NULL; }

void FOCAL_VectorParamSet(int n)
{
	if (n >= 0 && n < 4)
		focal_log("vector preset %s", vectorNames[n]);
}
