/* The system side of the Win32 stand-in: kernel32 (modules, events, threads, locale), advapi32,
   version, imm32, winspool, shell32, and the user32 answers about the screen, colours, keyboard
   and monitors. One screen of SCRW x SCRH, no registry, no printers, no input method. */
#include "win32.h"
#include <dlfcn.h>
#include <pthread.h>
#include <time.h>
#include <unistd.h>

/* modules: the stand-in answers for the program and for the DLLs it stands in for */
static const char *dlls[] = {"user32", "gdi32", "comctl32", "kernel32", "uxtheme", "imm32", "winspool", "version", "advapi32", "shell32", "msimg32", "comdlg32", NULL};
static I module(const char *name) {
  char b[64];
  const char *s = name ? strrchr(name, '\\') ? strrchr(name, '\\') + 1 : strrchr(name, '/') ? strrchr(name, '/') + 1 : name : NULL;
  if (!s) return 0x400000;
  snprintf(b, sizeof b, "%s", s);
  if (strchr(b, '.')) *strchr(b, '.') = 0;
  for (int i = 0; dlls[i]; i++) if (ieq(b, dlls[i])) return 0x70000000 + (i << 16);
  return 0;
}
EX I GetModuleHandle(const char *name) { return module(name); }
EX I LoadLibrary(const char *name) { return name ? module(name) : 0; }
EX I FreeLibrary(I h) { return 1; }
EX void *GetProcAddress(I h, const char *name) {
  Dl_info di;
  char b[128];
  if (!h || !name || !dladdr((void *)GetProcAddress, &di)) return NULL;
  void *self = dlopen(di.dli_fname, RTLD_LAZY | RTLD_NOLOAD), *p = self ? dlsym(self, name) : NULL;
  snprintf(b, sizeof b, "%s", name);
  if (!p && self && *b && strchr("AW", b[strlen(b) - 1])) { b[strlen(b) - 1] = 0; p = dlsym(self, b); }
  if (self) dlclose(self);
  return p;
}
/* the program's file: the first .exe or .dll on mono's command line */
EX U GetModuleFileName(I h, char *buf, U n) {
  char cl[4096], path[4096] = "";
  FILE *f = fopen("/proc/self/cmdline", "rb");
  size_t len = f ? fread(cl, 1, sizeof cl - 1, f) : 0;
  if (f) fclose(f);
  cl[len] = 0;
  for (char *a = cl; a < cl + len && !*path; a += strlen(a) + 1)
    if (strlen(a) > 4 && (ieq(a + strlen(a) - 4, ".exe") || ieq(a + strlen(a) - 4, ".dll")) && !realpath(a, path)) *path = 0;
  if (!*path && readlink("/proc/self/exe", path, sizeof path - 1) < 0) *path = 0;
  return puttext(buf, n, path);
}
EX void GetStartupInfo(void *si) { memset(si, 0, 92); *(U *)si = 92; }
EX U GetVersion(void) { return 0x0A280105; }
EX I GetVersionEx(U *vi) { vi[1] = 5; vi[2] = 1; vi[3] = 2600; vi[4] = 2; *(char *)(vi + 5) = 0; return 1; }
EX U GetACP(void) { return 1252; }
EX I GetCPInfo(U cp, uint8_t *ci) { memset(ci, 0, 18); *(U *)ci = 1; ci[4] = '?'; return 1; }
EX U GetCurrentProcessId(void) { return getpid(); }
EX U SetErrorMode(U m) { static U mode; U o = mode; mode = m; return o; }
EX I SetThreadLocale(U lcid) { return 1; }
EX I MulDiv(I a, I b, I c) { return c ? (I)(((int64_t)a * b + (((int64_t)a * b < 0) != (c < 0) ? -c / 2 : c / 2)) / c) : -1; }
EX U FormatMessage(U fl, void *src, U id, U lang, char *buf, U n, void *args) {
  char t[64];
  snprintf(t, sizeof t, "System error %u.", id);
  return puttext(buf, n, t);
}
EX I GetLocaleInfo(U lcid, U type, char *buf, I n) {
  static const struct { U type; const char *v; } t[] = {{1, "0409"}, {2, "English (United States)"}, {3, "ENU"},
    {0xE, "."}, {0xF, ","}, {0x14, "$"}, {0x1D, "/"}, {0x1E, ":"}, {0x1F, "M/d/yyyy"}, {0x20, "dddd, MMMM dd, yyyy"},
    {0x28, "AM"}, {0x29, "PM"}, {0x1003, "h:mm:ss tt"}, {0x1004, "1252"}, {0x1001, "English"}, {0x5A, "en"}, {0x5B, "US"}};
  for (size_t i = 0; i < sizeof t / sizeof *t; i++)
    if (t[i].type == (type & 0xFFFF)) return n ? puttext(buf, n, t[i].v) + 1 : (I)strlen(t[i].v) + 1;
  return 0;
}

