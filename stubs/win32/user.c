/* Windows, window classes, messages, the queue, timers, hooks and painting of the Win32 stand-in. */
#include "win32.h"
#include <pthread.h>
#include <sys/mman.h>
#include <sys/syscall.h>
#include <time.h>
#include <unistd.h>

static Wnd **wt;
static int nw;
static double ztop, zbot;
U g_focus, g_active, g_capture, g_thread;
POINT g_cursor;

Wnd *W(U h) { h -= DESK; return h < (U)nw && wt[h]->live ? wt[h] : NULL; }
static Wnd *W2(U h) { return h == DESK ? NULL : W(h); }
EX U GetTickCount(void) { struct timespec t; clock_gettime(CLOCK_MONOTONIC, &t); return (U)(t.tv_sec * 1000 + t.tv_nsec / 1000000); }
EX U GetCurrentThreadId(void) { return (U)syscall(SYS_gettid); }
char *sdup(const char *s) { return strdup(s ? s : ""); }
int ieq(const char *a, const char *b) { return a && b && !strcasecmp(a, b); }
int puttext(char *d, int max, const char *s) {
  if (!d || max <= 0) return 0;
  int n = s ? (int)strlen(s) : 0;
  if (n > max - 1) for (n = max - 1; n > 0 && ((unsigned char)s[n] & 0xC0) == 0x80; n--) ;
  memcpy(d, s ? s : "", n); d[n] = 0;
  return n;
}
int utf8len(const char *s, int bytes) {
  int n = 0;
  for (int i = 0; s && (bytes < 0 ? s[i] : i < bytes); i++) n += ((unsigned char)s[i] & 0xC0) != 0x80;
  return n;
}
int utf8bytes(const char *s, int chars) {
  int i = 0;
  if (!s) return 0;
  if (chars < 0) return strlen(s);
  for (; s[i] && chars >= 0; i++) if (((unsigned char)s[i] & 0xC0) != 0x80 && chars-- == 0) break;
  return i;
}

/* Messages carry pointers in 32-bit LPARAMs. What the stand-in sends lives below 2 GB, so it
   survives the int; what the program sends was cut to its low 32 bits and is widened again by
   finding the mapped region it belongs to. */
