/* Stand-in for Windows' user32 window messaging: a desktop tool's window is a file in the folder
   named by USER32_WINDOWS, named after its window class and holding its handle number; what is
   sent to a window is appended as lines to <handle>.messages in that folder. */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>

static FILE *open_window_file(const char *name, const char *mode)
{
    char path[4096];
    const char *dir = getenv("USER32_WINDOWS");
    if (dir == NULL)
        return NULL;
    snprintf(path, sizeof path, "%s/%s", dir, name);
    return fopen(path, mode);
}

static int record(intptr_t hWnd, const char *text, int value)
{
    char name[64];
    FILE *f;
    snprintf(name, sizeof name, "%ld.messages", (long)hWnd);
    f = open_window_file(name, "a");
    if (f == NULL)
        return 0;
    if (text != NULL)
        fprintf(f, "%s %d\n", text, value);
    else
        fprintf(f, "%d\n", value);
    fclose(f);
    return 1;
}

int FindWindow(const char *lpClassName, const char *lpWindowName)
{
    int hWnd = 0;
    FILE *f = open_window_file(lpClassName, "r");
    if (f == NULL)
        return 0;
    if (fscanf(f, "%d", &hWnd) != 1)
        hWnd = 0;
    fclose(f);
    return hWnd;
}

int SetForegroundWindow(int hWnd)
{
    return record(hWnd, "SetForegroundWindow", hWnd);
}

int PostMessage(intptr_t hWnd, int wMsg, intptr_t wParam, intptr_t lParam)
{
    return record(hWnd, NULL, wMsg);
}

int ShowWindow(intptr_t hWnd, int nCmdShow)
{
    return record(hWnd, "ShowWindow", nCmdShow);
}
