/* Stand-in for the plug-in's matchmaking over the online service: the natives of PluginMM
   (src/Matchmaking.cs). Instances on this machine meet in the folder $FOCAL_ONLINE_DIR/mm
   (default $TMPDIR/focal-online, else /tmp/focal-online): <pid>.lobby is a hosted game, one line
   "game guest kind name" (kind P = public, listed; I = an invitation, not listed); the instances
   talk through abstract Unix datagram sockets named by that folder's inode and the pid. A lobby
   id is the host's pid. An invitation is offered to every other running instance that is in no
   session; the first to accept it asks to join. The name is FOCAL_PLAYER_NAME, else $USER, else
   "Player". A peer whose process is gone, or that cancels, has left. Mode strings of
   MatchmakingStart: ">0" lists every game, "=N" lists game N, "N" hosts game N, "accept" accepts
   the pending invitation. */
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <signal.h>
#include <stddef.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <sys/un.h>

enum { NONE, HOST, JOIN };
typedef struct { unsigned long long id; int game, guest; char kind, name[128]; } Lobby;

static int fd = -1, me, role, peer, connected, guest, player, sync_on, hostgame, hostkind;
static unsigned long dirid[2];
static char dir[400], myname[128], oppname[128];
static Lobby lobs[64];
static int nlob, lobpos, listpending;
static int inv, invgame, invguest, seen[16], nseen;
static int sendseq, acked, q[256][2], qh, qt;

static void path(char *b, int pid) { snprintf(b, 512, "%s/%d.lobby", dir, pid); }

static socklen_t addr(struct sockaddr_un *a, int pid)
{
	memset(a, 0, sizeof *a);
	a->sun_family = AF_UNIX;
	return offsetof(struct sockaddr_un, sun_path) + 1 +
		snprintf(a->sun_path + 1, 100, "focal-mm-%lx-%lx-%d", dirid[0], dirid[1], pid);
}

static int alive(int pid) { return pid > 0 && (kill(pid, 0) == 0 || errno == EPERM); }

void MatchmakingCancel(void);
static void bye(void) { MatchmakingCancel(); }

static int init(void)
{
	const char *d = getenv("FOCAL_ONLINE_DIR"), *t = getenv("TMPDIR"), *n = getenv("FOCAL_PLAYER_NAME");
	struct sockaddr_un a;
	struct timeval tv = { 1, 0 };
	struct stat st;
	char *c, want[390];
	if (d && *d) snprintf(want, 390, "%s/mm", d); else snprintf(want, 390, "%s/focal-online/mm", t && *t ? t : "/tmp");
	if (fd >= 0 && !strcmp(want, dir)) return 1;
	/* The setting changed (a test's next data folder): leave the old folder. */
	if (fd >= 0) { MatchmakingCancel(); close(fd); fd = -1; }
	strcpy(dir, want);
	for (c = dir + 1; (c = strchr(c, '/')); *c++ = '/') { *c = 0; mkdir(dir, 0777); }
	mkdir(dir, 0777);
	if (stat(dir, &st)) return 0;
	dirid[0] = st.st_dev;
	dirid[1] = st.st_ino;
	if (!n || !*n) n = getenv("USER");
	snprintf(myname, sizeof myname, "%s", n && *n ? n : "Player");
	if (!me) atexit(bye);
	me = getpid();
	if ((fd = socket(AF_UNIX, SOCK_DGRAM, 0)) < 0) return 0;
	if (bind(fd, (struct sockaddr *)&a, addr(&a, me)) < 0) { close(fd); fd = -1; return 0; }
	setsockopt(fd, SOL_SOCKET, SO_SNDTIMEO, &tv, sizeof tv);
	return 1;
}

