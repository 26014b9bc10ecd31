/* Stand-in for the one user32 call the client makes, AnimateWindow, which Mono does not have: it
 * shows the window's top-level X11 window, or hides it with AW_HIDE, without animating. The X11
 * calls are declared here, so that only the X11 library itself is needed. */
#include <stdint.h>
#include <stdlib.h>

typedef struct _XDisplay Display;
typedef unsigned long Window;
extern Display *XOpenDisplay(const char *name);
extern int XCloseDisplay(Display *display);
extern int XMapRaised(Display *display, Window w);
extern int XUnmapWindow(Display *display, Window w);
extern int XFlush(Display *display);
extern int XQueryTree(Display *display, Window w, Window *root, Window *parent, Window **children, unsigned int *n);
extern int XFree(void *data);

enum { AW_HIDE = 0x10000 };

int AnimateWindow(void *hwnd, uint32_t time, uint32_t flags)
{
    Display *display = XOpenDisplay(NULL);
    if (!display || !hwnd) return 0;
    Window w = (Window)hwnd, root, parent, *children;
    unsigned int n;
    /* Up to the window whose parent is the root: the form's top-level window. */
    while (XQueryTree(display, w, &root, &parent, &children, &n) && parent && parent != root) {
        if (children) XFree(children);
        w = parent;
    }
    if (flags & AW_HIDE) XUnmapWindow(display, w); else XMapRaised(display, w);
    XFlush(display);
    XCloseDisplay(display);
    return 1;
}