/* events and threads */
typedef struct { int kind, set, manual, done; pthread_t th; U tid; U (*f)(void *); void *arg; } KO;
static KO *ko[256];
static pthread_mutex_t km = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t kc = PTHREAD_COND_INITIALIZER;
#define HK0 0x04000000
static I knew(KO *k) {
  pthread_mutex_lock(&km);
  int i;
  for (i = 0; i < 256 && ko[i]; i++) ;
  if (i < 256) ko[i] = k;
  pthread_mutex_unlock(&km);
  return i < 256 ? HK0 + i : 0;
}
static KO *K(I h) { h -= HK0; return h >= 0 && h < 256 ? ko[h] : NULL; }
EX I CreateEvent(void *sa, I manual, I init, const char *name) { KO *k = calloc(1, sizeof *k); *k = (KO){1, !!init, !!manual}; return knew(k); }
EX I SetEvent(I h) {
  KO *k = K(h);
  if (!k || k->kind != 1) return 0;
  pthread_mutex_lock(&km); k->set = 1; pthread_cond_broadcast(&kc); pthread_mutex_unlock(&km);
  return 1;
}
static void *trampoline(void *a) {
  KO *k = a;
  pthread_mutex_lock(&km); k->tid = GetCurrentThreadId(); pthread_cond_broadcast(&kc); pthread_mutex_unlock(&km);
  U r = k->f(k->arg);
  pthread_mutex_lock(&km); k->done = 1; k->set = r; pthread_cond_broadcast(&kc); pthread_mutex_unlock(&km);
  return NULL;
}
EX I CreateThread(void *sa, U stack, U (*f)(void *), void *arg, U fl, U *tid) {
  KO *k = calloc(1, sizeof *k);
  *k = (KO){2, 0, 0, 0, 0, 0, f, arg};
  I h = knew(k);
  if (!h || pthread_create(&k->th, NULL, trampoline, k)) return 0;
  pthread_mutex_lock(&km);
  while (!k->tid) pthread_cond_wait(&kc, &km);
  pthread_mutex_unlock(&km);
  if (tid) *tid = k->tid;
  return h;
}
EX U WaitForSingleObject(I h, U ms) {
  KO *k = K(h);
  struct timespec t;
  U r = 0;
  if (!k) return 0xFFFFFFFF;
  clock_gettime(CLOCK_REALTIME, &t);
  t.tv_sec += ms / 1000;
  t.tv_nsec += ms % 1000 * 1000000L;
  if (t.tv_nsec >= 1000000000L) { t.tv_sec++; t.tv_nsec -= 1000000000L; }
  pthread_mutex_lock(&km);
  while (!(k->kind == 1 ? k->set : k->done) && !r)
    if (ms != 0xFFFFFFFF ? pthread_cond_timedwait(&kc, &km, &t) : pthread_cond_wait(&kc, &km)) r = 258;
  if (!r && k->kind == 1 && !k->manual) k->set = 0;
  if (k->kind == 1 ? 0 : k->done) r = 0;
  pthread_mutex_unlock(&km);
  return r;
}
EX I CloseHandle(I h) {
  KO *k = K(h);
  if (!k) return 0;
  pthread_mutex_lock(&km);
  ko[h - HK0] = NULL;
  int running = k->kind == 2 && !k->done;
  pthread_mutex_unlock(&km);
  if (k->kind == 2) { pthread_detach(k->th); if (running) return 1; }
  free(k);
  return 1;
}