/* One datagram: kind (J join request, A accept, D leave/decline, M message, K receipt), sender pid, three ints, name. */
static int sendmsg3(int pid, char kind, int x, int y, int z)
{
	char m[200];
	struct sockaddr_un a;
	int n = snprintf(m, sizeof m, "%c %d %d %d %d %s", kind, me, x, y, z, myname);
	return sendto(fd, m, n, 0, (struct sockaddr *)&a, addr(&a, pid)) == n;
}

static void endsession(void)
{
	char p[512];
	if (role == HOST) { path(p, me); unlink(p); }
	role = peer = connected = player = 0;
}

static void fresh(void) { sendseq = acked = qh = qt = 0; }

static void writelobby(void)
{
	char p[512], t[520];
	FILE *f;
	path(p, me);
	snprintf(t, sizeof t, "%s.tmp", p);
	if (!(f = fopen(t, "w"))) return;
	fprintf(f, "%d %d %c %s\n", hostgame, guest, hostkind, myname);
	fclose(f);
	rename(t, p);
}

static int readlobby(int pid, Lobby *l)
{
	char p[512];
	FILE *f;
	int ok;
	path(p, pid);
	if (!(f = fopen(p, "r"))) return 0;
	l->id = pid;
	l->name[0] = 0;
	ok = fscanf(f, "%d %d %c %127[^\n]", &l->game, &l->guest, &l->kind, l->name) >= 3;
	fclose(f);
	return ok;
}

static int bypid(const void *a, const void *b) { return ((const Lobby *)a)->id < ((const Lobby *)b)->id ? -1 : 1; }

/* want >= 0: public lobbies of that game; -1: every public lobby; -2: invitations not yet taken. */
static int scan(int want, Lobby *out, int max)
{
	DIR *d = opendir(dir);
	struct dirent *e;
	char p[512];
	int n = 0, pid, i;
	Lobby l;
	if (!d) return 0;
	while (n < max && (e = readdir(d))) {
		if (!strstr(e->d_name, ".lobby") || (pid = atoi(e->d_name)) <= 0 || pid == me || !readlobby(pid, &l)) continue;
		if (!alive(pid)) { path(p, pid); unlink(p); continue; }
		if (want == -2) {
			for (i = 0; i < nseen && seen[i] != pid; i++) ;
			if (l.kind != 'I' || i < nseen) continue;
		} else if (l.kind != 'P' || (want >= 0 && l.game != want)) continue;
		out[n++] = l;
	}
	closedir(d);
	qsort(out, n, sizeof *out, bypid);
	return n;
}

static void pump(void)
{
	char m[201], name[128], k;
	int n, p, x, y, z;
	while ((n = recv(fd, m, 200, MSG_DONTWAIT)) > 0) {
		m[n] = 0;
		name[0] = 0;
		if (sscanf(m, "%c %d %d %d %d %127[^\n]", &k, &p, &x, &y, &z, name) < 5) continue;
		switch (k) {
		case 'J':
			if (role == HOST && !peer) { peer = p; connected = 0; strcpy(oppname, name); }
			else if (p != peer) sendmsg3(p, 'D', 0, 0, 0);
			break;
		case 'A':
			if (role == JOIN && p == peer) connected = 1;
			break;
		case 'D':
			if (p != peer) break;
			if (role == HOST && !connected) peer = 0; else endsession();
			break;
		case 'M':
			if (p != peer || !connected) break;
			if ((qt + 1) % 256 != qh) { q[qt][0] = y; q[qt][1] = z; qt = (qt + 1) % 256; }
			sendmsg3(p, 'K', x, 0, 0);
			break;
		case 'K':
			if (p == peer && x > acked) acked = x;
			break;
		}
	}
}

static void host(int game, char kind)
{
	MatchmakingCancel();
	fresh();
	role = HOST;
	player = 1;
	hostgame = game;
	hostkind = kind;
	writelobby();
}

void MatchmakingJoin(unsigned long long id)
{
	Lobby l;
	MatchmakingCancel();
	fresh();
	if (!init() || !readlobby((int)id, &l) || !alive((int)id)) return;
	role = JOIN;
	player = 2;
	peer = (int)id;
	strcpy(oppname, l.name);
	if (!sendmsg3(peer, 'J', guest, 0, 0)) endsession();
}

