/* Stand-in for the plug-in's online service (Steam-like) and its input helpers: no DLC is owned
   unless a test's own call (FOCAL_StandInSetDLCOwned) says so; there is no overlay, no Steam
   controller, no XInput pad and no locked mouse; the command line is empty; the language is "en". */
#include <stdlib.h>
#include <string.h>
#include "focal.h"

static int owned[16], nOwned;

char *focal_strdup(const char *s)
{
	char *r;
	if (!s)
		return NULL;
	r = malloc(strlen(s) + 1);
	if (r)
		strcpy(r, s);
	return r;
}

void FOCAL_SteamBegin(void) {}

int FOCAL_SteamIsDLCInstalled(int appId)
{
	for (int i = 0; i < nOwned; i++)
		if (owned[i] == appId)
			return 1;
	return 0;
}

void FOCAL_StandInSetDLCOwned(int appId, int own)
{
	int i = 0;
	while (i < nOwned && owned[i] != appId)
		i++;
	if (own && i == nOwned && nOwned < 16)
		owned[nOwned++] = appId;
	else if (!own && i < nOwned)
		owned[i] = owned[--nOwned];
}

int FOCAL_SteamOverlayActive(void) { return 0; }

/* Fills buttons[i] and axes[4*i..4*i+3] (stick x, y, mouse x, y) per controller; returns the count. */
int FOCAL_SteamGetMenuControls(int *buttons, float *axes, int max) { return 0; }

int FOCAL_SteamGetLanlevex5200HudControls(void) { return 0; }

unsigned long long FOCAL_SteamGetActionSet(const char *name) { return 0; }

int FOCAL_SteamShowControllerConfig(int controller, unsigned long long actionSet) { return 0; }

char *FOCAL_SteamGetLanguage(void) { return focal_strdup("en"); }

char *FOCAL_GetCommandLine(void) { return focal_strdup(""); }

void FOCAL_CheckController(int index) {}

unsigned FOCAL_XInputGetControls(int index, float *axes) { return 0x80000000u; }

void FOCAL_GetLockedMouseDelta(int *dx, int *dy) { *dx = *dy = 0; }

int FOCAL_GetLockedMouseButtons(void) { return 0; }
