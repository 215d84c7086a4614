/* Stand-in for the Yijie offline payment SDK's native library: it prints what it is asked; no payment is ever made. */
#include <stdio.h>
#include <stdlib.h>

void pay(void *context, const char *id, const char *gameObject, const char *method) {
	printf("sfunityoffline: pay %s, answer to %s.%s: not paid\n", id, gameObject, method);
	fflush(stdout);
}

void onExitWithUI(void *context, const char *gameObject, const char *method) {
	printf("sfunityoffline: exit dialog, answer to %s.%s\n", gameObject, method);
	fflush(stdout);
}

/* The setting MUSIC_ENABLED (1 or 0; 1 when unset). */
int isMusicEnabled(void *context) {
	const char *music = getenv("MUSIC_ENABLED");
	return music ? atoi(music) : 1;
}