void MatchmakingStart(const char *mode)
{
	if (!init() || !mode) return;
	if (mode[0] == '>' || mode[0] == '=') {
		nlob = scan(mode[0] == '=' ? atoi(mode + 1) : -1, lobs, 64);
		lobpos = 0;
		listpending = 1;
	} else if (!strcmp(mode, "accept")) {
		if (!inv) return;
		if (nseen == 16) nseen = 0;
		seen[nseen++] = inv;
		inv = 0;
		MatchmakingJoin(seen[nseen - 1]);
	} else if (isdigit((unsigned char)mode[0])) host(atoi(mode), 'P');
}

void MatchmakingCancel(void)
{
	if (fd >= 0 && peer) sendmsg3(peer, 'D', 0, 0, 0);
	endsession();
	listpending = 0;
}

void MatchmakingAccept(void)
{
	char p[512];
	if (role != HOST || !peer || connected) return;
	connected = 1;
	path(p, me);
	unlink(p);
	if (!sendmsg3(peer, 'A', 0, 0, 0)) endsession();
}

void MatchmakingInvite(int game) { if (init()) host(game, 'I'); }

/* Failed while no session (Matchmaking.Cancel leaves Failed too); a listing answers LobbyList once. */
int MatchmakingPoll(void)
{
	Lobby l;
	if (!init()) return 4;
	pump();
	if (peer && !alive(peer)) { if (role == HOST && !connected) peer = 0; else endsession(); }
	if (listpending) { listpending = 0; return 3; }
	if (role == NONE) {
		inv = 0;
		if (scan(-2, &l, 1)) { inv = (int)l.id; invgame = l.game; invguest = l.guest; }
		return 4;
	}
	if (role == HOST) return !peer ? 0 : connected ? 2 : 1;
	return connected ? 2 : 0;
}

int MatchmakingPlayer(void) { return player; }

void MatchmakingSetGuest(int g)
{
	guest = g;
	if (role == HOST && !connected) writelobby();
}

int MatchmakingGetGuest(void) { return guest; }

char *MatchmakingOpponentName(void) { return strdup(oppname); }

char *MatchmakingMyName(void) { init(); return strdup(myname); }

int MatchmakingHaveInvite(void) { return inv != 0; }

int MatchmakingGetInviteGame(void) { return invgame; }

int MatchmakingGetInviteGuest(void) { return invguest; }

unsigned long long MatchmakingGetNextLobbyId(void) { return lobpos < nlob ? lobs[lobpos++].id : 0; }

static Lobby *find(unsigned long long id)
{
	for (int i = 0; i < nlob; i++) if (lobs[i].id == id) return &lobs[i];
	return NULL;
}

char *MatchmakingGetLobbyHost(unsigned long long id) { Lobby *l = find(id); return strdup(l ? l->name : ""); }

int MatchmakingGetLobbyGame(unsigned long long id) { Lobby *l = find(id); return l ? l->game : -1; }

int MatchmakingGetLobbyGuest(unsigned long long id) { Lobby *l = find(id); return l ? l->guest : 0; }

int MatchmakingSendReliable(int type, int data)
{
	if (fd < 0 || !peer || !connected) return 0;
	sendmsg3(peer, 'M', ++sendseq, type, data);
	return sendseq;
}

int MatchmakingReceive(int *type, int *data)
{
	if (fd >= 0) pump();
	if (qh == qt) return 0;
	*type = q[qh][0];
	*data = q[qh][1];
	qh = (qh + 1) % 256;
	return 1;
}

int MatchmakingConfirmDelivery(int receipt)
{
	if (fd >= 0) pump();
	return receipt > 0 && acked >= receipt;
}

void MatchmakingNetworkSyncEnable(int enable) { sync_on = enable; }
