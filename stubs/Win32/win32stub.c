/* STAND-IN for the Windows-only calls (user32, winmm, and two kernel32 calls) that the parts make to reach the host client's window or a
 * sound device. Under Mono each exe's config maps user32.dll and winmm.dll here (see Directory.Build.targets).
 * It answers as a machine with no host client window and no sound device: no window is found, no message is
 * delivered, and MCI commands fail. */
#include <stddef.h>

typedef void *HWND;

HWND FindWindow(const void *className, const void *windowName) { return NULL; }
HWND FindWindowA(const void *className, const void *windowName) { return NULL; }
HWND FindWindowW(const void *className, const void *windowName) { return NULL; }
HWND FindWindowEx(HWND parent, HWND after, const void *className, const void *windowName) { return NULL; }
HWND FindWindowExA(HWND parent, HWND after, const void *className, const void *windowName) { return NULL; }
HWND FindWindowExW(HWND parent, HWND after, const void *className, const void *windowName) { return NULL; }
long SendMessage(HWND hwnd, unsigned msg, void *wParam, void *lParam) { return 0; }
long SendMessageA(HWND hwnd, unsigned msg, void *wParam, void *lParam) { return 0; }
long SendMessageW(HWND hwnd, unsigned msg, void *wParam, void *lParam) { return 0; }
int PostMessage(HWND hwnd, unsigned msg, void *wParam, void *lParam) { return 0; }
int PostMessageA(HWND hwnd, unsigned msg, void *wParam, void *lParam) { return 0; }
int PostMessageW(HWND hwnd, unsigned msg, void *wParam, void *lParam) { return 0; }
int ShowWindow(HWND hwnd, int cmdShow) { return 0; }
int ShowWindowAsync(HWND hwnd, int cmdShow) { return 0; }
int SetForegroundWindow(HWND hwnd) { return 0; }
int IsIconic(HWND hwnd) { return 0; }
int MoveWindow(HWND hwnd, int x, int y, int w, int h, int repaint) { return 0; }
HWND GetActiveWindow(void) { return NULL; }
HWND SetActiveWindow(HWND hwnd) { return NULL; }
int ReleaseCapture(void) { return 0; }
/* Hotkeys: registered, but no key press ever arrives. */
int RegisterHotKey(HWND hwnd, int id, unsigned modifiers, unsigned key) { return 1; }
int UnregisterHotKey(HWND hwnd, int id) { return 1; }
/* Nobody types under Xvfb: the last input was at tick 0. */
typedef struct { unsigned cbSize; unsigned dwTime; } LASTINPUTINFO;
int GetLastInputInfo(LASTINPUTINFO *info) { info->dwTime = 0; return 1; }
/* kernel32: no console window; no short path names. */
HWND GetConsoleWindow(void) { return NULL; }
int GetShortPathName(const void *path, void *shortPath, int length) { return 0; }
int GetShortPathNameA(const void *path, void *shortPath, int length) { return 0; }
int GetShortPathNameW(const void *path, void *shortPath, int length) { return 0; }
/* MCIERR_DEVICE_NOT_INSTALLED: there is no sound device. */
int mciSendString(const void *command, void *ret, int retLength, void *callback) { return 306; }
int mciSendStringA(const void *command, void *ret, int retLength, void *callback) { return 306; }
int mciSendStringW(const void *command, void *ret, int retLength, void *callback) { return 306; }
