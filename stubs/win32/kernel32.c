/*
 * Stand-in for Windows' kernel32, built as libkernel32.so where the OS is not Windows.
 * It holds only what SOLNERIX.NativeMethod declares from kernel32: a global atom table
 * (GlobalAddAtom, GlobalDeleteAtom) and the thread's last error (GetLastError, with
 * SetLastError for libuser32.so), all kept inside this process.
 */
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define ATOM_BASE 0xC000
#define ATOM_COUNT 0x3FFF

static char *atom_names[ATOM_COUNT];
static unsigned int atom_references[ATOM_COUNT];
static __thread unsigned int last_error;

void SetLastError(unsigned int error)
{
	last_error = error;
}

unsigned int GetLastError(void)
{
	return last_error;
}

/* The same name, in any case, gives the same atom; each add counts one more reference. */
unsigned short GlobalAddAtom(const char *name)
{
	int free_slot = -1;
	for (int i = 0; i < ATOM_COUNT; i++)
	{
		if (atom_names[i] == NULL)
		{
			if (free_slot < 0)
				free_slot = i;
		}
		else if (strcasecmp(atom_names[i], name) == 0)
		{
			atom_references[i]++;
			return (unsigned short)(ATOM_BASE + i);
		}
	}
	if (free_slot < 0)
	{
		SetLastError(8); /* ERROR_NOT_ENOUGH_MEMORY */
		return 0;
	}
	atom_names[free_slot] = strdup(name);
	atom_references[free_slot] = 1;
	return (unsigned short)(ATOM_BASE + free_slot);
}

/* Returns 0 on success and the atom itself when it was not in the table. */
unsigned short GlobalDeleteAtom(unsigned short atom)
{
	int i = atom - ATOM_BASE;
	if (atom < ATOM_BASE || i >= ATOM_COUNT || atom_names[i] == NULL)
	{
		SetLastError(6); /* ERROR_INVALID_HANDLE */
		return atom;
	}
	if (--atom_references[i] == 0)
	{
		free(atom_names[i]);
		atom_names[i] = NULL;
	}
	return 0;
}