/* no registry, no version resources, no input method, no printers, no tray */
EX I RegOpenKeyEx(U key, const char *sub, U opt, U sam, U *out) { *out = 0; return 2; }
EX I RegQueryValueEx(U key, const char *name, void *res, void *type, char *data, I *len) { return 2; }
EX I RegCloseKey(U key) { return 0; }
EX U GetFileVersionInfoSize(const char *file, U *h) { if (h) *h = 0; return 0; }
EX I GetFileVersionInfo(const char *file, U h, U len, void *data) { return 0; }
EX I VerQueryValue(const void *block, const char *sub, void **out, U *len) { *out = NULL; *len = 0; return 0; }
EX I ImmIsIME(U hkl) { return 0; }
EX I ImmGetContext(U hwnd) { return 0; }
EX I ImmReleaseContext(U hwnd, I imc) { return 1; }
EX I ImmGetConversionStatus(I imc, U *conv, U *sent) { *conv = *sent = 0; return 0; }
EX I ImmSetConversionStatus(I imc, U conv, U sent) { return 0; }
EX I ImmSetOpenStatus(I imc, I open) { return 0; }
EX I ImmSetCompositionFont(I imc, const LOGFONT *lf) { return 0; }
EX I ImmNotifyIME(I imc, U action, U index, U value) { return 0; }
EX I ImmSetCompositionWindow(I imc, const void *cf) { return 0; }
EX I WINNLSEnableIME(U hwnd, I en) { return 0; }
EX I EnumPrinters(U fl, const void *name, U level, void *buf, U cb, U *needed, U *count) { *needed = *count = 0; return 1; }
EX I OpenPrinter(const char *name, I *h, void *def) { *h = 0; return 0; }
EX I ClosePrinter(I h) { return 0; }
EX I DocumentProperties(U hwnd, I h, const char *dev, void *out, void *in, U mode) { return -1; }
EX I Shell_NotifyIcon(U msg, const void *data) { return 1; }
EX I GetClipboardData(U fmt) { return 0; }
EX U CreateAcceleratorTable(const void *acc, I n) { static U next = 0x6000; return n > 0 ? ++next : 0; }

/* rectangles */
EX I SetRect(RECT *r, I l, I t, I rr, I b) { *r = (RECT){l, t, rr, b}; return 1; }
EX I OffsetRect(RECT *r, I dx, I dy) { r->l += dx; r->r += dx; r->t += dy; r->b += dy; return 1; }
EX I InflateRect(RECT *r, I dx, I dy) { r->l -= dx; r->r += dx; r->t -= dy; r->b += dy; return 1; }
EX I IntersectRect(RECT *d, const RECT *a, const RECT *b) {
  if (!a || !b) { *d = (RECT){0, 0, 0, 0}; return 0; }
  RECT r = {a->l > b->l ? a->l : b->l, a->t > b->t ? a->t : b->t, a->r < b->r ? a->r : b->r, a->b < b->b ? a->b : b->b};
  *d = r.l < r.r && r.t < r.b ? r : (RECT){0, 0, 0, 0};
  return r.l < r.r && r.t < r.b;
}

