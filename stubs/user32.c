/* Stand-in for Windows' user32 clipboard viewer chain, which Mono lacks:
 * only the three calls clippit makes (SetClipboardViewer, ChangeClipboardChain,
 * SendMessage). A thread asks XFixes for owner changes of the CLIPBOARD
 * selection and posts WM_DRAWCLIPBOARD to the viewer as the ClientMessage
 * that Mono's X11 driver turns into a window message (_SWF_PostMessageAtom). */
#include <X11/Xlib.h>
#include <X11/extensions/Xfixes.h>
#include <pthread.h>
#include <unistd.h>

#define WM_DRAWCLIPBOARD 0x0308

static Display *callers;
static volatile Window viewer;

static void post(Display *dpy, Window hwnd, long msg, long wparam, long lparam)
{
    XEvent ev = { 0 };
    ev.xclient.type = ClientMessage;
    ev.xclient.window = hwnd;
    ev.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = hwnd;
    ev.xclient.data.l[1] = msg;
    ev.xclient.data.l[2] = wparam;
    ev.xclient.data.l[3] = lparam;
    XSendEvent(dpy, hwnd, False, NoEventMask, &ev);
    XFlush(dpy);
}

/* Never while there is no owner: there is nothing to read then. */
static void tell(Display *dpy)
{
    Window v = viewer;
    if (v && XGetSelectionOwner(dpy, XInternAtom(dpy, "CLIPBOARD", False)) != None)
        post(dpy, v, WM_DRAWCLIPBOARD, 0, 0);
}

static void *watch(void *unused)
{
    Display *dpy = XOpenDisplay(NULL);
    int event_base, error_base;
    XEvent ev;

    if (!dpy || !XFixesQueryExtension(dpy, &event_base, &error_base))
        return NULL;
    XFixesSelectSelectionInput(dpy, DefaultRootWindow(dpy),
        XInternAtom(dpy, "CLIPBOARD", False), XFixesSetSelectionOwnerNotifyMask);
    for (;;) {
        XNextEvent(dpy, &ev);
        if (ev.type != event_base + XFixesSelectionNotify)
            continue;
        /* one copy sets the owner once per format: tell once for the burst */
        usleep(100000);
        while (XPending(dpy))
            XNextEvent(dpy, &ev);
        tell(dpy);
    }
}

static Display *display(void)
{
    if (!callers)
        callers = XOpenDisplay(NULL);
    return callers;
}

Window SetClipboardViewer(Window hwnd)
{
    static pthread_t watcher;
    Window before = viewer;

    viewer = hwnd;
    if (!watcher)
        pthread_create(&watcher, NULL, watch, NULL);
    tell(display());
    return before;
}

int ChangeClipboardChain(Window remove, Window next)
{
    if (viewer == remove)
        viewer = next;
    return 1;
}

long SendMessage(Window hwnd, unsigned int msg, long wparam, long lparam)
{
    if (hwnd)
        post(display(), hwnd, msg, wparam, lparam);
    return 0;
}
