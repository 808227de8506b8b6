/*
 * Stand-in for Windows' user32.dll on X11: only RegisterHotKey and UnregisterHotKey, which
 * GlobalHotkeyHelper calls. Built as libuser32.so; Mono loads it for "user32.dll" when this
 * folder is on LD_LIBRARY_PATH.
 *
 * RegisterHotKey grabs the key on the root window of $DISPLAY (XGrabKey). A thread waiting on
 * that display turns each press into WM_HOTKEY for the registered window, as the ClientMessage
 * that Mono's X11 driver posts to a window's WndProc (_SWF_PostMessageAtom).
 *
 *   gcc -shared -fPIC -o libuser32.so user32.c -lX11 -lpthread
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <errno.h>
#include <pthread.h>
#include <stdint.h>

#define WM_HOTKEY 0x0312
#define ERROR_INVALID_PARAMETER 87
#define ERROR_HOTKEY_ALREADY_REGISTERED 1409
#define ERROR_HOTKEY_NOT_REGISTERED 1419
#define MAX_HOTKEYS 16

/* NumLock and CapsLock must not stop a hotkey, so each key is grabbed with them too. */
static const unsigned int lock_masks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

struct hotkey { intptr_t hwnd; int id; KeyCode keycode; unsigned int mods; unsigned int fs; unsigned int vk; };

static struct hotkey hotkeys[MAX_HOTKEYS];
static int hotkey_count;
static Display *display;
static Atom post_message_atom;
static int grab_failed;
static XErrorHandler previous_handler;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static int on_error(Display *d, XErrorEvent *e)
{
    if (d != display)
        return previous_handler ? previous_handler(d, e) : 0;
    grab_failed = 1;
    return 0;
}

static void post_hotkey(const struct hotkey *k)
{
    XEvent ev = { 0 };
    ev.xclient.type = ClientMessage;
    ev.xclient.window = (Window)k->hwnd;
    ev.xclient.message_type = post_message_atom;
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = k->hwnd;
    ev.xclient.data.l[1] = WM_HOTKEY;
    ev.xclient.data.l[2] = k->id;
    ev.xclient.data.l[3] = (long)(k->fs | (k->vk << 16));
    XSendEvent(display, (Window)k->hwnd, False, NoEventMask, &ev);
    XFlush(display);
}

static void *event_loop(void *unused)
{
    (void)unused;
    for (;;) {
        XEvent ev;
        XNextEvent(display, &ev);
        if (ev.type != KeyPress)
            continue;
        unsigned int mods = ev.xkey.state & (ShiftMask | ControlMask | Mod1Mask | Mod4Mask);
        pthread_mutex_lock(&lock);
        for (int i = 0; i < hotkey_count; i++)
            if (hotkeys[i].keycode == ev.xkey.keycode && hotkeys[i].mods == mods)
                post_hotkey(&hotkeys[i]);
        pthread_mutex_unlock(&lock);
    }
    return NULL;
}

static int open_display(void)
{
    if (display)
        return 1;
    XInitThreads();
    display = XOpenDisplay(NULL);
    if (!display)
        return 0;
    post_message_atom = XInternAtom(display, "_SWF_PostMessageAtom", False);
    pthread_t thread;
    pthread_create(&thread, NULL, event_loop, NULL);
    pthread_detach(thread);
    return 1;
}

static void set_grab(const struct hotkey *k, int grab)
{
    Window root = DefaultRootWindow(display);
    for (unsigned int i = 0; i < sizeof lock_masks / sizeof lock_masks[0]; i++) {
        if (grab)
            XGrabKey(display, k->keycode, k->mods | lock_masks[i], root, False, GrabModeAsync, GrabModeAsync);
        else
            XUngrabKey(display, k->keycode, k->mods | lock_masks[i], root);
    }
}

/* Windows modifiers: MOD_ALT 1, MOD_CONTROL 2, MOD_SHIFT 4, MOD_WIN 8. Keys: VK_F1 to VK_F24. */
int RegisterHotKey(intptr_t hwnd, int id, unsigned int fs, unsigned int vk)
{
    if (vk < 0x70 || vk > 0x87) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    if (!open_display()) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }

    struct hotkey k = { hwnd, id, XKeysymToKeycode(display, XK_F1 + (vk - 0x70)), 0, fs & 0xF, vk };
    k.mods = (fs & 1 ? Mod1Mask : 0) | (fs & 2 ? ControlMask : 0) | (fs & 4 ? ShiftMask : 0) | (fs & 8 ? Mod4Mask : 0);

    pthread_mutex_lock(&lock);
    /* As in Windows, a key combination belongs to one registration at a time. */
    int ok = hotkey_count < MAX_HOTKEYS;
    for (int i = 0; i < hotkey_count; i++)
        if (hotkeys[i].keycode == k.keycode && hotkeys[i].mods == k.mods)
            ok = 0;
    if (ok) {
        /* Another client's grab of the same key fails with BadAccess, seen only after a sync. */
        grab_failed = 0;
        previous_handler = XSetErrorHandler(on_error);
        set_grab(&k, 1);
        XSync(display, False);
        XSetErrorHandler(previous_handler);
        ok = !grab_failed;
        if (ok)
            hotkeys[hotkey_count++] = k;
        else
            set_grab(&k, 0);
        XFlush(display);
    }
    pthread_mutex_unlock(&lock);
    if (!ok)
        errno = ERROR_HOTKEY_ALREADY_REGISTERED;
    return ok;
}

int UnregisterHotKey(intptr_t hwnd, int id)
{
    pthread_mutex_lock(&lock);
    int found = 0;
    for (int i = 0; i < hotkey_count; i++) {
        if (hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            set_grab(&hotkeys[i], 0);
            XFlush(display);
            hotkeys[i] = hotkeys[--hotkey_count];
            found = 1;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    if (!found)
        errno = ERROR_HOTKEY_NOT_REGISTERED;
    return found;
}
