/*
 * Stand-in for Windows' user32, built as libuser32.so where the OS is not Windows.
 * It holds only what SOLNERIX.NativeMethod declares from user32: a hot key table kept inside
 * this process (RegisterHotKey, UnregisterHotKey), and the window calls, which answer as for a
 * normal window that is not minimized. Errors go to libkernel32.so's GetLastError.
 */
#include <stdint.h>

#define HOTKEY_COUNT 256
#define ERROR_HOTKEY_ALREADY_REGISTERED 1409
#define ERROR_HOTKEY_NOT_REGISTERED 1419

void SetLastError(unsigned int error);

struct hotkey
{
	int used;
	void *window;
	int id;
	unsigned int modifiers;
	unsigned int key;
};

static struct hotkey hotkeys[HOTKEY_COUNT];

int RegisterHotKey(void *window, int id, unsigned int modifiers, unsigned int key)
{
	int free_slot = -1;
	for (int i = 0; i < HOTKEY_COUNT; i++)
	{
		if (!hotkeys[i].used)
		{
			if (free_slot < 0)
				free_slot = i;
		}
		else if (hotkeys[i].modifiers == modifiers && hotkeys[i].key == key)
		{
			SetLastError(ERROR_HOTKEY_ALREADY_REGISTERED);
			return 0;
		}
	}
	if (free_slot < 0)
	{
		SetLastError(8); /* ERROR_NOT_ENOUGH_MEMORY */
		return 0;
	}
	hotkeys[free_slot] = (struct hotkey){ 1, window, id, modifiers, key };
	return 1;
}

int UnregisterHotKey(void *window, int id)
{
	for (int i = 0; i < HOTKEY_COUNT; i++)
	{
		if (hotkeys[i].used && hotkeys[i].window == window && hotkeys[i].id == id)
		{
			hotkeys[i].used = 0;
			return 1;
		}
	}
	SetLastError(ERROR_HOTKEY_NOT_REGISTERED);
	return 0;
}

int IsIconic(void *window)
{
	return 0;
}

int ShowWindowAsync(void *window, int command)
{
	return 1;
}

int SetForegroundWindow(void *window)
{
	return 1;
}

intptr_t SendMessage(void *window, unsigned int message, intptr_t wParam, intptr_t lParam)
{
	return 0;
}
