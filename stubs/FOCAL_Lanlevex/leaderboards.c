/* Stand-in for the online service's leaderboards: entries come from the local file
 * $FOCAL_ONLINE_DIR/leaderboards.txt (default $TMPDIR/focal-online, else /tmp/focal-online),
 * one entry a line: board<TAB>player<TAB>score<TAB>friend(0/1). The player is
 * $FOCAL_PLAYER_NAME (default $USER, else "Player"). No file means empty boards. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { char *name; unsigned score, rank, globalRank; int mine, friend, order; } Row;
typedef struct { int used, polled, next, count; Row *rows; } Query;

static Query *queries;
static int queryCount;

static const char *PlayerName(void)
{
	const char *s = getenv("FOCAL_PLAYER_NAME");
	if (!s || !*s) s = getenv("USER");
	return (s && *s) ? s : "Player";
}

/* Ties: the earlier line of the file ranks first; ranks stay distinct. */
static int ByScore(const void *a, const void *b)
{
	const Row *x = a, *y = b;
	if (x->score != y->score) return x->score < y->score ? 1 : -1;
	return x->order - y->order;
}

static int ReadBoard(const char *board, Row **out)
{
	char path[4096], line[1024];
	const char *dir = getenv("FOCAL_ONLINE_DIR"), *tmp = getenv("TMPDIR"), *me = PlayerName();
	Row *rows = NULL;
	int n = 0;
	FILE *f;

	if (dir && *dir) snprintf(path, sizeof path, "%s/leaderboards.txt", dir);
	else snprintf(path, sizeof path, "%s/focal-online/leaderboards.txt", (tmp && *tmp) ? tmp : "/tmp");
	*out = NULL;
	if (!(f = fopen(path, "r"))) return 0;
	while (fgets(line, sizeof line, f))
	{
		char *player, *score, *fr;
		line[strcspn(line, "\r\n")] = 0;
		if (!(player = strchr(line, '\t')) || !(score = strchr(player + 1, '\t'))) continue;
		*player++ = 0;
		*score++ = 0;
		if ((fr = strchr(score, '\t'))) *fr++ = 0;
		if (strcmp(line, board)) continue;
		rows = realloc(rows, (n + 1) * sizeof(Row));
		rows[n].name = strdup(player);
		rows[n].score = (unsigned)strtoul(score, NULL, 10);
		rows[n].mine = strcmp(player, me) == 0;
		rows[n].friend = fr && atoi(fr) != 0;
		rows[n].order = n;
		n++;
	}
	fclose(f);
	if (n) qsort(rows, n, sizeof(Row), ByScore);
	for (int i = 0; i < n; i++) rows[i].rank = rows[i].globalRank = i + 1;
	*out = rows;
	return n;
}

/* type 0: the player and the friends, ranked among themselves; 1: ranks within radius of the
 * player's best row, no rows when the player has none (the caller then asks type 2);
 * 2: ranks within radius of rank. */
int LeaderboardBeginQuery(const char *board, int type, int rank, int radius)
{
	Row *rows;
	int n = ReadBoard(board ? board : "", &rows), h, k = 0, lo = 1, hi = 0;

	if (type == 0)
	{
		for (int i = 0; i < n; i++)
			if (rows[i].mine || rows[i].friend) { rows[k] = rows[i]; rows[k].rank = k + 1; k++; }
			else free(rows[i].name);
		n = k;
	}
	else
	{
		int centre = (type == 2) ? rank : 0;
		for (int i = 0; i < n && type == 1; i++)
			if (rows[i].mine) { centre = i + 1; break; }
		if (type == 2 || centre) { lo = centre - radius; hi = centre + radius; }
		if (lo < 1) lo = 1;
		if (hi > n) hi = n;
		for (int i = 0; i < n; i++)
			if (i + 1 >= lo && i + 1 <= hi) rows[k++] = rows[i];
			else free(rows[i].name);
		n = k;
	}

	for (h = 0; h < queryCount && queries[h].used; h++);
	if (h == queryCount) queries = realloc(queries, ++queryCount * sizeof(Query));
	queries[h] = (Query){ 1, 0, 0, n, rows };
	return h;
}

/* One row per call (status 1); the first poll answers 0 (nothing more this frame) as the
 * service would; then 2 when done. An unknown handle answers -1. */
char *LeaderboardPollQuery(int h, unsigned *rank, unsigned *globalRank, unsigned *score, int *outputLength, int *status)
{
	Query *q = (h >= 0 && h < queryCount && queries[h].used) ? &queries[h] : NULL;
	Row *r;

	*rank = *globalRank = *score = 0;
	*outputLength = 0;
	if (!q) { *status = -1; return NULL; }
	if (!q->polled) { q->polled = 1; *status = 0; return NULL; }
	if (q->next >= q->count) { *status = 2; return NULL; }
	r = &q->rows[q->next++];
	*rank = r->rank;
	*globalRank = r->globalRank;
	*score = r->score;
	*outputLength = r->mine;
	*status = 1;
	return strdup(r->name);
}

void LeaderboardPollAbort(int h)
{
	if (h < 0 || h >= queryCount || !queries[h].used) return;
	for (int i = 0; i < queries[h].count; i++) free(queries[h].rows[i].name);
	free(queries[h].rows);
	queries[h].used = 0;
}
