/* A plain stand-in for the Windows API, not Windows.

   The program's framework calls Windows through DllImport (user32, gdi32, comctl32, kernel32,
   uxtheme, imm32, winspool.drv, version, advapi32, shell32, msimg32, comdlg32). This one shared
   library, built by the build with gcc for the machine it runs on and mapped to those DLL names by
   <dllmap> lines in the program's .config, exports every entry point the C# code declares, each
   with the parameters of its declaration. It keeps windows, classes, messages, the queue, timers,
   menus, the state of the system controls and GDI objects with their attributes; it draws nothing,
   but records the text and bitmaps drawn on each window. The files: user.c (windows, messages,
   painting), ctl.c (system controls), menu.c, gdi.c (GDI, image lists, uxtheme), sys.c (kernel32,
   screen, keyboard and the rest), this file (the user stand-in and the dialogs).

   The user stand-in. The environment variable W32_SCRIPT names a text file of commands, one a
   line; blank lines and lines starting with # are skipped. Each time the program's queue is empty
   (it waits in WaitMessage or GetMessage) the next command runs, as a person would act:
     menu File|Open        choose a menu item of the active window by its captions (without the &
                           marks and shortcut text); the window gets WM_COMMAND with the item's id.
                           A popup menu the program opens takes the next menu command when it fits.
     click OK              click the window with that text or class name (a button, a check box)
                           in its middle, or else the place where that text was drawn; a message
                           box takes a click on one of its buttons (OK, Cancel, Yes, No, ...).
     select List|Item      select an item of a list box, combo box or tree view; List is the
                           control's text or class name.
     choose /path/file     answer the next open-file dialog with that file;
     choose cancel         or cancel it.
     dump                  print to stdout each visible top-level window with its children: class,
                           text, position, size, state, items, menu bar and what was drawn on it
                           since its last paint.
     close Form1           send WM_CLOSE to that top-level window.
     wait 500              let the program run that many milliseconds (timers) before the next one.
   Once the script is done, WM_QUIT is posted. Without W32_SCRIPT nobody acts and the program runs
   until it ends itself. Message boxes print their text to stdout. */
#include "win32.h"
#include <ctype.h>

