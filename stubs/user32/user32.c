/*
 * Stand-in for user32.dll's AnimateWindow (Windows API) under Mono.
 * AnimateWindows.cs imports it with DllImport("user32.dll"); Mono looks for libuser32.so
 * beside the exe. There is no window animation here: the call does nothing and reports
 * success (1), so the window is simply shown or hidden by the caller's own code.
 * Build: gcc -shared -fPIC -o libuser32.so user32.c
 */
#include <stdint.h>

int AnimateWindow(void *hWnd, uint32_t dwTime, uint32_t dwFlags)
{
    (void)hWnd;
    (void)dwTime;
    (void)dwFlags;
    return 1;
}
