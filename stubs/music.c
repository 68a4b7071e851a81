/* Stand-in for the game's sound module (the native Music* functions): there is no sound device here,
   so it keeps the object's state (the channel and song playing) and prints what it would play. */
#include <stdio.h>

typedef struct { int channel, song; } CMusic;

CMusic *MusicCtor(CMusic *music)
{
	music->channel = -1;
	music->song = -1;
	return music;
}

void MusicDtor(CMusic *music)
{
	if (music->song >= 0) fprintf(stderr, "music: song %d stopped\n", music->song);
	music->song = -1;
}

void MusicInit(CMusic *music) { fprintf(stderr, "music: no sound device, songs are only reported\n"); }

/* A channel of -1 is any free channel. */
void MusicPlaySong(CMusic *music, int channel, int song)
{
	music->channel = channel;
	music->song = song;
	fprintf(stderr, "music: song %d playing\n", song);
}