static char **lines;
static int nl, li = -1, noscript, ended;
static U waituntil;
static char *answer;
static void load(void) {
  const char *fn = getenv("W32_SCRIPT");
  char b[4096];
  FILE *f = fn && *fn ? fopen(fn, "r") : NULL;
  li = 0;
  noscript = !f;
  if (fn && *fn && !f) fprintf(stderr, "w32: cannot read script %s\n", fn);
  while (f && fgets(b, sizeof b, f)) {
    char *s = b, *e = b + strlen(b);
    while (*s && isspace((unsigned char)*s)) s++;
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    if (!*s || *s == '#') continue;
    lines = realloc(lines, (nl + 1) * sizeof *lines);
    lines[nl++] = strdup(s);
  }
  if (f) fclose(f);
}
const char *script_peek(void) { if (li < 0) load(); return li < nl ? lines[li] : NULL; }
/* the argument of the next command when its verb is verb, which is then used up */
const char *script_take(const char *verb) {
  const char *s = script_peek();
  size_t n = strlen(verb);
  if (!s || strncmp(s, verb, n) || (s[n] && !isspace((unsigned char)s[n]))) return NULL;
  li++;
  for (s += n; isspace((unsigned char)*s); s++) ;
  return s;
}
static void caption(const char *s, char *out, int n) {
  int k = 0;
  for (; s && *s && k < n - 1; s++) if (*s != '&' || s[1] == '&') out[k++] = *s == '&' ? *++s : *s;
  out[k] = 0;
}
static int named(Wnd *w, const char *name) { char c[256]; caption(w->text, c, sizeof c); return ieq(c, name) || ieq(w->cls->name, name); }
/* a visible window by text or class: the active window's first, then the other top-level ones */
static Wnd *find_in(U parent, const char *name, int deep) {
  for (int i = 0;; i++) {
    U c = childat(parent, i);
    Wnd *w = W(c), *r;
    if (!w) return NULL;
    if (!IsWindowVisible(c) || (w->w <= 0 && !(w->style & WS_CHILD))) continue;
    if (named(w, name)) return w;
    if (deep && (r = find_in(c, name, 1))) return r;
  }
}
Wnd *findwin(const char *name, int toponly) {
  Wnd *a = W(g_active);
  if (a && IsWindowVisible(g_active)) { if (named(a, name)) return a; if (!toponly) { Wnd *r = find_in(g_active, name, 1); if (r) return r; } }
  for (int i = 0;; i++) {
    U c = childat(0, i);
    Wnd *w = W(c), *r;
    if (!w) return NULL;
    if (!IsWindowVisible(c) || w->w <= 0) continue;
    if (named(w, name)) return w;
    if (!toponly && (r = find_in(c, name, 1))) return r;
  }
}
static void click_at(U h, I x, I y) {
  POINT p = {x, y};
  ClientToScreen(h, &p);
  SetCursorPos(p.x, p.y);
  post(h, WM_MOUSEMOVE, 0, MAKEL(x, y));
  post(h, WM_LBUTTONDOWN, 1, MAKEL(x, y));
  post(h, WM_LBUTTONUP, 0, MAKEL(x, y));
}
static Wnd *drawn(U parent, const char *text, Rec **out) {
  for (int i = 0;; i++) {
    U c = childat(parent, i);
    Wnd *w = W(c), *r;
    if (!w) return NULL;
    if (!IsWindowVisible(c)) continue;
    for (int k = 0; k < w->recs.n; k++) if (w->recs.r[k].text && ieq(w->recs.r[k].text, text)) { *out = &w->recs.r[k]; return w; }
    if ((r = drawn(c, text, out))) return r;
  }
}
static void click(const char *a) {
  Wnd *w = findwin(a, 0);
  Rec *r;
  RECT c;
  if (w && (w->style & WS_DISABLED)) { fprintf(stderr, "w32: '%s' is disabled\n", a); return; }
  if (w) { GetClientRect(w->self, &c); click_at(w->self, c.r / 2, c.b / 2); return; }
  if ((w = drawn(0, a, &r))) { click_at(w->self, r->x + r->w / 2, r->y + r->h / 2); return; }
  fprintf(stderr, "w32: nothing to click named '%s'\n", a);
}
static void select_(const char *a) {
  char win[256], c[260];
  const char *item = strchr(a, '|');
  Wnd *w;
  snprintf(win, sizeof win, "%.*s", item ? (int)(item - a) : 0, a);
  if (!item || !(w = findwin(win, 0))) { fprintf(stderr, "w32: no list '%s'\n", win); return; }
  item++;
  if (w->kind == K_LIST || w->kind == K_COMBO)
    for (int i = 0; i < w->nitems; i++) if (ieq(w->items[i].text, item)) { setsel(w, i, 1); return; }
  if (w->kind == K_TREE)
    for (int i = 0; i < w->ntv; i++) if (ieq(tv_text(w, &w->tv[i], c, sizeof c), item)) { tv_select(w, w->tv[i].h, 1); return; }
  fprintf(stderr, "w32: '%s' has no item '%s'\n", win, item);
}
static void run(const char *ln) {
  const char *a;
  Wnd *w;
  if ((a = script_take("menu"))) {
    w = W(g_active);
    for (int i = 0; !(w && w->menu && IsWindowVisible(w->self)) && (w = W(childat(0, i))); i++) ;
    if (!w || menu_choose(w->self, w->menu, a, 1) == 0) fprintf(stderr, "w32: no menu item '%s'\n", a);
  } else if ((a = script_take("click"))) click(a);
  else if ((a = script_take("select"))) select_(a);
  else if ((a = script_take("choose"))) { free(answer); answer = strdup(a); }
  else if ((a = script_take("close"))) { if ((w = findwin(a, 1))) post(w->self, WM_CLOSE, 0, 0); else fprintf(stderr, "w32: no window '%s'\n", a); }
  else if ((a = script_take("wait"))) waituntil = GetTickCount() + atoi(a);
  else if (script_take("dump")) dump();
  else { fprintf(stderr, "w32: unknown command '%s'\n", ln); li++; }
}
/* the queue is empty: the user acts, or time passes */
void idle_wait(void) {
  int next;
  if (pending(&next)) return;
  if (script_peek() && (I)(GetTickCount() - waituntil) >= 0) { run(script_peek()); return; }
  if (!noscript && !script_peek() && !ended) { ended = 1; PostQuitMessage(0); return; }
  if (!noscript && (I)(waituntil - GetTickCount()) > 0 && (next < 0 || (I)(waituntil - GetTickCount()) < next)) next = waituntil - GetTickCount();
  qwait(next < 0 || next > 100 ? 100 : next);
}

