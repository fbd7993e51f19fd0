/* Stand-in for the Windows host's kernel32 and user32: only the functions that QueryPerfCounter and
 * ConsoleCloseButtonRemover import. The console "window" is one static record; of its system menu
 * only the Close command (SC_CLOSE) is kept. */
#include <stddef.h>
#include <time.h>

#define SC_CLOSE 0xF060

static int console_window;
static int system_menu;
static int close_in_menu = 1;

int QueryPerformanceFrequency(long long *frequency)
{
	*frequency = 1000000000LL;
	return 1;
}

int QueryPerformanceCounter(long long *count)
{
	struct timespec now;
	if (clock_gettime(CLOCK_MONOTONIC, &now) != 0)
		return 0;
	*count = now.tv_sec * 1000000000LL + now.tv_nsec;
	return 1;
}

void *GetConsoleWindow(void)
{
	return &console_window;
}

/* bRevert nonzero puts the Close command back in the menu. */
void *GetSystemMenu(void *window, int bRevert)
{
	if (window != &console_window)
		return NULL;
	if (bRevert)
		close_in_menu = 1;
	return &system_menu;
}

/* Only MF_BYCOMMAND (0) is known: nPosition is the command to take out. */
int DeleteMenu(void *menu, int nPosition, int wFlags)
{
	if (menu != &system_menu || wFlags != 0 || nPosition != SC_CLOSE || !close_in_menu)
		return 0;
	close_in_menu = 0;
	return 1;
}