/* the screen */
EX I GetSystemMetrics(I i) {
  static const short m[][2] = {{0, SCRW}, {1, SCRH}, {2, 16}, {3, 16}, {4, 19}, {5, 1}, {6, 1}, {7, 3}, {8, 3}, {9, 16},
    {10, 16}, {11, 32}, {12, 32}, {13, 32}, {14, 32}, {15, 19}, {16, SCRW}, {17, SCRH - 19}, {19, 1}, {20, 16}, {21, 16},
    {28, 112}, {29, 27}, {30, 18}, {31, 18}, {32, 4}, {33, 4}, {34, 112}, {35, 27}, {36, 4}, {37, 4}, {38, 75}, {39, 75},
    {43, 3}, {45, 2}, {46, 2}, {49, 16}, {50, 16}, {51, 15}, {68, 4}, {69, 4}, {71, 13}, {72, 13}, {75, 1}, {78, SCRW},
    {79, SCRH}, {80, 1}, {81, 1}};
  for (size_t k = 0; k < sizeof m / sizeof *m; k++) if (m[k][0] == i) return m[k][1];
  return 0;
}
EX U GetSysColor(I i) {
  static const U c[] = {0xC8D0D4, 0xA56E3A, 0x6A240A, 0x808080, 0xC8D0D4, 0xFFFFFF, 0, 0, 0, 0xFFFFFF, 0xC8D0D4, 0xC8D0D4,
    0x808080, 0x6A240A, 0xFFFFFF, 0xC8D0D4, 0x808080, 0x808080, 0, 0xC8D0D4, 0xFFFFFF, 0x404040, 0xC8D0D4, 0, 0xE1FFFF,
    0xB5B5B5, 0x800000, 0xF0CAA6, 0xC0C0C0, 0x6A240A, 0xC8D0D4};
  return i >= 0 && i < 31 ? c[i] : 0;
}
EX U GetSysColorBrush(I i) {
  static U b[31];
  if (i < 0 || i >= 31) return 0;
  if (!b[i]) b[i] = CreateSolidBrush(GetSysColor(i));
  return b[i];
}
EX I SystemParametersInfo(U action, U param, void *pv, U ini) {
  switch (action) {
  case 48: *(RECT *)pv = (RECT){0, 0, SCRW, SCRH}; return 1;            /* SPI_GETWORKAREA */
  case 31: { LOGFONT lf = {-11, 0, 0, 0, 400}; strcpy(lf.face, "Tahoma"); *(LOGFONT *)pv = lf; return 1; }
  case 41: {                                                            /* SPI_GETNONCLIENTMETRICS: five fonts among sizes */
    U size = *(U *)pv;
    I *v = pv;
    if (size < 340) return 0;
    LOGFONT lf = {-11, 0, 0, 0, 400};
    strcpy(lf.face, "Tahoma");
    memset((char *)pv + 4, 0, size - 4);
    v[1] = 1; v[2] = 16; v[3] = 16; v[4] = 18; v[5] = 18;
    memcpy(v + 6, &lf, sizeof lf);
    v[21] = 12; v[22] = 15;
    memcpy(v + 23, &lf, sizeof lf);
    v[38] = 18; v[39] = 18;
    for (int k = 0; k < 3; k++) memcpy((char *)(v + 40) + k * sizeof lf, &lf, sizeof lf);
    return 1;
  }
  case 104: *(I *)pv = 3; return 1;                                    /* SPI_GETWHEELSCROLLLINES */
  case 72: ((I *)pv)[1] = 0; return 1;                                  /* SPI_GETANIMATION: off */
  }
  return 1;
}

/* one monitor */
typedef struct { U size; RECT mon, work; U flags; char dev[32]; } MONITORINFO;
EX I MonitorFromPoint(POINT pt, U fl) { return 1; }
EX I MonitorFromRect(const RECT *r, U fl) { return 1; }
EX I MonitorFromWindow(U hwnd, U fl) { return 1; }
EX I GetMonitorInfo(I hm, MONITORINFO *mi) {
  if (hm != 1) return 0;
  mi->mon = mi->work = (RECT){0, 0, SCRW, SCRH};
  mi->flags = 1;
  if (mi->size >= sizeof *mi) strcpy(mi->dev, "\\\\.\\DISPLAY1");
  return 1;
}
EX I EnumDisplayMonitors(U dc, const RECT *clip, int (*f)(I, U, RECT *, I), I data) {
  RECT r = {0, 0, SCRW, SCRH};
  f(1, dc, &r, data);
  return 1;
}

/* keyboard: no key is down, the layout is US English */
EX int16_t GetKeyState(I vk) { return 0; }
EX I GetKeyboardState(uint8_t *keys) { memset(keys, 0, 256); return 1; }
EX U GetKeyboardLayout(U tid) { return 0x04090409; }
EX U GetKeyboardLayoutList(I n, U *list) { if (n > 0 && list) list[0] = 0x04090409; return 1; }
EX U LoadKeyboardLayout(const char *id, U fl) { return id ? (U)strtoul(id, NULL, 16) | (U)strtoul(id, NULL, 16) << 16 : 0; }
EX U ActivateKeyboardLayout(U hkl, U fl) { return 0x04090409; }
EX U MapVirtualKey(U code, U type) { return type == 2 ? ((code >= '0' && code <= '9') || (code >= 'A' && code <= 'Z') ? code : 0) : code; }
EX I GetKeyNameText(I lparam, char *buf, I n) {
  char t[16];
  I k = lparam >> 16 & 0x1FF;
  if ((k >= '0' && k <= '9') || (k >= 'A' && k <= 'Z')) snprintf(t, sizeof t, "%c", k);
  else if (k >= 0x70 && k <= 0x87) snprintf(t, sizeof t, "F%d", k - 0x6F);
  else snprintf(t, sizeof t, "Key %d", k);
  return puttext(buf, n, t);
}
