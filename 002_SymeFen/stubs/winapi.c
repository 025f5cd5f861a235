/* Stand-in for the Windows shell, network, token, power and window calls that the program makes
 * through DllImport (shell32.dll, wininet, kernel32.dll, advapi32.dll, user32.dll, PowrProf.dll,
 * urlmon.dll). Mono's dllmap in SymeFen.exe.config (App.config) sends those names here.
 * Each function only appends one line, its name and arguments, to the file named by the
 * environment variable SYMEFEN_STUB_LOG, else to winapi-stub.log in the current folder, and returns.
 * It changes nothing on the machine: it never shuts down, suspends or logs off, and opens no window.
 * Built by winapi-stub.targets as libwinapi-stub.so beside SymeFen.exe. */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef int BOOL; /* BOOL and a marshalled C# bool are 4-byte ints */

static void record(const char *format, ...)
{
    const char *path = getenv("SYMEFEN_STUB_LOG");
    FILE *log = fopen(path && *path ? path : "winapi-stub.log", "a");
    va_list args;
    if (!log)
        return;
    va_start(args, format);
    vfprintf(log, format, args);
    va_end(args);
    fputc('\n', log);
    fclose(log);
}

/* UTF-16 (a CharSet.Unicode string) to a new UTF-8 string; NULL stays NULL. */
static char *utf8(const uint16_t *s)
{
    size_t n = 0, i = 0;
    char *out;
    if (!s)
        return NULL;
    while (s[n])
        n++;
    out = malloc(n * 3 + 1);
    if (!out)
        return NULL;
    for (size_t k = 0; k < n; k++) {
        uint32_t c = s[k];
        if (c >= 0xD800 && c < 0xDC00 && s[k + 1] >= 0xDC00 && s[k + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++k] - 0xDC00);
        if (c < 0x80) {
            out[i++] = (char)c;
        } else if (c < 0x800) {
            out[i++] = (char)(0xC0 | c >> 6);
            out[i++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[i++] = (char)(0xE0 | c >> 12);
            out[i++] = (char)(0x80 | (c >> 6 & 0x3F));
            out[i++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[i++] = (char)(0xF0 | c >> 18);
            out[i++] = (char)(0x80 | (c >> 12 & 0x3F));
            out[i++] = (char)(0x80 | (c >> 6 & 0x3F));
            out[i++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[i] = '\0';
    return out;
}

/* shell32.dll. The "item list" handed back is a UTF-8 copy of the path, so that
 * SHOpenFolderAndSelectItems can say which item it was asked to show; ILFree frees it. */
void *ILCreateFromPathW(const uint16_t *path)
{
    char *item = utf8(path);
    record("ILCreateFromPathW path=\"%s\"", item ? item : "(null)");
    return item;
}

int SHOpenFolderAndSelectItems(void *folder, uint32_t count, void *items, uint32_t flags)
{
    record("SHOpenFolderAndSelectItems folder=\"%s\" count=%u items=%p flags=%u -> 0 (S_OK, nothing shown)",
           folder ? (const char *)folder : "(null)", count, items, flags);
    return 0;
}

void ILFree(void *item)
{
    record("ILFree item=\"%s\"", item ? (const char *)item : "(null)");
    free(item);
}

/* wininet: always offline. */
BOOL InternetGetConnectedState(int *flags, int reserved)
{
    if (flags)
        *flags = 0;
    record("InternetGetConnectedState reserved=%d -> 0 (offline)", reserved);
    return 0;
}

/* kernel32.dll: the pseudo-handle that Windows returns for the current process. */
void *GetCurrentProcess(void)
{
    record("GetCurrentProcess -> -1");
    return (void *)(intptr_t)-1;
}

/* advapi32.dll: the token calls succeed without touching any privilege. */
BOOL OpenProcessToken(void *process, int access, void **token)
{
    if (token)
        *token = (void *)(intptr_t)0x70;
    record("OpenProcessToken process=%p access=%d -> 1 (token=0x70)", process, access);
    return 1;
}

BOOL LookupPrivilegeValueA(const char *system, const char *name, int64_t *luid)
{
    if (luid)
        *luid = 19; /* SE_SHUTDOWN_PRIVILEGE */
    record("LookupPrivilegeValueA system=%s name=\"%s\" -> 1 (luid=19)",
           system ? system : "(null)", name ? name : "(null)");
    return 1;
}

#pragma pack(push, 1)
typedef struct {
    int count;
    int64_t luid;
    int attributes;
} TokenPrivileges; /* TaskOperationForm.TokenPrivileges, Pack=1 */
#pragma pack(pop)

BOOL AdjustTokenPrivileges(void *token, BOOL disable_all, TokenPrivileges *state, int length,
                           void *previous, void *return_length)
{
    record("AdjustTokenPrivileges token=%p disableAll=%d count=%d luid=%lld attributes=%d length=%d previous=%p returnLength=%p -> 1",
           token, disable_all, state ? state->count : 0, state ? (long long)state->luid : 0LL,
           state ? state->attributes : 0, length, previous, return_length);
    return 1;
}

/* user32.dll */
BOOL ExitWindowsEx(int flags, int reason)
{
    record("ExitWindowsEx flags=%d reason=%d -> 1 (nothing shut down)", flags, reason);
    return 1;
}

BOOL ReleaseCapture(void)
{
    record("ReleaseCapture -> 1");
    return 1;
}

BOOL SendMessage(void *hwnd, int message, int wparam, int lparam)
{
    record("SendMessage hwnd=%p msg=0x%x wParam=0x%x lParam=%d -> 0", hwnd, message, wparam, lparam);
    return 0;
}

/* PowrProf.dll */
BOOL SetSuspendState(BOOL hibernate, BOOL force_critical, BOOL disable_wake_event)
{
    record("SetSuspendState hibernate=%d forceCritical=%d disableWakeEvent=%d -> 1 (nothing suspended)",
           hibernate, force_critical, disable_wake_event);
    return 1;
}

/* urlmon.dll */
int CoInternetSetFeatureEnabled(int feature, uint32_t flags, BOOL enable)
{
    record("CoInternetSetFeatureEnabled feature=%d flags=%u enable=%d -> 0 (S_OK)", feature, flags, enable);
    return 0;
}
