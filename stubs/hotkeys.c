/*
 * Stand-in for the Windows calls that RalreRio's HotkeyManage makes: the global atom table of
 * kernel32.dll (GlobalAddAtom, GlobalFindAtom, GlobalDeleteAtom) and the hotkey table of
 * user32.dll (RegisterHotKey, UnregisterHotKey). RalreRio.dll.config maps both DLLs to this
 * library. Atoms are kept by name with a use count and numbered from 0xC000, as Windows numbers
 * string atoms; a hotkey is refused while its keys and modifiers are taken. No key press is
 * watched here: WM_HOTKEY reaches a window only when a caller sends it.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define MAX_ATOMS 0x4000
#define MAX_HOTKEYS 256
#define FIRST_ATOM 0xC000

static char *atom_names[MAX_ATOMS];
static int atom_uses[MAX_ATOMS];

struct hotkey {
    void *window;
    int id;
    int modifiers;
    int key;
    int used;
};

static struct hotkey hotkeys[MAX_HOTKEYS];

uint16_t GlobalFindAtom(const char *name)
{
    for (int i = 0; i < MAX_ATOMS; i++) {
        if (atom_names[i] != NULL && strcmp(atom_names[i], name) == 0) {
            return (uint16_t)(FIRST_ATOM + i);
        }
    }
    return 0;
}

uint16_t GlobalAddAtom(const char *name)
{
    uint16_t atom = GlobalFindAtom(name);
    if (atom != 0) {
        atom_uses[atom - FIRST_ATOM]++;
        return atom;
    }
    for (int i = 0; i < MAX_ATOMS; i++) {
        if (atom_names[i] == NULL) {
            atom_names[i] = strdup(name);
            atom_uses[i] = 1;
            return (uint16_t)(FIRST_ATOM + i);
        }
    }
    return 0;
}

uint16_t GlobalDeleteAtom(uint16_t atom)
{
    int i = atom - FIRST_ATOM;
    if (i < 0 || i >= MAX_ATOMS || atom_names[i] == NULL) {
        return atom;
    }
    if (--atom_uses[i] == 0) {
        free(atom_names[i]);
        atom_names[i] = NULL;
    }
    return 0;
}

int RegisterHotKey(void *window, int id, int modifiers, int key)
{
    int free_slot = -1;
    for (int i = 0; i < MAX_HOTKEYS; i++) {
        if (hotkeys[i].used && hotkeys[i].modifiers == modifiers && hotkeys[i].key == key) {
            return 0;
        }
        if (!hotkeys[i].used && free_slot < 0) {
            free_slot = i;
        }
    }
    if (free_slot < 0) {
        return 0;
    }
    hotkeys[free_slot] = (struct hotkey){ window, id, modifiers, key, 1 };
    return 1;
}

int UnregisterHotKey(void *window, int id)
{
    for (int i = 0; i < MAX_HOTKEYS; i++) {
        if (hotkeys[i].used && hotkeys[i].window == window && hotkeys[i].id == id) {
            hotkeys[i].used = 0;
            return 1;
        }
    }
    return 0;
}