#define LSIZE (4u << 20)
static char *low;
static size_t ltop;
void *lalloc(size_t n) {
  for (uintptr_t a = 0x10000000; !low && a < 0x70000000; a += 0x8000000) {
    void *p = mmap((void *)a, LSIZE, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
    if (p != MAP_FAILED && (uintptr_t)p + LSIZE <= 0x80000000u) low = p;
    else if (p != MAP_FAILED) munmap(p, LSIZE);
  }
  if (!low || ltop + n > LSIZE) { fprintf(stderr, "w32: no low memory for a message\n"); abort(); }
  void *p = low + ltop;
  ltop += (n + 15) & ~(size_t)15;
  return memset(p, 0, n);
}
size_t lmark(void) { return ltop; }
void lreset(size_t m) { ltop = m; }
I LP(const void *p) { return (I)(intptr_t)p; }
static char *lstr(const char *s) { return s ? strcpy(lalloc(strlen(s) + 1), s) : NULL; }
typedef struct { uintptr_t a, b; int heap; } Map;
static Map *maps;
static int nmaps;
static void readmaps(void) {
  FILE *f = fopen("/proc/self/maps", "r");
  char ln[512];
  unsigned long a, b;
  char pm[8];
  nmaps = 0;
  while (f && fgets(ln, sizeof ln, f))
    if (sscanf(ln, "%lx-%lx %7s", &a, &b, pm) == 3 && pm[0] == 'r') {
      maps = realloc(maps, (nmaps + 1) * sizeof *maps);
      maps[nmaps++] = (Map){a, b, strstr(ln, "[heap]") != NULL};
    }
  if (f) fclose(f);
}
static void *widen(uint32_t lo, int heaponly) {
  void *any = NULL;
  for (int i = 0; i < nmaps; i++) {
    uintptr_t c = (maps[i].a & ~(uintptr_t)0xFFFFFFFF) | lo;
    if (c < maps[i].a) c += (uintptr_t)1 << 32;
    if (c < maps[i].b) { if (maps[i].heap) return (void *)c; if (!any) any = (void *)c; }
  }
  return heaponly ? NULL : any;
}
void *P(I v) {
  uint32_t lo = (uint32_t)v;
  if (!v) return NULL;
  if (lo >= (uintptr_t)low && lo < (uintptr_t)low + LSIZE) return (void *)(uintptr_t)lo;
  void *p = widen(lo, 1);
  if (!p) { readmaps(); p = widen(lo, 0); }
  return p;
}

/* classes */
static Cls **ct;
static int nct;
static Cls *findcls(const char *name) {
  for (int i = 0; i < nct; i++) if (ct[i] && ieq(ct[i]->name, name)) return ct[i];
  return NULL;
}
EX uint16_t RegisterClass(const WNDCLASS *c) {
  if (!c || !c->name || findcls(c->name)) return 0;
  Cls *k = calloc(1, sizeof *k);
  *k = (Cls){sdup(c->name), c->proc, c->style, c->hIcon, c->hCursor, c->hbr, c->hInst, c->cbWnd, 0, sdup(c->menu)};
  ct = realloc(ct, (nct + 1) * sizeof *ct);
  ct[nct] = k;
  return 0xC000 + nct++;
}
void regsys(const char *name, WNDPROC p) {
  WNDCLASS c = {8, p, 0, 0, 0, 0, 0, 0, NULL, name};
  RegisterClass(&c);
  ct[nct - 1]->sys = 1;
}
EX I UnregisterClass(const char *name, I hinst) {
  for (int i = 0; i < nct; i++)
    if (ct[i] && !ct[i]->sys && ieq(ct[i]->name, name)) {
      for (int j = 0; j < nw; j++) if (wt[j]->live && wt[j]->cls == ct[i]) return 0;
      ct[i] = NULL;
      return 1;
    }
  return 0;
}
EX I GetClassInfo(I hinst, const char *name, WNDCLASS *o) {
  Cls *k = findcls(name);
  if (!k) return 0;
  *o = (WNDCLASS){k->style, k->proc, 0, k->cbWnd, k->hInst, k->hIcon, k->hCursor, k->hbr, k->menu, k->name};
  return 1;
}

/* A window procedure read through the 32-bit GetWindowLong comes back as a token that
   CallWindowProc and SetWindowLong turn into the procedure again. */
static WNDPROC *ptab;
static int np;
static I tok(WNDPROC p) {
  if (!p) return 0;
  for (int i = 0; i < np; i++) if (ptab[i] == p) return (I)(0xFFF00000u | i);
  ptab = realloc(ptab, (np + 1) * sizeof *ptab);
  ptab[np] = p;
  return (I)(0xFFF00000u | np++);
}
static WNDPROC untok(intptr_t v) { return (uint32_t)v - 0xFFF00000u < (U)np ? ptab[(uint32_t)v - 0xFFF00000u] : (WNDPROC)v; }
EX U GetClassLong(U h, I i) {
  Wnd *w = W(h);
  if (!w) return 0;
  Cls *k = w->cls;
  return i == -10 ? k->hbr : i == -12 ? k->hCursor : i == -14 ? k->hIcon : i == -26 ? k->style : i == -24 ? (U)tok(k->proc) : i == -18 ? (U)k->cbWnd : 0;
}
EX U SetClassLong(U h, I i, I v) {
  Wnd *w = W(h);
  if (!w) return 0;
  U *f = i == -10 ? &w->cls->hbr : i == -12 ? &w->cls->hCursor : i == -14 ? &w->cls->hIcon : i == -26 ? &w->cls->style : NULL;
  U old = f ? *f : 0;
  if (f) *f = v;
  return old;
}

/* sending */
int callproc(WNDPROC p, U h, U m, I wp, I lp) { return p ? p(h, m, wp, lp) : DefWindowProc(h, m, wp, lp); }
int send(U h, U m, I wp, I lp) { Wnd *w = W(h); return w ? callproc(w->proc, h, m, wp, lp) : 0; }
EX I SendMessage(U h, U m, I wp, I lp) {
  if (h != 0xFFFF) return send(h, m, wp, lp);
  for (int i = 1; i < nw; i++) if (wt[i]->live && !(wt[i]->style & WS_CHILD)) send(wt[i]->self, m, wp, lp);
  return 0;
}
EX I CallWindowProc(intptr_t p, U h, U m, I wp, I lp) { WNDPROC f = untok(p); return f ? f(h, m, wp, lp) : 0; }
static void settext(Wnd *w, const char *s) { free(w->text); w->text = sdup(s); }
static int isdesc(U a, U h) {
  for (Wnd *w = W2(h); w; w = (w->style & WS_CHILD) ? W(w->parent) : NULL) if (w->self == a) return 1;
  return 0;
}
static U toplevel(U h) {
  Wnd *w = W2(h);
  while (w && (w->style & WS_CHILD) && W(w->parent)) w = W(w->parent);
  return w ? w->self : 0;
}
static void cwh(Wnd *w, I *cw, I *ch) { *cw = w->w - w->nc.l - w->nc.r; *ch = w->h - w->nc.t - w->nc.b; if (*cw < 0) *cw = 0; if (*ch < 0) *ch = 0; }

EX I DefWindowProc(U h, U m, I wp, I lp) {
  Wnd *w = W(h);
  I cw, ch;
  if (!w) return 0;
  switch (m) {
  case WM_NCCREATE: { CREATESTRUCT *cs = P(lp); if (cs && cs->name) settext(w, cs->name); return 1; }
  case WM_NCCALCSIZE: { RECT *r = P(lp); if (r) nccalc(w->style, w->ex, w->menu && !(w->style & WS_CHILD), r); return 0; }
  case WM_SETTEXT: settext(w, P(lp)); return 1;
  case WM_GETTEXT: return puttext(P(lp), wp, w->text);
  case WM_GETTEXTLENGTH: return strlen(w->text);
  case WM_CLOSE: DestroyWindow(h); return 0;
  case WM_PAINT: { PAINTSTRUCT ps; BeginPaint(h, &ps); EndPaint(h, &ps); return 0; }
  case WM_ERASEBKGND: case WM_NCACTIVATE: case 0x11 /* WM_QUERYENDSESSION */: return 1;
  case WM_NCHITTEST: return 1;
  case 0x21 /* WM_MOUSEACTIVATE */: return 1;
  case WM_SETFONT: w->font = wp; return 0;
  case WM_GETFONT: return w->font;
  case 0x55 /* WM_NOTIFYFORMAT */: return 1;
  case 0x7B /* WM_CONTEXTMENU */: case 0x20A /* WM_MOUSEWHEEL */: return (w->style & WS_CHILD) ? send(w->parent, m, wp, lp) : 0;
  case WM_WINDOWPOSCHANGED: {
    WINDOWPOS *p = P(lp);
    cwh(w, &cw, &ch);
    if (p && !(p->flags & SWP_NOMOVE)) send(h, WM_MOVE, 0, MAKEL(w->x + w->nc.l, w->y + w->nc.t));
    if (p && !(p->flags & SWP_NOSIZE) && W(h)) send(h, WM_SIZE, (w->style & WS_MAXIMIZE) ? 2 : (w->style & WS_MINIMIZE) ? 1 : 0, MAKEL(cw, ch));
    return 0;
  }
  case WM_ACTIVATE: if ((wp & 0xFFFF) && !isdesc(h, g_focus)) SetFocus(h); return 0;
  case WM_SYSCOMMAND:
    switch (wp & 0xFFF0) {
    case 0xF060: send(h, WM_CLOSE, 0, 0); break;
    case 0xF020: ShowWindow(h, 6); break;
    case 0xF030: ShowWindow(h, 3); break;
    case 0xF120: ShowWindow(h, 9); break;
    }
    return 0;
  }
  if (m >= 0x132 && m <= 0x138) return GetSysColorBrush(m == 0x133 || m == 0x134 ? 5 : 15);
  return 0;
}
EX I DefFrameProc(U h, U client, U m, I wp, I lp) { return DefWindowProc(h, m, wp, lp); }
EX I DefMDIChildProc(U h, U m, I wp, I lp) { return DefWindowProc(h, m, wp, lp); }

/* geometry */
void nccalc(U s, U ex, int menu, RECT *r) {
  int b = (s & WS_THICKFRAME) ? 4 : (s & 0x400000) || (ex & 1) ? 3 : (s & WS_BORDER) ? 1 : 0;
  b += (ex & 0x200) ? 2 : (ex & 0x20000) ? 1 : 0;
  r->l += b; r->t += b; r->r -= b; r->b -= b;
  if ((s & WS_CAPTION) == WS_CAPTION) r->t += (ex & 0x80) ? 15 : 19;
  if (menu) r->t += 19;
  if (s & WS_VSCROLL) r->r -= 16;
  if (s & WS_HSCROLL) r->b -= 16;
  if (r->r < r->l) r->r = r->l;
  if (r->b < r->t) r->b = r->t;
}
static void ncupdate(Wnd *w) {
  size_t m = lmark();
  RECT *r = lalloc(sizeof *r);
  *r = (RECT){w->x, w->y, w->x + w->w, w->y + w->h};
  send(w->self, WM_NCCALCSIZE, 0, LP(r));
  w->nc = (RECT){r->l - w->x, r->t - w->y, w->x + w->w - r->r, w->y + w->h - r->b};
  lreset(m);
}
EX I AdjustWindowRectEx(RECT *r, U s, I menu, U ex) {
  RECT t = {0, 0, 1000, 1000};
  nccalc(s & ~(WS_VSCROLL | WS_HSCROLL), ex, menu, &t);
  r->l -= t.l; r->t -= t.t; r->r += 1000 - t.r; r->b += 1000 - t.b;
  return 1;
}
void clientorg(U h, POINT *p) {
  p->x = p->y = 0;
  for (Wnd *w = W2(h); w; w = (w->style & WS_CHILD) ? W(w->parent) : NULL) { p->x += w->x + w->nc.l; p->y += w->y + w->nc.t; }
}
void getrect(Wnd *w, RECT *r) {
  POINT o = {0, 0};
  if (w->self == DESK) { *r = (RECT){0, 0, SCRW, SCRH}; return; }
  if (w->style & WS_CHILD) clientorg(w->parent, &o);
  *r = (RECT){o.x + w->x, o.y + w->y, o.x + w->x + w->w, o.y + w->y + w->h};
}
EX I GetWindowRect(U h, RECT *r) { Wnd *w = W(h); if (!w) return 0; getrect(w, r); return 1; }
EX I GetClientRect(U h, RECT *r) {
  Wnd *w = W(h);
  if (!w) return 0;
  *r = (RECT){0, 0, 0, 0};
  cwh(w, &r->r, &r->b);
  return 1;
}
EX I ClientToScreen(U h, POINT *p) { POINT o; clientorg(h, &o); p->x += o.x; p->y += o.y; return 1; }
EX I ScreenToClient(U h, POINT *p) { POINT o; clientorg(h, &o); p->x -= o.x; p->y -= o.y; return 1; }
EX I MapWindowPoints(U from, U to, POINT *p, U n) {
  POINT a, b;
  clientorg(from, &a); clientorg(to, &b);
  for (U i = 0; i < n; i++) { p[i].x += a.x - b.x; p[i].y += a.y - b.y; }
  return MAKEL(a.x - b.x, a.y - b.y);
}
static int cmpz(const void *a, const void *b) { double d = W(*(U *)a)->z - W(*(U *)b)->z; return d < 0 ? -1 : d > 0; }
/* children of parent (0: top-level windows) in z order, top first */
static int sibs(U parent, U **out) {
  int n = 0;
  *out = malloc((nw + 1) * sizeof **out);
  for (int i = 1; i < nw; i++) {
    Wnd *w = wt[i];
    if (w->live && (parent ? (w->style & WS_CHILD) && w->parent == parent : !(w->style & WS_CHILD) || !W(w->parent))) (*out)[n++] = w->self;
  }
  qsort(*out, n, sizeof **out, cmpz);
  return n;
}
U childat(U parent, int i) {
  U *s, r = 0;
  int n = sibs(parent == DESK ? 0 : parent, &s);
  if (i >= 0 && i < n) r = s[i];
  free(s);
  return r;
}
static void zorder(Wnd *w, U after) {
  U *s;
  int n = sibs((w->style & WS_CHILD) ? w->parent : 0, &s), i;
  Wnd *a = W(after);
  if (after == 1) w->z = n ? W(s[n - 1])->z + 1 : 0;
  else if (!a || after == (U)-1 || after == (U)-2) w->z = n ? W(s[0])->z - 1 : 0;
  else {
    for (i = 0; i < n && s[i] != after; i++) ;
    w->z = i + 1 < n && s[i + 1] != w->self ? (a->z + W(s[i + 1])->z) / 2 : a->z + 1;
  }
  free(s);
}
EX U GetWindow(U h, U cmd) {
  Wnd *w = W(h);
  U *s, r = 0;
  int n, i;
  if (!w) return 0;
  if (cmd == 4) return (w->style & WS_CHILD) ? 0 : w->owner;
  if (cmd == 5) return childat(h, 0);
  if (cmd > 3) return 0;
  n = sibs((w->style & WS_CHILD) ? w->parent : 0, &s);
  for (i = 0; i < n && s[i] != h; i++) ;
  r = !n ? 0 : cmd == 0 ? s[0] : cmd == 1 ? s[n - 1] : cmd == 2 ? (i + 1 < n ? s[i + 1] : 0) : (i > 0 && i < n ? s[i - 1] : 0);
  free(s);
  return r;
}
EX U GetTopWindow(U h) { return childat(h, 0); }
EX U GetParent(U h) { Wnd *w = W2(h); return !w ? 0 : (w->style & WS_CHILD) ? w->parent : w->owner; }
EX U SetParent(U h, U np) {
  Wnd *w = W2(h);
  if (!w) return 0;
  U old = w->parent ? w->parent : DESK;
  w->parent = np == DESK ? 0 : np;
  w->z = ++zbot;
  return old;
}
EX I IsChild(U p, U h) { Wnd *w = W2(h); return w && (w->style & WS_CHILD) && isdesc(p, w->parent); }
EX I IsWindow(U h) { return W(h) != NULL; }
EX I IsWindowVisible(U h) {
  Wnd *w = W(h);
  for (; w; w = (w->style & WS_CHILD) ? W(w->parent) : NULL) if (!(w->style & WS_VISIBLE)) return 0;
  return W(h) != NULL;
}
EX I IsWindowEnabled(U h) { Wnd *w = W(h); return w && !(w->style & WS_DISABLED); }
EX I IsIconic(U h) { Wnd *w = W(h); return w && (w->style & WS_MINIMIZE); }
EX I IsZoomed(U h) { Wnd *w = W(h); return w && (w->style & WS_MAXIMIZE); }
EX U GetDesktopWindow(void) { return DESK; }
EX U GetDlgItem(U h, I id) {
  for (int i = 1; i < nw; i++) if (wt[i]->live && (wt[i]->style & WS_CHILD) && wt[i]->parent == h && wt[i]->id == id) return wt[i]->self;
  return 0;
}
static int enumw(U parent, int deep, int (*f)(U, I), I l) {
  U *s;
  int n = sibs(parent, &s), go = 1;
  for (int i = 0; go && i < n; i++) {
    if (W(s[i])) go = f(s[i], l);
    if (go && deep && W(s[i])) go = enumw(s[i], 1, f, l);
  }
  free(s);
  return go;
}
EX I EnumWindows(int (*f)(U, I), I l) { enumw(0, 0, f, l); return 1; }
EX I EnumThreadWindows(U tid, int (*f)(U, I), I l) { enumw(0, 0, f, l); return 1; }
EX I EnumChildWindows(U p, int (*f)(U, I), I l) { enumw(p == DESK ? 0 : p, 1, f, l); return 1; }
static int wmatch(Wnd *w, const char *cls, const char *text) { return (!cls || ieq(w->cls->name, cls)) && (!text || !strcmp(w->text, text)); }
EX U FindWindowEx(U parent, U after, const char *cls, const char *text) {
  U *s, r = 0;
  int n = sibs(parent == DESK ? 0 : parent, &s), i = 0;
  if (after) { while (i < n && s[i] != after) i++; i++; }
  for (; i < n && !r; i++) if (wmatch(W(s[i]), cls, text)) r = s[i];
  free(s);
  return r;
}
EX U FindWindow(const char *cls, const char *text) { return FindWindowEx(0, 0, cls, text); }
static U fromPoint(U parent, POINT pt) {
  U *s, r = 0;
  int n = sibs(parent, &s);
  for (int i = 0; i < n && !r; i++) {
    RECT rc;
    Wnd *w = W(s[i]);
    getrect(w, &rc);
    if ((w->style & WS_VISIBLE) && pt.x >= rc.l && pt.x < rc.r && pt.y >= rc.t && pt.y < rc.b) r = fromPoint(s[i], pt);
    if (r == (U)-1) r = s[i];
  }
  free(s);
  return r ? r : parent ? (U)-1 : 0;
}
EX U WindowFromPoint(POINT pt) { return fromPoint(0, pt); }

/* creation and destruction */
EX U CreateWindowEx(U ex, const char *cls, const char *name, U style, I x, I y, I cx, I cy, U parent, U menu, I hinst, void *param) {
  Cls *k = cls ? findcls(cls) : NULL;
  if (parent == DESK) parent = 0;
  if (!k || (parent && !W(parent)) || ((style & WS_CHILD) && !parent)) return 0;
  Wnd *w = calloc(1, sizeof *w);
  if (!(nw & (nw - 1))) wt = memcpy(malloc(2 * nw * sizeof *wt), wt, nw * sizeof *wt);  /* the old table stays for other threads */
  wt[nw] = w;
  U h = w->self = DESK + nw++;
  *w = (Wnd){1, 0, h, k, sdup(""), style, ex, 0, 0, 0, 0, 0, 0};
  w->proc = k->proc; w->cur = -1; w->thread = GetCurrentThreadId();
  if (style & WS_CHILD) { w->parent = parent; w->id = menu; w->z = ++zbot; }
  else { w->owner = toplevel(parent); w->menu = menu; w->z = --ztop; }
  if (x == (I)0x80000000) x = y = 0;
  if (cx == (I)0x80000000) { cx = 400; cy = 300; }
  w->x = x; w->y = y; w->w = cx; w->h = cy;
  size_t m = lmark();
  if (!(style & WS_CHILD)) {
    POINT *mm = lalloc(5 * sizeof *mm);
    mm[1] = (POINT){SCRW, SCRH}; mm[3] = (POINT){112, 27}; mm[4] = (POINT){SCRW + 8, SCRH + 8};
    send(h, WM_GETMINMAXINFO, 0, LP(mm));
  }
  CREATESTRUCT *cs = lalloc(sizeof *cs);
  *cs = (CREATESTRUCT){param, hinst, menu, parent, cy, cx, y, x, (I)style, lstr(name), lstr(cls), ex};
  int ok = W(h) && send(h, WM_NCCREATE, 0, LP(cs));
  if (ok && (w = W(h))) ncupdate(w);
  ok = ok && W(h) && send(h, WM_CREATE, 0, LP(cs)) != -1;
  lreset(m);
  if (!ok) { DestroyWindow(h); return 0; }
  I ccw, cch;
  cwh(w, &ccw, &cch);
  send(h, WM_SIZE, 0, MAKEL(ccw, cch));
  send(h, WM_MOVE, 0, MAKEL(w->x + w->nc.l, w->y + w->nc.t));
  if ((style & WS_CHILD) && !(ex & 4)) send(parent, 0x210 /* WM_PARENTNOTIFY */, MAKEL(WM_CREATE, w->id), h);
  if ((w = W(h)) && (style & WS_VISIBLE)) { w->style &= ~WS_VISIBLE; ShowWindow(h, (style & WS_MAXIMIZE) ? 3 : (style & WS_MINIMIZE) ? 2 : 5); }
  return W(h) ? h : 0;
}
void killtimers(U h);
void dropmsgs(U h);
static void activate_next(U gone) {
  U *s;
  int n = sibs(0, &s);
  Wnd *g = W(gone), *o = g ? W(g->owner) : NULL;
  U next = o && (o->style & WS_VISIBLE) && !(o->style & WS_DISABLED) ? o->self : 0;
  for (int i = 0; i < n && !next; i++) {
    Wnd *w = W(s[i]);
    if (s[i] != gone && (w->style & WS_VISIBLE) && !(w->style & WS_DISABLED) && w->w > 0) next = s[i];
  }
  free(s);
  SetActiveWindow(next);
}
static void kill_(U h) {
  Wnd *w = W(h);
  U *s;
  if (!w || w->live == 2) return;
  w->live = 2;
  if (isdesc(h, g_focus)) g_focus = 0;
  if (isdesc(h, g_capture)) g_capture = 0;
  send(h, WM_DESTROY, 0, 0);
  for (int i = 0, n = sibs(h, &s); i < n; i++) kill_(s[i]);
  free(s);
  send(h, WM_NCDESTROY, 0, 0);
  killtimers(h);
  dropmsgs(h);
  if (!(w->style & WS_CHILD) && w->menu) DestroyMenu(w->menu);
  if (w->sysmenu) DestroyMenu(w->sysmenu);
  for (int i = 0; i < w->nitems; i++) free(w->items[i].text);
  for (int i = 0; i < w->ntv; i++) free(w->tv[i].text);
  free(w->items); free(w->tv); free(w->text); free(w->recs.r);
  w->live = 0;
}
EX I DestroyWindow(U h) {
  Wnd *w = W2(h);
  if (!w || w->live != 1) return 0;
  for (int i = 1; i < nw; i++) if (wt[i]->live == 1 && !(wt[i]->style & WS_CHILD) && wt[i]->owner == h) DestroyWindow(wt[i]->self);
  if (w->style & WS_VISIBLE) SetWindowPos(h, 0, 0, 0, 0, 0, SWP_HIDEWINDOW | SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE);
  if ((w = W(h)) && (w->style & WS_CHILD) && !(w->ex & 4)) send(w->parent, 0x210, MAKEL(WM_DESTROY, w->id), h);
  if (h == g_active) { send(h, WM_NCACTIVATE, 0, 0); send(h, WM_ACTIVATE, 0, 0); g_active = 0; }
  kill_(h);
  if (!g_active) activate_next(h);
  return 1;
}

/* position, visibility, activation, focus */
static void invalidate_tree(Wnd *w) {
  w->invalid = w->erase = 1;
  for (int i = 1; i < nw; i++) if (wt[i]->live && (wt[i]->style & WS_CHILD) && wt[i]->parent == w->self) invalidate_tree(wt[i]);
}
EX I SetWindowPos(U h, U after, I x, I y, I cx, I cy, U fl) {
  Wnd *w = W2(h);
  if (!w) return 0;
  size_t m = lmark();
  WINDOWPOS *p = lalloc(sizeof *p);
  *p = (WINDOWPOS){h, after, x, y, cx, cy, fl};
  if (!(fl & 0x400)) send(h, WM_WINDOWPOSCHANGING, 0, LP(p));
  if (!(w = W(h))) { lreset(m); return 0; }
  fl = p->flags;
  if ((fl & SWP_NOMOVE) || (p->x == w->x && p->y == w->y)) fl |= SWP_NOMOVE; else w->x = p->x, w->y = p->y;
  if ((fl & SWP_NOSIZE) || (p->cx == w->w && p->cy == w->h)) fl |= SWP_NOSIZE; else w->w = p->cx < 0 ? 0 : p->cx, w->h = p->cy < 0 ? 0 : p->cy;
  if (!(fl & SWP_NOSIZE) || (fl & SWP_FRAMECHANGED)) { ncupdate(w); w->invalid = w->erase = 1; }
  if (!(fl & SWP_NOZORDER)) zorder(w, p->after);
  if ((fl & SWP_SHOWWINDOW) && !(w->style & WS_VISIBLE)) { w->style |= WS_VISIBLE; invalidate_tree(w); }
  else if ((fl & SWP_HIDEWINDOW) && (w->style & WS_VISIBLE)) {
    w->style &= ~WS_VISIBLE;
    if ((w->style & WS_CHILD) && W(w->parent)) W(w->parent)->invalid = 1;
  }
  p->flags = fl;
  send(h, WM_WINDOWPOSCHANGED, 0, LP(p));
  lreset(m);
  if ((w = W(h)) && !(fl & SWP_NOACTIVATE) && !(w->style & WS_CHILD) && (w->style & WS_VISIBLE)) SetActiveWindow(h);
  if ((w = W(h)) && (fl & SWP_HIDEWINDOW) && h == g_active) activate_next(h);
  return 1;
}
EX I ShowWindow(U h, I cmd) {
  Wnd *w = W2(h);
  if (!w) return 0;
  int was = !!(w->style & WS_VISIBLE), show = cmd != 0;
  U fl = SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | (show ? SWP_SHOWWINDOW : SWP_HIDEWINDOW | SWP_NOACTIVATE);
  if (cmd == 4 || cmd == 7 || cmd == 8 || cmd == 6 || (w->style & WS_CHILD)) fl |= SWP_NOACTIVATE;
  if (show != was) send(h, WM_SHOWWINDOW, show, 0);
  if (!(w = W(h))) return was;
  RECT r = {w->x, w->y, w->x + w->w, w->y + w->h};
  if (!(w->style & (WS_MAXIMIZE | WS_MINIMIZE))) w->normal = r;
  if (cmd == 3) { w->style = (w->style | WS_MAXIMIZE) & ~WS_MINIMIZE; r = (RECT){0, 0, SCRW, SCRH}; }
  else if (cmd == 2 || cmd == 6 || cmd == 7) w->style = (w->style | WS_MINIMIZE) & ~WS_MAXIMIZE;
  else if ((cmd == 9 || cmd == 1) && (w->style & (WS_MAXIMIZE | WS_MINIMIZE))) { w->style &= ~(WS_MAXIMIZE | WS_MINIMIZE); r = w->normal; }
  if (r.l != w->x || r.t != w->y || r.r - r.l != w->w || r.b - r.t != w->h) fl &= ~(SWP_NOSIZE | SWP_NOMOVE);
  if (!(fl & SWP_NOSIZE) || show != was || !(fl & SWP_NOACTIVATE)) SetWindowPos(h, 0, r.l, r.t, r.r - r.l, r.b - r.t, fl);
  return was;
}
EX I AnimateWindow(U h, U ms, U fl) { ShowWindow(h, (fl & 0x10000) ? 0 : 5); return 1; }
EX I ShowOwnedPopups(U h, I show) { return 1; }
EX I SetLayeredWindowAttributes(I h, U key, unsigned char alpha, U fl) { return 1; }
EX U SetActiveWindow(U h) {
  U old = g_active;
  h = toplevel(h);
  if (h == old) return old;
  static int appactive;
  if (old && W(old)) { send(old, WM_NCACTIVATE, 0, 0); send(old, WM_ACTIVATE, 0, h); }
  g_active = h;
  if (h) {
    W(h)->z = --ztop;
    if (!appactive++) send(h, 0x1C /* WM_ACTIVATEAPP */, 1, 0);
    send(h, WM_NCACTIVATE, 1, 0);
    send(h, WM_ACTIVATE, 1, old);
  } else if (g_focus) { U f = g_focus; g_focus = 0; send(f, WM_KILLFOCUS, 0, 0); }
  return old;
}
EX U GetActiveWindow(void) { return g_active; }
EX U GetForegroundWindow(void) { return g_active; }
EX I SetForegroundWindow(U h) { SetActiveWindow(h); return 1; }
EX U GetLastActivePopup(U h) { Wnd *a = W(g_active); return a && a->owner == h ? g_active : h; }
EX U SetFocus(U h) {
  U old = g_focus;
  if (h && !W2(h)) return 0;
  if (h && toplevel(h) != g_active) SetActiveWindow(h);
  if (h == g_focus) return old;
  U prev = g_focus;
  if (prev && W(prev)) send(prev, WM_KILLFOCUS, h, 0);
  g_focus = h;
  if (h && W(h)) send(h, WM_SETFOCUS, prev, 0);
  return old;
}
EX U GetFocus(void) { return g_focus; }
EX I EnableWindow(U h, I en) {
  Wnd *w = W2(h);
  if (!w) return 0;
  int was = !!(w->style & WS_DISABLED);
  if (!en == !!was) return was;
  if (en) w->style &= ~WS_DISABLED;
  else { w->style |= WS_DISABLED; if (isdesc(h, g_focus)) SetFocus(0); }
  send(h, WM_ENABLE, !!en, 0);
  return was;
}
EX U SetCapture(U h) { U old = g_capture; g_capture = h; return old; }
EX U GetCapture(void) { return g_capture; }
EX I ReleaseCapture(void) { U old = g_capture; g_capture = 0; if (old) send(old, 0x215 /* WM_CAPTURECHANGED */, 0, 0); return 1; }

/* window data */
EX I GetWindowLong(U h, I i) {
  Wnd *w = W(h);
  if (!w) return 0;
  switch (i) {
  case -4: return tok(w->proc);
  case -6: return 0x400000;
  case -8: return w->owner;
  case -12: return w->id;
  case -16: return w->style;
  case -20: return w->ex;
  case -21: return w->user;
  }
  return i >= 0 && i < 64 ? w->extra[i / 4] : 0;
}
EX intptr_t SetWindowLong(U h, I i, intptr_t v) {
  Wnd *w = W(h);
  I old, *f;
  if (!w) return 0;
  if (i == -4) { old = tok(w->proc); w->proc = untok(v); return old; }
  f = i == -8 ? (I *)&w->owner : i == -12 ? &w->id : i == -16 ? (I *)&w->style : i == -20 ? (I *)&w->ex : i == -21 ? &w->user : i >= 0 && i < 64 ? &w->extra[i / 4] : NULL;
  if (!f) return 0;
  old = *f;
  *f = (I)v;
  return old;
}
EX I SetWindowText(U h, const char *s) {
  size_t m = lmark();
  I r = send(h, WM_SETTEXT, 0, LP(lstr(s ? s : "")));
  lreset(m);
  return r;
}
EX I GetWindowText(U h, char *buf, I n) { Wnd *w = W(h); return puttext(buf, n, w ? w->text : ""); }
EX U GetWindowThreadProcessId(U h, U *pid) { Wnd *w = W(h); if (pid) *pid = getpid(); return w ? w->thread : 0; }
typedef struct { U len, flags, show; POINT mn, mx; RECT normal; } PLACEMENT;
EX I GetWindowPlacement(U h, PLACEMENT *p) {
  Wnd *w = W(h);
  if (!w) return 0;
  p->flags = 0;
  p->show = (w->style & WS_MINIMIZE) ? 2 : (w->style & WS_MAXIMIZE) ? 3 : 1;
  p->mn = (POINT){-1, -1}; p->mx = (POINT){-1, -1};
  p->normal = (w->style & (WS_MINIMIZE | WS_MAXIMIZE)) ? w->normal : (RECT){w->x, w->y, w->x + w->w, w->y + w->h};
  return 1;
}
EX I SetWindowPlacement(U h, const PLACEMENT *p) {
  Wnd *w = W(h);
  if (!w) return 0;
  RECT r = p->normal;
  if (w->style & (WS_MINIMIZE | WS_MAXIMIZE)) w->normal = r;
  else SetWindowPos(h, 0, r.l, r.t, r.r - r.l, r.b - r.t, SWP_NOZORDER | SWP_NOACTIVATE);
  ShowWindow(h, p->show);
  return 1;
}
typedef struct { U size, mask; I min, max; U page; I pos, track; } SCROLLINFO;
EX I SetScrollInfo(U h, I bar, const SCROLLINFO *si, I redraw) {
  Wnd *w = W(h);
  if (!w) return 0;
  SBar *b = &w->sb[bar & 1];
  if (si->mask & 1) b->min = si->min, b->max = si->max;
  if (si->mask & 2) b->page = si->page;
  if (si->mask & 4) b->pos = si->pos;
  int top = b->max - (b->page ? b->page - 1 : 0);
  if (b->pos > top) b->pos = top;
  if (b->pos < b->min) b->pos = b->min;
  return b->pos;
}
EX I GetScrollInfo(U h, I bar, SCROLLINFO *si) {
  Wnd *w = W(h);
  if (!w) return 0;
  SBar *b = &w->sb[bar & 1];
  if (si->mask & 1) si->min = b->min, si->max = b->max;
  if (si->mask & 2) si->page = b->page;
  if (si->mask & 4) si->pos = b->pos;
  if (si->mask & 0x10) si->track = b->pos;
  return 1;
}
EX I SetScrollPos(U h, I bar, I pos, I redraw) { Wnd *w = W(h); if (!w) return 0; I old = w->sb[bar & 1].pos; w->sb[bar & 1].pos = pos; return old; }
EX I GetScrollPos(U h, I bar) { Wnd *w = W(h); return w ? w->sb[bar & 1].pos : 0; }
EX I ScrollWindow(U h, I dx, I dy, void *r, void *clip) { return InvalidateRect(h, NULL, 1); }
static char **atoms;
static int natoms;
EX U RegisterWindowMessage(const char *s) {
  for (int i = 0; i < natoms; i++) if (ieq(atoms[i], s)) return 0xC000 + i;
  atoms = realloc(atoms, (natoms + 1) * sizeof *atoms);
  atoms[natoms] = sdup(s);
  return 0xC000 + natoms++;
}

/* the queue */
static pthread_mutex_t qm = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t qc = PTHREAD_COND_INITIALIZER;
static MSG *q;
static int qn, quit, quitcode;
typedef struct { U hwnd, id, ms, due; void *proc; } Timer;
static Timer *tm;
static int ntm;
typedef struct { I id; int (*proc)(I, I, intptr_t); } Hook;
static Hook hooks[64];
static int nhooks;
void post(U h, U m, I wp, I lp) {
  pthread_mutex_lock(&qm);
  q = realloc(q, (qn + 1) * sizeof *q);
  q[qn++] = (MSG){h, m, wp, lp, GetTickCount(), g_cursor};
  pthread_cond_signal(&qc);
  pthread_mutex_unlock(&qm);
}
EX I PostMessage(U h, U m, I wp, I lp) { if (h && !W(h)) return 0; post(h, m, wp, lp); return 1; }
EX void PostQuitMessage(I code) { pthread_mutex_lock(&qm); quit = 1; quitcode = code; pthread_cond_signal(&qc); pthread_mutex_unlock(&qm); }
void dropmsgs(U h) {
  pthread_mutex_lock(&qm);
  int j = 0;
  for (int i = 0; i < qn; i++) if (q[i].hwnd != h) q[j++] = q[i];
  qn = j;
  pthread_mutex_unlock(&qm);
}
static int fits(U mh, U m, U h, U a, U b) { return (!h || mh == h || IsChild(h, mh)) && ((!a && !b) || (m >= a && m <= b)); }
static int painting(U h, U a, U b, U *out) {
  for (int i = 1; i < nw; i++)
    if (wt[i]->live == 1 && wt[i]->invalid && IsWindowVisible(wt[i]->self) && fits(wt[i]->self, WM_PAINT, h, a, b)) { *out = wt[i]->self; return 1; }
  return 0;
}
static Timer *duetimer(U h, U a, U b) {
  U now = GetTickCount();
  for (int i = 0; i < ntm; i++) if (tm[i].ms && (I)(now - tm[i].due) >= 0 && fits(tm[i].hwnd, WM_TIMER, h, a, b)) return &tm[i];
  return NULL;
}
EX I PeekMessage(MSG *o, U h, U a, U b, U rm) {
  int got = 0;
  U ph;
  pthread_mutex_lock(&qm);
  for (int i = 0; i < qn && !got; i++)
    if (fits(q[i].hwnd, q[i].message, h, a, b)) {
      *o = q[i];
      got = 1;
      if (rm & 1) memmove(q + i, q + i + 1, (--qn - i) * sizeof *q);
    }
  if (!got && quit && fits(0, WM_QUIT, 0, a, b)) { *o = (MSG){0, WM_QUIT, quitcode, 0, GetTickCount(), g_cursor}; quit = !(rm & 1); got = 2; }
  pthread_mutex_unlock(&qm);
  if (!got && painting(h, a, b, &ph)) { *o = (MSG){ph, WM_PAINT, 0, 0, GetTickCount(), g_cursor}; got = 1; }
  Timer *t;
  if (!got && (t = duetimer(h, a, b))) {
    *o = (MSG){t->hwnd, WM_TIMER, t->id, 0, GetTickCount(), g_cursor};
    if (rm & 1) t->due = GetTickCount() + t->ms;
    got = 1;
  }
  if (got == 1 && (rm & 1)) {
    for (int i = nhooks - 1; i >= 0; i--)
      if (hooks[i].proc && hooks[i].id == 3) {
        size_t m = lmark();
        MSG *lm = lalloc(sizeof *lm);
        *lm = *o;
        hooks[i].proc(0, 1, (intptr_t)lm);
        *o = *lm;
        lreset(m);
        break;
      }
  }
  return got != 0;
}
EX I GetMessage(MSG *o, U h, U a, U b) {
  while (!PeekMessage(o, h, a, b, 1)) idle_wait();
  return o->message != WM_QUIT;
}
/* something for PeekMessage to hand out, or the time in ms until the next timer (-1: none) */
int pending(int *next) {
  U now = GetTickCount(), ph;
  int r = qn || quit || painting(0, 0, 0, &ph);
  *next = -1;
  for (int i = 0; i < ntm; i++)
    if (tm[i].ms) {
      I d = (I)(tm[i].due - now);
      if (d <= 0) r = 1;
      else if (*next < 0 || d < *next) *next = d;
    }
  return r;
}
void qwait(int ms) {
  struct timespec t;
  clock_gettime(CLOCK_REALTIME, &t);
  t.tv_nsec += ms % 1000 * 1000000L;
  t.tv_sec += ms / 1000 + t.tv_nsec / 1000000000L;
  t.tv_nsec %= 1000000000L;
  pthread_mutex_lock(&qm);
  if (!qn && !quit) pthread_cond_timedwait(&qc, &qm, &t);
  pthread_mutex_unlock(&qm);
}
EX I WaitMessage(void) { int next; if (!pending(&next)) idle_wait(); return 1; }
EX I TranslateMessage(const MSG *m) { return 0; }
EX I IsDialogMessage(U h, const MSG *m) { return 0; }
EX I TranslateMDISysAccel(U h, const MSG *m) { return 0; }
EX I DispatchMessage(const MSG *m) {
  for (int i = 0; m->message == WM_TIMER && i < ntm; i++)
    if (tm[i].ms && tm[i].hwnd == m->hwnd && tm[i].id == (U)m->wParam && tm[i].proc) {
      ((void (*)(U, U, U, U))tm[i].proc)(m->hwnd, WM_TIMER, m->wParam, GetTickCount());
      return 0;
    }
  Wnd *w = W(m->hwnd);
  if (!w) return 0;
  I r = callproc(w->proc, m->hwnd, m->message, m->wParam, m->lParam);
  if (m->message == WM_PAINT && (w = W(m->hwnd))) w->invalid = w->erase = 0;
  return r;
}
EX U GetMessagePos(void) { return MAKEL(g_cursor.x, g_cursor.y); }
EX U SetTimer(U h, U id, U ms, void *proc) {
  static U nextid = 0x7F00;
  int i;
  if (h && !W(h)) return 0;
  if (!h) id = ++nextid;
  for (i = 0; i < ntm && !(tm[i].ms && tm[i].hwnd == h && tm[i].id == id); i++) ;
  if (i == ntm) for (i = 0; i < ntm && tm[i].ms; i++) ;
  if (i == ntm) tm = realloc(tm, ++ntm * sizeof *tm);
  tm[i] = (Timer){h, id, ms ? ms : 1, GetTickCount() + (ms ? ms : 1), proc};
  return id;
}
EX I KillTimer(U h, U id) {
  for (int i = 0; i < ntm; i++) if (tm[i].ms && tm[i].hwnd == h && tm[i].id == id) { tm[i].ms = 0; return 1; }
  return 0;
}
void killtimers(U h) { for (int i = 0; i < ntm; i++) if (tm[i].hwnd == h) tm[i].ms = 0; }
EX U SetWindowsHookEx(I id, void *proc, I hmod, U tid) {
  if (nhooks == 64) return 0;
  hooks[nhooks] = (Hook){id, proc};
  return 0x5000 + nhooks++;
}
EX I UnhookWindowsHookEx(U h) { h -= 0x5000; if (h >= (U)nhooks) return 0; hooks[h].proc = NULL; return 1; }
EX I CallNextHookEx(U h, I code, I wp, intptr_t l) {
  h -= 0x5000;
  for (int i = (int)h - 1; h < (U)nhooks && i >= 0; i--) if (hooks[i].proc && hooks[i].id == hooks[h].id) return hooks[i].proc(code, wp, l);
  return 0;
}

/* painting */
EX I InvalidateRect(U h, const RECT *r, I erase) {
  Wnd *w = W(h);
  if (!h) { for (int i = 1; i < nw; i++) if (wt[i]->live) wt[i]->invalid = wt[i]->erase = 1; return 1; }
  if (!w) return 0;
  w->invalid = 1;
  w->erase |= !!erase;
  return 1;
}
EX I UpdateWindow(U h) {
  Wnd *w = W(h);
  if (!w) return 0;
  if (w->invalid && IsWindowVisible(h)) { send(h, WM_PAINT, 0, 0); if ((w = W(h))) w->invalid = w->erase = 0; }
  return 1;
}
EX I RedrawWindow(U h, const RECT *r, U rgn, U fl) {
  Wnd *w = W(h);
  if (!w) return 0;
  if (fl & 1) { w->invalid = 1; w->erase |= !!(fl & 4); if (fl & 0x80) invalidate_tree(w); }
  if (fl & 8) w->invalid = 0;
  if (fl & 0x100) {
    UpdateWindow(h);
    for (int i = 1; (fl & 0x80) && i < nw; i++) if (wt[i]->live && (wt[i]->style & WS_CHILD) && wt[i]->parent == h) RedrawWindow(wt[i]->self, NULL, 0, 0x180);
  }
  return 1;
}
EX U BeginPaint(U h, PAINTSTRUCT *ps) {
  Wnd *w = W(h);
  memset(ps, 0, sizeof *ps);
  if (!w) return 0;
  int er = w->erase;
  w->invalid = w->erase = 0;
  recs_clear(&w->recs);
  ps->hdc = dc_new(h);
  GetClientRect(h, &ps->rc);
  if (er) ps->fErase = !send(h, WM_ERASEBKGND, ps->hdc, 0);
  return ps->hdc;
}
EX I EndPaint(U h, const PAINTSTRUCT *ps) { dc_free(ps->hdc); return 1; }

/* the mouse as the user stand-in moves it */
EX I GetCursorPos(POINT *p) { *p = g_cursor; return 1; }
EX I SetCursorPos(I x, I y) { g_cursor = (POINT){x, y}; return 1; }
EX I TrackMouseEvent(void *t) { return 1; }

__attribute__((constructor)) static void init(void) {
  Cls *d = calloc(1, sizeof *d);
  *d = (Cls){sdup("#32769"), NULL, 0, 0, 0, 0, 0, 0, 1, NULL};
  wt = malloc(sizeof *wt);
  wt[0] = calloc(1, sizeof **wt);
  *wt[0] = (Wnd){1, 0, DESK, d, sdup(""), WS_VISIBLE};
  wt[0]->w = SCRW; wt[0]->h = SCRH;
  nw = 1;
  g_thread = GetCurrentThreadId();
  sysprocs_init();
}
