/* Stands in for the Windows hook calls of user32.dll and kernel32.dll: it polls the X pointer
   on a thread of its own and hands each change of its position to the hook as WM_MOUSEMOVE. */
#include <X11/Xlib.h>
#include <pthread.h>
#include <stdint.h>
#include <unistd.h>

typedef struct { int x, y, mouseData, flags, time; void *dwExtraInfo; } MSLLHOOKSTRUCT;
typedef void *(*HookProc)(int nCode, intptr_t wParam, MSLLHOOKSTRUCT *lParam);

static HookProc hookProc;
static volatile int hooked;
static pthread_t pollThread;

static void *PollPointer(void *unused)
{
    Display *display = XOpenDisplay(NULL);
    Window root = DefaultRootWindow(display), child;
    MSLLHOOKSTRUCT hook = { 0 };
    int x, y, windowX, windowY;
    unsigned int mask;
    XQueryPointer(display, root, &root, &child, &x, &y, &windowX, &windowY, &mask);
    while (hooked)
    {
        usleep(10000);
        XQueryPointer(display, root, &root, &child, &hook.x, &hook.y, &windowX, &windowY, &mask);
        if (hook.x != x || hook.y != y)
        {
            x = hook.x;
            y = hook.y;
            hookProc(0, 512, &hook);
        }
    }
    XCloseDisplay(display);
    return NULL;
}

void *SetWindowsHookEx(int idHook, HookProc lpfn, void *hMod, unsigned int dwThreadId)
{
    hookProc = lpfn;
    hooked = 1;
    pthread_create(&pollThread, NULL, PollPointer, NULL);
    return &hookProc;
}

int UnhookWindowsHookEx(void *hhk)
{
    hooked = 0;
    pthread_join(pollThread, NULL);
    return 1;
}

void *CallNextHookEx(void *hhk, int nCode, intptr_t wParam, void *lParam)
{
    return NULL;
}

void *GetModuleHandle(const char *lpModuleName)
{
    return &hookProc;
}
