/* Menus of the Win32 stand-in: menu bars and popups with their items (caption, id, type, state,
   sub menu). Nothing is drawn; the user stand-in chooses items by caption. */
#include "win32.h"

typedef struct { char *text; U id, type, state, sub; I data; U bmp; } MItem;
typedef struct { int live; MItem *it; int n; } Menu;
typedef struct { U size, mask, type, state, id, sub, checked, unchecked; I data, pad_; char *typeData; U cch, bmp; } MII;
static Menu **mt;
static int nm;
#define HM0 0x02000000u
static Menu *M(U h) { h -= HM0; return h < (U)nm && mt[h]->live ? mt[h] : NULL; }
static U mnew(void) {
  int i;
  for (i = 0; i < nm && mt[i]->live; i++) ;
  if (i == nm) { mt = realloc(mt, (nm + 1) * sizeof *mt); mt[nm++] = calloc(1, sizeof **mt); }
  *mt[i] = (Menu){1};
  return HM0 + i;
}
EX U CreateMenu(void) { return mnew(); }
EX U CreatePopupMenu(void) { return mnew(); }
EX I DestroyMenu(U h) {
  Menu *m = M(h);
  if (!m) return 0;
  m->live = 0;
  for (int i = 0; i < m->n; i++) { free(m->it[i].text); DestroyMenu(m->it[i].sub); }
  free(m->it);
  m->it = NULL; m->n = 0;
  return 1;
}
/* item by position, or by command searching sub menus too */
static MItem *mfind(U h, U pos, int bypos, Menu **owner) {
  Menu *m = M(h);
  if (!m) return NULL;
  if (bypos) { *owner = m; return pos < (U)m->n ? &m->it[pos] : NULL; }
  for (int i = 0; i < m->n; i++) {
    MItem *r;
    if ((m->it[i].id == pos && !m->it[i].sub) || (m->it[i].sub && m->it[i].sub == pos)) { *owner = m; return &m->it[i]; }
    if (m->it[i].sub && (r = mfind(m->it[i].sub, pos, 0, owner))) return r;
  }
  return NULL;
}
static MItem *madd(U h, U pos, int bypos) {
  Menu *m = M(h), *o;
  MItem *at = bypos ? NULL : mfind(h, pos, 0, &o);
  int i = bypos ? (pos < (U)m->n ? (int)pos : m->n) : at && o == m ? (int)(at - m->it) : m->n;
  m->it = realloc(m->it, (m->n + 1) * sizeof *m->it);
  memmove(m->it + i + 1, m->it + i, (m->n++ - i) * sizeof *m->it);
  memset(&m->it[i], 0, sizeof *m->it);
  return &m->it[i];
}
EX I InsertMenu(U h, U pos, U fl, U idnew, const char *s) {
  if (!M(h)) return 0;
  MItem *it = madd(h, pos, fl & 0x400);
  it->type = fl & 0x6964;
  it->state = fl & 0x108B;
  if (fl & 0x10) it->sub = idnew; else it->id = idnew;
  if (!(fl & 0x904)) it->text = sdup(s);
  return 1;
}
static void mset(MItem *it, const MII *m) {
  int str = 0;
  if (m->mask & 0x100) it->type = m->type;
  if (m->mask & 0x10) { it->type = m->type; str = !(m->type & 0x904); }
  if ((str || (m->mask & 0x40)) && m->typeData) { free(it->text); it->text = sdup(m->typeData); }
  if (m->mask & 1) it->state = m->state;
  if (m->mask & 2) it->id = m->id;
  if (m->mask & 4) it->sub = m->sub;
  if (m->mask & 0x20) it->data = m->data;
  if (m->mask & 0x80) it->bmp = m->bmp;
}
EX I InsertMenuItem(U h, U item, I bypos, const MII *m) { if (!M(h)) return 0; mset(madd(h, item, bypos), m); return 1; }
EX I SetMenuItemInfo(U h, U item, I bypos, const MII *m) {
  Menu *o;
  MItem *it = mfind(h, item, bypos, &o);
  if (!it) return 0;
  mset(it, m);
  return 1;
}
EX I GetMenuItemInfo(U h, U item, I bypos, MII *m) {
  Menu *o;
  MItem *it = mfind(h, item, bypos, &o);
  if (!it) return 0;
  if (m->mask & 0x110) m->type = it->type;
  if (m->mask & 0x50) { if (m->typeData && m->cch) puttext(m->typeData, m->cch + 1, it->text); m->cch = it->text ? strlen(it->text) : 0; }
  if (m->mask & 1) m->state = it->state;
  if (m->mask & 2) m->id = it->id;
  if (m->mask & 4) m->sub = it->sub;
  if (m->mask & 8) m->checked = m->unchecked = 0;
  if (m->mask & 0x20) m->data = it->data;
  if (m->mask & 0x80) m->bmp = it->bmp;
  return 1;
}
EX I GetMenuItemCount(U h) { Menu *m = M(h); return m ? m->n : -1; }
EX U GetMenuItemID(U h, I pos) { Menu *m = M(h); return m && pos >= 0 && pos < m->n && !m->it[pos].sub ? m->it[pos].id : (U)-1; }
EX U GetSubMenu(U h, I pos) { Menu *m = M(h); return m && pos >= 0 && pos < m->n ? m->it[pos].sub : 0; }
EX U GetMenuState(U h, U id, U fl) {
  Menu *o;
  MItem *it = mfind(h, id, fl & 0x400, &o);
  if (!it) return (U)-1;
  return it->sub && M(it->sub) ? (U)M(it->sub)->n << 8 | 0x10 | it->state | it->type : it->state | it->type;
}
EX I GetMenuString(U h, U id, char *buf, I n, U fl) { Menu *o; MItem *it = mfind(h, id, fl & 0x400, &o); return it ? puttext(buf, n, it->text) : 0; }
EX U CheckMenuItem(U h, U id, U fl) {
  Menu *o;
  MItem *it = mfind(h, id, fl & 0x400, &o);
  if (!it) return (U)-1;
  U old = it->state & 8;
  it->state = (it->state & ~8u) | (fl & 8);
  return old;
}
EX I EnableMenuItem(U h, U id, U fl) {
  Menu *o;
  MItem *it = mfind(h, id, fl & 0x400, &o);
  if (!it) return -1;
  I old = it->state & 3;
  it->state = (it->state & ~3u) | (fl & 3);
  return old;
}
static I mremove(U h, U pos, U fl, int destroy) {
  Menu *o;
  MItem *it = mfind(h, pos, fl & 0x400, &o);
  if (!it) return 0;
  free(it->text);
  if (destroy) DestroyMenu(it->sub);
  int i = it - o->it;
  memmove(o->it + i, o->it + i + 1, (--o->n - i) * sizeof *o->it);
  return 1;
}
EX I DeleteMenu(U h, U pos, U fl) { return mremove(h, pos, fl, 1); }
EX I RemoveMenu(U h, U pos, U fl) { return mremove(h, pos, fl, 0); }
EX I SetMenu(U hwnd, U menu) {
  Wnd *w = W(hwnd);
  if (!w || (w->style & WS_CHILD)) return 0;
  w->menu = menu;
  SetWindowPos(hwnd, 0, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_FRAMECHANGED);
  return 1;
}
EX U GetMenu(U hwnd) { Wnd *w = W(hwnd); return w && !(w->style & WS_CHILD) ? w->menu : 0; }
EX I DrawMenuBar(U hwnd) { return W(hwnd) != NULL; }
EX U GetSystemMenu(U hwnd, I revert) {
  static const char *names[] = {"&Restore", "&Move", "&Size", "Mi&nimize", "Ma&ximize", "", "&Close"};
  static const U ids[] = {0xF120, 0xF010, 0xF000, 0xF020, 0xF030, 0, 0xF060};
  Wnd *w = W(hwnd);
  if (!w) return 0;
  if (revert) { DestroyMenu(w->sysmenu); w->sysmenu = 0; return 0; }
  if (!w->sysmenu) {
    w->sysmenu = CreatePopupMenu();
    for (int i = 0; i < 7; i++) InsertMenu(w->sysmenu, (U)-1, 0x400 | (ids[i] ? 0 : 0x800), ids[i], names[i]);
  }
  return w->sysmenu;
}

