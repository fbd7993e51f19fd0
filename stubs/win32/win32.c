/* Stand-in for the Windows host's kernel32 and user32: only the functions that QueryPerfCounter and
 * ConsoleCloseButtonRemover import. The console "window" is one static record whose system menu
 * holds the usual commands, SC_CLOSE among them. */
#include <string.h>
#include <time.h>

#define SC_SIZE 0xF000
#define SC_MOVE 0xF010
#define SC_MINIMIZE 0xF020
#define SC_MAXIMIZE 0xF030
#define SC_CLOSE 0xF060
#define SC_RESTORE 0xF120
#define MENU_SIZE 6

static const int default_menu[MENU_SIZE] = { SC_RESTORE, SC_MOVE, SC_SIZE, SC_MINIMIZE, SC_MAXIMIZE, SC_CLOSE };

struct menu { int items[MENU_SIZE]; int count; };

static int console_window;
static struct menu system_menu;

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

/* The first call, and any with bRevert nonzero, puts every default command in the menu. */
void *GetSystemMenu(void *window, int bRevert)
{
	static int ready;
	if (window != &console_window)
		return NULL;
	if (!ready || bRevert) {
		memcpy(system_menu.items, default_menu, sizeof default_menu);
		system_menu.count = MENU_SIZE;
		ready = 1;
	}
	return &system_menu;
}

/* Only MF_BYCOMMAND (0) is known: nPosition is the command to take out. */
int DeleteMenu(struct menu *menu, int nPosition, int wFlags)
{
	int i;
	if (menu != &system_menu || wFlags != 0)
		return 0;
	for (i = 0; i < menu->count; i++) {
		if (menu->items[i] == nPosition) {
			memmove(&menu->items[i], &menu->items[i + 1], (menu->count - i - 1) * sizeof(int));
			menu->count--;
			return 1;
		}
	}
	return 0;
}