static void dumpw(Wnd *w, int depth) {
  char b[260];
  printf("%*s%s \"%s\" at %d,%d size %dx%d%s%s%s\n", depth * 2, "", w->cls->name, w->text, w->x, w->y, w->w, w->h,
    (w->style & WS_DISABLED) ? " disabled" : "", w->kind == K_BUTTON && w->check ? " checked" : "", w->self == g_focus ? " focused" : "");
  if (!(w->style & WS_CHILD)) menu_dump(w->menu);
  for (int i = 0; i < w->nitems; i++) printf("%*s  item \"%s\"%s\n", depth * 2, "", w->items[i].text, i == w->cur || (w->items[i].sel && w->kind == K_LIST) ? " selected" : "");
  for (int i = 0; i < w->ntv; i++) {
    int lv = 0;
    for (TItem *t = &w->tv[i]; t->parent; lv++) for (int k = 0; k < w->ntv; k++) if (w->tv[k].h == t->parent) { t = &w->tv[k]; break; }
    printf("%*s  node%*s \"%s\"%s\n", depth * 2, "", lv * 2, "", tv_text(w, &w->tv[i], b, sizeof b), w->tv[i].h == w->cur ? " selected" : "");
  }
  for (int i = 0; i < w->recs.n; i++) {
    Rec *r = &w->recs.r[i];
    if (r->text) printf("%*s  text \"%s\" at %d,%d\n", depth * 2, "", r->text, r->x, r->y);
    else printf("%*s  bitmap %dx%d at %d,%d\n", depth * 2, "", r->w, r->h, r->x, r->y);
  }
  for (int i = 0; childat(w->self, i); i++) if (IsWindowVisible(childat(w->self, i))) dumpw(W(childat(w->self, i)), depth + 1);
}
void dump(void) {
  for (int i = 0; childat(0, i); i++) {
    Wnd *w = W(childat(0, i));
    if ((w->style & WS_VISIBLE) && w->w > 0 && w->h > 0) dumpw(w, 0);
  }
  printf("--\n");
  fflush(stdout);
}

/* comdlg32: the open-file dialog answers with what the stand-in chose */
typedef struct { U size, owner; I inst; char *filter, *custom; U maxCustom, filterIndex; char *file; U maxFile;
  char *fileTitle; U maxFileTitle; char *initialDir, *title; U flags; uint16_t fileOffset, fileExt; char *defExt; I custData;
  void *hook; char *templ; } OFN;
EX I GetOpenFileName(OFN *o) {
  const char *a = answer ? answer : script_take("choose");
  char *path = a ? strdup(a) : NULL;
  free(answer);
  answer = NULL;
  if (!path || ieq(path, "cancel") || !o->file || strlen(path) + 2 > o->maxFile) { free(path); return 0; }
  char *name = strrchr(path, '/') ? strrchr(path, '/') + 1 : strrchr(path, '\\') ? strrchr(path, '\\') + 1 : path;
  memset(o->file, 0, strlen(path) + 2);
  strcpy(o->file, path);
  o->fileOffset = name - path;
  o->fileExt = strrchr(name, '.') ? strrchr(name, '.') - path + 1 : 0;
  if (o->fileTitle) puttext(o->fileTitle, o->maxFileTitle, name);
  free(path);
  return 1;
}
EX I MessageBox(U owner, const char *text, const char *cap, U type) {
  static const char *names[] = {"OK", "Cancel", "Abort", "Retry", "Ignore", "Yes", "No"};
  static const int sets[][3] = {{1}, {1, 2}, {3, 4, 5}, {6, 7, 2}, {6, 7}, {4, 2}};
  const int *set = sets[(type & 0xF) < 6 ? type & 0xF : 0];
  const char *a = script_peek();
  printf("message box \"%s\": %s\n", cap ? cap : "", text ? text : "");
  fflush(stdout);
  for (int i = 0; a && i < 3 && set[i]; i++)
    if (!strncmp(a, "click ", 6) && ieq(a + 6, names[set[i] - 1])) { script_take("click"); return set[i]; }
  return set[(type >> 8 & 0xF) < 3 && set[type >> 8 & 0xF] ? type >> 8 & 0xF : 0];
}