/* captions compare without the & marks and the shortcut text after a tab */
static void caption(const char *s, char *out, int n) {
  int k = 0;
  for (; s && *s && *s != '\t' && k < n - 1; s++) if (*s != '&' || s[1] == '&') out[k++] = *s == '&' ? *++s : *s;
  out[k] = 0;
}
/* walks "A|B|C" from menu: the opened sub menus get WM_INITMENUPOPUP, the item's id is returned */
static int mpath(U hwnd, U menu, const char *path, U *id) {
  char want[256], cap[256];
  for (Menu *m = M(menu); m; ) {
    const char *bar = strchr(path, '|');
    int len = bar ? bar - path : (int)strlen(path), i;
    snprintf(want, sizeof want, "%.*s", len, path);
    for (i = 0; i < m->n; i++) { caption(m->it[i].text, cap, sizeof cap); if (ieq(cap, want)) break; }
    if (i == m->n) return 0;
    MItem it = m->it[i];
    if (!bar) {
      if (it.sub) return 0;
      if (it.state & 3) { fprintf(stderr, "w32: menu item '%s' is disabled\n", want); return -1; }
      *id = it.id;
      return 1;
    }
    if (!it.sub) return 0;
    send(hwnd, WM_INITMENUPOPUP, it.sub, i);
    m = M(it.sub);
    path = bar + 1;
  }
  return 0;
}
int menu_choose(U hwnd, U menu, const char *path, int post_) {
  U id;
  send(hwnd, WM_INITMENU, menu, 0);
  int r = mpath(hwnd, menu, path, &id);
  if (r > 0 && post_) post(hwnd, WM_COMMAND, id & 0xFFFF, 0);
  return r > 0 ? (int)id : r;
}
EX I TrackPopupMenu(U menu, U fl, I x, I y, I res, U hwnd, void *rc) {
  U id;
  const char *a = script_peek();
  send(hwnd, WM_INITMENUPOPUP, menu, 0);
  if (!a || strncmp(a, "menu ", 5) || mpath(hwnd, menu, a + 5, &id) <= 0) return 0;
  script_take("menu");
  if (fl & 0x100) return id;
  post(hwnd, WM_COMMAND, id & 0xFFFF, 0);
  return 1;
}
void menu_dump(U menu) {
  Menu *m = M(menu);
  char cap[256];
  if (!m || !m->n) return;
  printf("  menu:");
  for (int i = 0; i < m->n; i++) { caption(m->it[i].text, cap, sizeof cap); printf(" [%s%s]", cap, (m->it[i].state & 3) ? " disabled" : ""); }
  printf("\n");
}
