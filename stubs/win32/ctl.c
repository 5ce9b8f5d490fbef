/* The system window classes of the Win32 stand-in: button, edit, static, list box, combo box,
   tree view and the other common controls. They keep the state the program reads back. */
#include "win32.h"

static void cmd(Wnd *w, int code) { if (w->style & WS_CHILD) send(w->parent, WM_COMMAND, MAKEL(w->id, code), w->self); }
static int notify_(Wnd *w, int code, void *nm, size_t size) {
  size_t m = lmark();
  NMHDR *h = memcpy(lalloc(size), nm, size);
  *h = (NMHDR){w->self, w->id, code};
  int r = send(w->parent, WM_NOTIFY, w->id, LP(h));
  memcpy(nm, h, size);
  lreset(m);
  return r;
}
void notify(Wnd *w, int code, void *nm, size_t size) { notify_(w, code, nm, size); }

static int button(U h, U m, I wp, I lp) {
  Wnd *w = W(h);
  if (!w) return 0;
  int t = w->style & 0xF;
  w->kind = K_BUTTON;
  switch (m) {
  case 0xF0: return w->check;                                          /* BM_GETCHECK */
  case 0xF1: w->check = wp; InvalidateRect(h, NULL, 0); return 0;      /* BM_SETCHECK */
  case 0xF2: return w->check | (w->pressed ? 4 : 0) | (h == g_focus ? 8 : 0);
  case 0xF3: w->pressed = wp; return 0;
  case 0xF4: w->style = (w->style & ~0xFFFFu) | (wp & 0xFFFF); return 0;
  case 0xF5: send(h, WM_LBUTTONDOWN, 1, 0); send(h, WM_LBUTTONUP, 0, 0); return 0;   /* BM_CLICK */
  case WM_LBUTTONDOWN: w->pressed = 1; SetCapture(h); if (t != 7) SetFocus(h); return 0;
  case WM_LBUTTONUP:
    if (!w->pressed) return 0;
    w->pressed = 0;
    ReleaseCapture();
    if (t == 3) w->check = !w->check;
    else if (t == 6) w->check = (w->check + 1) % 3;
    else if (t == 9) {
      for (U c = h; (c = GetWindow(c, 2)) && W(c)->cls == w->cls && (W(c)->style & 0xF) == 9;) W(c)->check = 0;
      for (U c = h; (c = GetWindow(c, 3)) && W(c)->cls == w->cls && (W(c)->style & 0xF) == 9;) W(c)->check = 0;
      w->check = 1;
    }
    InvalidateRect(h, NULL, 0);
    cmd(w, 0);                                                         /* BN_CLICKED */
    return 0;
  case WM_PAINT:
    if (t == 0xB) {                                                   /* owner-drawn: the parent draws it */
      PAINTSTRUCT ps;
      BeginPaint(h, &ps);
      size_t mk = lmark();
      struct { U type, id, item, action, state, hwnd, hdc; RECT rc; I data; } *d = lalloc(sizeof *d);
      *d = (typeof(*d)){4, w->id, 0, 1, (w->pressed ? 1 : 0) | (h == g_focus ? 0x10 : 0) | ((w->style & WS_DISABLED) ? 4 : 0), h, ps.hdc};
      GetClientRect(h, &d->rc);
      send(w->parent, WM_DRAWITEM, w->id, LP(d));
      lreset(mk);
      EndPaint(h, &ps);
      return 0;
    }
  }
  return DefWindowProc(h, m, wp, lp);
}

/* edit: the text is the window text, positions count characters */
static char *line(char *s, int n, int *len) {
  for (; n > 0 && strchr(s, '\n'); n--) s = strchr(s, '\n') + 1;
  char *e = strchr(s, '\n');
  *len = utf8len(s, e ? (int)(e - s) - (e > s && e[-1] == '\r') : (int)strlen(s));
  return s;
}
static int edit(U h, U m, I wp, I lp) {
  Wnd *w = W(h);
  int n, len;
  char *s, *t;
  if (!w) return 0;
  w->kind = K_EDIT;
  switch (m) {
  case WM_SETTEXT: DefWindowProc(h, m, wp, lp); w->selS = w->selE = w->modified = 0; cmd(w, 0x300); return 1;
  case 0xB0: { I *a = P(wp), *b = P(lp); if (a) *a = w->selS; if (b) *b = w->selE; return MAKEL(w->selS, w->selE); }
  case 0xB1:                                                           /* EM_SETSEL */
    n = utf8len(w->text, -1);
    if (wp < 0) return 0;
    if (lp < 0 || lp > n) lp = n;
    if (wp > n) wp = n;
    w->selS = wp < lp ? wp : lp; w->selE = wp < lp ? lp : wp;
    return 1;
  case 0xC2:                                                           /* EM_REPLACESEL */
    s = P(lp);
    n = utf8bytes(w->text, w->selS);
    t = malloc(strlen(w->text) + (s ? strlen(s) : 0) + 1);
    sprintf(t, "%.*s%s%s", n, w->text, s ? s : "", w->text + utf8bytes(w->text, w->selE));
    free(w->text);
    w->text = t;
    w->selS = w->selE = w->selS + utf8len(s, -1);
    w->modified = 1;
    InvalidateRect(h, NULL, 1);
    cmd(w, 0x300);
    return 0;
  case 0xB8: return w->modified;
  case 0xB9: w->modified = wp; return 0;
  case 0xBA: for (n = 1, s = w->text; (s = strchr(s, '\n')); s++) n++; return n;  /* EM_GETLINECOUNT */
  case 0xBB: {                                                         /* EM_LINEINDEX */
    if (wp < 0) for (wp = 0, s = w->text; (s = strchr(s, '\n')) && utf8len(w->text, s - w->text) < w->selS; s++) wp++;
    for (n = 0, s = w->text; n < wp && (s = strchr(s, '\n')); n++) s++;
    return s ? utf8len(w->text, s - w->text) : -1;
  }
  case 0xC9:                                                           /* EM_LINEFROMCHAR */
    for (n = 0, s = w->text; (s = strchr(s, '\n')) && utf8len(w->text, s - w->text) < (wp < 0 ? w->selS : wp); s++) n++;
    return n;
  case 0xC1: n = SendMessage(h, 0xC9, wp, 0); line(w->text, n, &len); return len;
  case 0xC4: {                                                         /* EM_GETLINE: first word of the buffer is its size */
    char *b = P(lp);
    if (!b) return 0;
    int max = *(uint16_t *)b;
    s = line(w->text, wp, &len);
    n = utf8bytes(s, len) < max ? utf8bytes(s, len) : max;
    memcpy(b, s, n);
    return utf8len(s, n);
  }
  case 0xCF: w->style = wp ? w->style | 0x800 : w->style & ~0x800u; return 1;  /* EM_SETREADONLY */
  }
  return DefWindowProc(h, m, wp, lp);
}
static int stat(U h, U m, I wp, I lp) { Wnd *w = W(h); if (w) w->kind = K_STATIC; return DefWindowProc(h, m, wp, lp); }
static int ctrl(U h, U m, I wp, I lp) { Wnd *w = W(h); if (w) w->kind = K_CTRL; return DefWindowProc(h, m, wp, lp); }

/* list box, and the list of a combo box */
static int hasstr(Wnd *w) { return !(w->style & 0x30) || (w->style & (w->kind == K_LIST ? 0x40 : 0x200)); }
static int lfind(Wnd *w, int start, const char *s, int exact) {
  int n = w->nitems, k = s ? strlen(s) : 0;
  for (int j = 1; s && j <= n; j++) {
    int i = (start + j + n) % n;
    if (exact ? ieq(w->items[i].text, s) : !strncasecmp(w->items[i].text, s, k)) return i;
  }
  return -1;
}
static int linsert(Wnd *w, int i, I lp, int add) {
  const char *s = hasstr(w) ? P(lp) : "";
  if (i < 0 || i > w->nitems) i = w->nitems;
  if (add && (w->style & (w->kind == K_LIST ? 2 : 0x100)))
    for (i = 0; i < w->nitems && strcasecmp(w->items[i].text, s ? s : "") <= 0; i++) ;
  w->items = realloc(w->items, (w->nitems + 1) * sizeof *w->items);
  memmove(w->items + i + 1, w->items + i, (w->nitems++ - i) * sizeof *w->items);
  w->items[i] = (Item){sdup(s), hasstr(w) ? 0 : lp, 0};
  if (w->cur >= i) w->cur++;
  InvalidateRect(w->self, NULL, 1);
  return i;
}
void setsel(Wnd *w, int i, int nt) {
  if (i < -1 || i >= w->nitems) i = -1;
  w->cur = i;
  for (int k = 0; !(w->kind == K_LIST && (w->style & 0x808)) && k < w->nitems; k++) w->items[k].sel = 0;
  if (i >= 0) w->items[i].sel = 1;
  if (w->kind == K_COMBO) {
    free(w->text);
    w->text = sdup(i >= 0 ? w->items[i].text : "");
    U e = GetWindow(w->self, 5);
    if (W(e) && W(e)->kind == K_EDIT) { free(W(e)->text); W(e)->text = sdup(w->text); }
  }
  InvalidateRect(w->self, NULL, 1);
  if (nt) cmd(w, 1);                                                   /* LBN_SELCHANGE, CBN_SELCHANGE */
}
static int lmsg(Wnd *w, U m, I wp, I lp, int *done) {
  int n = w->nitems, ok = wp >= 0 && wp < n;
  I *a;
  *done = 1;
  if (!w->ih) w->ih = 13;
  switch (m) {
  case 0x180: return linsert(w, -1, lp, 1);
  case 0x181: return linsert(w, wp, lp, 0);
  case 0x182:
    if (!ok) return -1;
    free(w->items[wp].text);
    memmove(w->items + wp, w->items + wp + 1, (--w->nitems - wp) * sizeof *w->items);
    w->cur = w->cur == wp ? -1 : w->cur - (w->cur > wp);
    InvalidateRect(w->self, NULL, 1);
    return w->nitems;
  case 0x184: for (int i = 0; i < n; i++) free(w->items[i].text); w->nitems = w->top = 0; w->cur = -1; InvalidateRect(w->self, NULL, 1); return 0;
  case 0x185:                                                          /* LB_SETSEL */
    for (int i = 0; i < n; i++) if (lp == -1 || i == lp) w->items[i].sel = !!wp;
    if (wp && lp >= 0) w->cur = lp;
    return 0;
  case 0x186: setsel(w, wp, 0); return wp >= 0 && wp < n ? wp : -1;
  case 0x187: return ok ? w->items[wp].sel || wp == w->cur : -1;
  case 0x188: case 0x19F: case 0x19D: return w->cur;
  case 0x189:
    if (!ok || !(a = P(lp))) return -1;
    if (hasstr(w)) return puttext((char *)a, 1 << 20, w->items[wp].text);
    *a = w->items[wp].data;
    return 4;
  case 0x18A: return ok ? (int)strlen(w->items[wp].text) : -1;
  case 0x18B: return n;
  case 0x18C: { int i = lfind(w, wp, P(lp), 0); if (i >= 0) setsel(w, i, 0); return i; }
  case 0x18E: return w->top;
  case 0x18F: return lfind(w, wp, P(lp), 0);
  case 0x1A2: return lfind(w, wp, P(lp), 1);
  case 0x190: { int c = 0; for (int i = 0; i < n; i++) c += w->items[i].sel; return c; }
  case 0x191: { int c = 0; a = P(lp); for (int i = 0; a && i < n && c < wp; i++) if (w->items[i].sel) a[c++] = i; return c; }
  case 0x197: w->top = ok ? wp : w->top; return ok ? 0 : -1;
  case 0x198: { RECT *r = P(lp), c; GetClientRect(w->self, &c); if (r) *r = (RECT){0, (wp - w->top) * w->ih, c.r, (wp - w->top + 1) * w->ih}; return ok ? 1 : -1; }
  case 0x199: return ok ? w->items[wp].data : -1;
  case 0x19A: if (ok) w->items[wp].data = lp; return ok ? 1 : -1;
  case 0x19C: case 0x19E: if (ok) w->cur = wp; return 0;
  case 0x1A0: w->ih = lp & 0xFFFF; return 0;
  case 0x1A1: return w->ih;
  case 0x1A9: { int i = w->top + ((lp >> 16) & 0xFFFF) / w->ih; return i < n ? i : MAKEL(n ? n - 1 : 0, 1); }
  case 0x192: case 0x194: case 0x195: case 0x1A7: case 0x1A8: return 1;
  }
  *done = 0;
  return 0;
}
static int list(U h, U m, I wp, I lp) {
  Wnd *w = W(h);
  int done, r;
  if (!w) return 0;
  w->kind = K_LIST;
  r = lmsg(w, m, wp, lp, &done);
  return done ? r : DefWindowProc(h, m, wp, lp);
}
static const uint16_t cbmap[][2] = {{0x143, 0x180}, {0x144, 0x182}, {0x146, 0x18B}, {0x147, 0x188}, {0x148, 0x189},
  {0x149, 0x18A}, {0x14A, 0x181}, {0x14B, 0x184}, {0x14C, 0x18F}, {0x14D, 0x18C}, {0x14E, 0x186}, {0x150, 0x199},
  {0x151, 0x19A}, {0x153, 0x1A0}, {0x154, 0x1A1}, {0x158, 0x1A2}, {0x15B, 0x18E}, {0x15C, 0x197}};
static int combo(U h, U m, I wp, I lp) {
  Wnd *w = W(h);
  int done, r;
  if (!w) return 0;
  w->kind = K_COMBO;
  for (size_t i = 0; i < sizeof cbmap / sizeof *cbmap; i++)
    if (cbmap[i][0] == m) {
      r = lmsg(w, cbmap[i][1], wp, lp, &done);
      if (m == 0x14B) setsel(w, -1, 0);
      return r;
    }
  U e = GetWindow(h, 5);
  if ((w->style & 3) == 1) e = GetWindow(e, 2);
  switch (m) {
  case WM_CREATE:
    if ((w->style & 3) == 1) CreateWindowEx(0, "LISTBOX", "", WS_CHILD | WS_VISIBLE, 0, 0, 0, 0, h, 1000, 0, NULL);
    if ((w->style & 3) != 3) CreateWindowEx(0, "EDIT", "", WS_CHILD | WS_VISIBLE, 0, 0, w->w, w->h, h, 1001, 0, NULL);
    break;
  case WM_SETTEXT: if (W(e)) { free(W(e)->text); W(e)->text = sdup(P(lp)); } break;
  case 0x140: case 0x142: return W(e) ? send(e, m == 0x140 ? 0xB0 : 0xB1, m == 0x140 ? wp : (short)lp, m == 0x140 ? lp : (short)(lp >> 16)) : -1;
  case 0x14F: w->pressed = !!wp; return 1;                              /* CB_SHOWDROPDOWN */
  case 0x157: return w->pressed;
  case 0x141: case 0x155: return 1;
  case 0x156: case 0x15F: return 0;
  case 0x152: { RECT *rc = P(lp); if (rc) { GetWindowRect(h, rc); rc->b += 100; } return 1; }
  }
  return DefWindowProc(h, m, wp, lp);
}

/* tree view: items in insertion order, handles are small positive numbers */
#define TVI_ROOT ((I)0xFFFF0000)
typedef struct { NMHDR hdr; U action; TVITEM old, new_; POINT pt; } NMTREEVIEW;
static TItem *tfind(Wnd *w, I h) { for (int i = 0; i < w->ntv; i++) if (w->tv[i].h == h) return &w->tv[i]; return NULL; }
static int tidx(Wnd *w, I h) { TItem *t = tfind(w, h); return t ? (int)(t - w->tv) : -1; }
static I tsib(Wnd *w, I parent, I after, int dir) {   /* first child (after 0) or the sibling after/before */
  int i = after ? tidx(w, after) : dir > 0 ? -1 : w->ntv;
  for (i += dir; i >= 0 && i < w->ntv; i += dir) if (w->tv[i].parent == parent) return w->tv[i].h;
  return 0;
}
const char *tv_text(Wnd *w, TItem *t, char *buf, int n) {
  if (t->text) return t->text;
  size_t m = lmark();
  struct { NMHDR hdr; TVITEM item; } *d = lalloc(sizeof *d);
  I h = t->h;
  d->item = (TVITEM){1, h, t->state, 0, lalloc(260), 260, 0, 0, 0, t->lParam};
  notify_(w, -403, d, sizeof *d);                                      /* TVN_GETDISPINFO */
  puttext(buf, n, d->item.text);
  lreset(m);
  return buf;
}
static void tput(TVITEM *it, TItem *t) {
  it->hItem = t->h;
  it->state = t->state;
  it->lParam = t->lParam;
  it->image = t->image;
  it->selImage = t->selImage;
}
static int visible(Wnd *w, TItem *t) {
  for (TItem *p; t && t->parent && (p = tfind(w, t->parent)); t = p) if (!(p->state & 0x20)) return 0;
  return 1;
}
static I tnextvis(Wnd *w, I h, int dir) {
  int i = h ? tidx(w, h) : dir > 0 ? -1 : w->ntv;
  for (i += dir; i >= 0 && i < w->ntv; i += dir) if (visible(w, &w->tv[i])) return w->tv[i].h;
  return 0;
}
static int expand(Wnd *w, I h, int code) {
  TItem *t = tfind(w, h);
  if (!t) return 0;
  int on = code == 2 || (code == 3 && !(t->state & 0x20));
  if (on == !!(t->state & 0x20)) return 1;
  NMTREEVIEW nm = {{0}, on ? 2 : 1};
  tput(&nm.new_, t);
  if (notify_(w, -405, &nm, sizeof nm)) return 0;                      /* TVN_ITEMEXPANDING */
  if (!(t = tfind(w, h))) return 0;
  t->state = on ? t->state | 0x20 : t->state & ~0x20;
  nm.new_.state = t->state;
  notify_(w, -406, &nm, sizeof nm);
  InvalidateRect(w->self, NULL, 1);
  return 1;
}
void tv_select(Wnd *w, I h, int action) {
  NMTREEVIEW nm = {{0}, action};
  TItem *o = tfind(w, w->cur), *t = tfind(w, h);
  if (h == w->cur) return;
  if (o) tput(&nm.old, o);
  if (t) tput(&nm.new_, t);
  if (notify_(w, -401, &nm, sizeof nm)) return;                        /* TVN_SELCHANGING */
  if ((o = tfind(w, w->cur))) o->state &= ~2;
  if ((t = tfind(w, h))) t->state |= 2;
  w->cur = t ? h : 0;
  for (TItem *p = t; p && p->parent; ) { I par = p->parent; expand(w, par, 2); p = tfind(w, par); }
  notify_(w, -402, &nm, sizeof nm);
  InvalidateRect(w->self, NULL, 1);
}
static void tdelete(Wnd *w, I h) {
  for (I c; (c = tsib(w, h, 0, 1)); ) tdelete(w, c);
  int i = tidx(w, h);
  if (i < 0) return;
  NMTREEVIEW nm = {{0}};
  tput(&nm.old, &w->tv[i]);
  notify_(w, -409, &nm, sizeof nm);                                    /* TVN_DELETEITEM */
  if ((i = tidx(w, h)) < 0) return;
  free(w->tv[i].text);
  memmove(w->tv + i, w->tv + i + 1, (--w->ntv - i) * sizeof *w->tv);
  if (w->cur == h) w->cur = 0;
}
static void tsort(Wnd *w, I parent, int (*cmp)(I, I, I), I data) {
  for (int i = 0; i < w->ntv; i++)
    for (int j = i + 1; w->tv[i].parent == parent && j < w->ntv; j++) {
      TItem *a = &w->tv[i], *b = &w->tv[j];
      char x[260], y[260];
      if (b->parent == parent && (cmp ? cmp(a->lParam, b->lParam, data) : strcasecmp(tv_text(w, a, x, 260), tv_text(w, b, y, 260))) > 0) {
        TItem t = *a; *a = *b; *b = t;
      }
    }
}
static void tset(TItem *t, TVITEM *it) {
  if (it->mask & 1) { free(t->text); t->text = it->text == (char *)-1 ? NULL : sdup(it->text); }
  if (it->mask & 2) t->image = it->image;
  if (it->mask & 4) t->lParam = it->lParam;
  if (it->mask & 8) t->state = (t->state & ~it->stateMask) | (it->state & it->stateMask);
  if (it->mask & 0x20) t->selImage = it->selImage;
  if (it->mask & 0x40) t->children = it->children;
}
static int tree(U h, U m, I wp, I lp) {
  static I next = 1;
  Wnd *w = W(h);
  TItem *t;
  TVITEM *it = P(lp);
  if (!w) return 0;
  w->kind = K_TREE;
  if (!w->ih) w->ih = 16;
  switch (m) {
  case 0x1100: case 0x1132: {                                          /* TVM_INSERTITEM */
    struct { intptr_t parent, after; TVITEM item; } *is = P(lp);
    if (!is) return 0;
    I par = (I)is->parent == TVI_ROOT ? 0 : (I)is->parent, aft = (I)is->after, i;
    if (par && !tfind(w, par)) return 0;
    if (aft == (I)0xFFFF0001) { I f = tsib(w, par, 0, 1); i = f ? tidx(w, f) : w->ntv; }
    else if (aft == (I)0xFFFF0003) {
      char x[260];
      for (i = 0; i < w->ntv && !(w->tv[i].parent == par && is->item.text != (char *)-1 && strcasecmp(tv_text(w, &w->tv[i], x, 260), is->item.text ? is->item.text : "") > 0); i++) ;
    } else i = tfind(w, aft) && aft != (I)0xFFFF0002 ? tidx(w, aft) + 1 : w->ntv;
    w->tv = realloc(w->tv, (w->ntv + 1) * sizeof *w->tv);
    memmove(w->tv + i + 1, w->tv + i, (w->ntv++ - i) * sizeof *w->tv);
    w->tv[i] = (TItem){next, par};
    tset(&w->tv[i], &is->item);
    InvalidateRect(h, NULL, 1);
    return next++;
  }
  case 0x1101: if (lp == TVI_ROOT || !lp) { while (w->ntv) tdelete(w, tsib(w, 0, 0, 1)); } else tdelete(w, lp); InvalidateRect(h, NULL, 1); return 1;
  case 0x1102: return expand(w, lp, wp & 3);
  case 0x1104: {                                                       /* TVM_GETITEMRECT: the item comes in the rectangle */
    RECT *r = P(lp), c;
    I item = r ? r->l : 0, row = 0;
    if (!r || !tfind(w, item) || !visible(w, tfind(w, item))) return 0;
    for (I v = tnextvis(w, 0, 1); v && v != item; v = tnextvis(w, v, 1)) row++;
    GetClientRect(h, &c);
    *r = (RECT){0, (row - w->top) * w->ih, c.r, (row - w->top + 1) * w->ih};
    return 1;
  }
  case 0x1105: return w->ntv;
  case 0x1106: return 19;
  case 0x1108: return w->extra[(wp & 1) + 8];
  case 0x1109: { I old = w->extra[(wp & 1) + 8]; w->extra[(wp & 1) + 8] = lp; return old; }
  case 0x110A:                                                         /* TVM_GETNEXTITEM */
    t = tfind(w, lp);
    switch (wp) {
    case 0: return tsib(w, 0, 0, 1);
    case 1: return t ? tsib(w, t->parent, lp, 1) : 0;
    case 2: return t ? tsib(w, t->parent, lp, -1) : 0;
    case 3: return t ? t->parent : 0;
    case 4: return lp == TVI_ROOT || !lp ? tsib(w, 0, 0, 1) : t ? tsib(w, lp, 0, 1) : 0;
    case 5: return tnextvis(w, 0, 1);
    case 6: return t ? tnextvis(w, lp, 1) : 0;
    case 7: return t ? tnextvis(w, lp, -1) : 0;
    case 9: return w->cur;
    case 0xA: return tnextvis(w, 0, -1);
    }
    return 0;
  case 0x110B: if ((wp & 0xF) == 9) tv_select(w, lp, 0); return 1;   /* TVM_SELECTITEM */
  case 0x110C: case 0x113E:                                            /* TVM_GETITEM */
    if (!it || !(t = tfind(w, (I)it->hItem))) return 0;
    if (it->mask & 1) { char b[260]; puttext(it->text, it->cchTextMax, tv_text(w, t, b, 260)); t = tfind(w, (I)it->hItem); }
    if (it->mask & 2) it->image = t->image;
    if (it->mask & 4) it->lParam = t->lParam;
    if (it->mask & 8) it->state = t->state & (it->stateMask ? it->stateMask : ~0u);
    if (it->mask & 0x20) it->selImage = t->selImage;
    if (it->mask & 0x40) it->children = t->children == -1 || t->children ? t->children : tsib(w, t->h, 0, 1) != 0;
    return 1;
  case 0x110D: case 0x113F: if (!it || !(t = tfind(w, (I)it->hItem))) return 0; tset(t, it); InvalidateRect(h, NULL, 1); return 1;
  case 0x1110: { RECT c; GetClientRect(h, &c); return c.b / w->ih; }
  case 0x1111: {                                                       /* TVM_HITTEST */
    struct { POINT pt; U flags; intptr_t item; } *ht = P(lp);
    if (!ht) return 0;
    I v = tnextvis(w, 0, 1);
    for (int row = ht->pt.y / w->ih + w->top; v && row > 0; row--) v = tnextvis(w, v, 1);
    ht->item = ht->pt.y >= 0 ? v : 0;
    ht->flags = ht->item ? 0x46 : 1;
    return (I)ht->item;
  }
  case 0x1113: tsort(w, lp == TVI_ROOT ? 0 : lp, NULL, 0); return 1;
  case 0x1114: for (t = tfind(w, lp); t && t->parent; t = tfind(w, t->parent)) tfind(w, t->parent)->state |= 0x20; return 1;
  case 0x1115: { struct { intptr_t parent; int (*cmp)(I, I, I); I data; } *s = P(lp); if (s) tsort(w, (I)s->parent == TVI_ROOT ? 0 : (I)s->parent, s->cmp, s->data); return 1; }
  case 0x111B: { I old = w->ih; if (wp > 0) w->ih = wp; return old; }
  case 0x111C: return w->ih;
  case 0x111D: case 0x111E: case 0x111F: case 0x1120: case 0x1128: return -1;
  case 0x1127: return (t = tfind(w, wp)) ? t->state & lp : 0;
  case 0x111A: return 1;
  }
  return DefWindowProc(h, m, wp, lp);
}

/* tab control: the tabs are items (text and lParam), cur is the selected tab; tabs lie in one row */
typedef struct { U mask, state, stateMask; char *text; I cchTextMax, image, lParam; } TCITEM;
static int tabrect(Wnd *w, int i, RECT *r) {
  SIZE sz;
  if (i < 0 || i >= w->nitems) return 0;
  r->l = 2;
  for (int k = 0; k <= i; k++) { textsize(w->font, w->items[k].text, strlen(w->items[k].text), &sz); r->r = r->l + sz.cx + 12; if (k < i) r->l = r->r; }
  r->t = 2; r->b = 22;
  return 1;
}
static int tabat(Wnd *w, I x, I y) { RECT r; for (int i = 0; tabrect(w, i, &r); i++) if (x >= r.l && x < r.r && y >= r.t && y < r.b) return i; return -1; }
void tab_select(Wnd *w, int i) {   /* what a click on a tab does: ask, select, tell */
  NMHDR nm;
  if (i < 0 || i == w->cur) return;
  if (notify_(w, -552, &nm, sizeof nm)) return;                        /* TCN_SELCHANGING */
  w->cur = i;
  InvalidateRect(w->self, NULL, 1);
  notify_(w, -551, &nm, sizeof nm);                                    /* TCN_SELCHANGE */
}
static int tab(U h, U m, I wp, I lp) {
  Wnd *w = W(h);
  TCITEM *it = P(lp);
  RECT *r = P(lp), c;
  int ok;
  if (!w) return 0;
  if (w->kind != K_TAB) { w->kind = K_TAB; w->cur = -1; }
  ok = wp >= 0 && wp < w->nitems;
  switch (m) {
  case 0x1304: return w->nitems;                                       /* TCM_GETITEMCOUNT */
  case 0x1305: case 0x133C:                                            /* TCM_GETITEM */
    if (!ok || !it) return 0;
    if (it->mask & 1) puttext(it->text, it->cchTextMax, w->items[wp].text);
    if (it->mask & 8) it->lParam = w->items[wp].data;
    return 1;
  case 0x1306: case 0x133D:                                            /* TCM_SETITEM */
    if (!ok || !it) return 0;
    if (it->mask & 1) { free(w->items[wp].text); w->items[wp].text = sdup(it->text); }
    if (it->mask & 8) w->items[wp].data = it->lParam;
    InvalidateRect(h, NULL, 1);
    return 1;
  case 0x1307: case 0x133E:                                            /* TCM_INSERTITEM: the first tab gets selected */
    if (!it || wp < 0) return -1;
    if (wp > w->nitems) wp = w->nitems;
    w->items = realloc(w->items, (w->nitems + 1) * sizeof *w->items);
    memmove(w->items + wp + 1, w->items + wp, (w->nitems++ - wp) * sizeof *w->items);
    w->items[wp] = (Item){sdup(it->mask & 1 ? it->text : ""), it->mask & 8 ? it->lParam : 0, 0};
    if (w->cur >= wp || w->nitems == 1) w->cur++;
    InvalidateRect(h, NULL, 1);
    return wp;
  case 0x1308:                                                         /* TCM_DELETEITEM */
    if (!ok) return 0;
    free(w->items[wp].text);
    memmove(w->items + wp, w->items + wp + 1, (--w->nitems - wp) * sizeof *w->items);
    w->cur = w->cur == wp ? -1 : w->cur - (w->cur > wp);
    InvalidateRect(h, NULL, 1);
    return 1;
  case 0x1309: for (int i = 0; i < w->nitems; i++) free(w->items[i].text); w->nitems = 0; w->cur = -1; InvalidateRect(h, NULL, 1); return 1;
  case 0x130A: return r ? tabrect(w, wp, r) : 0;                       /* TCM_GETITEMRECT */
  case 0x130B: return w->cur;                                          /* TCM_GETCURSEL */
  case 0x130C: { I old = w->cur; if (!ok) return -1; w->cur = wp; InvalidateRect(h, NULL, 1); return old; }
  case 0x130D: {                                                       /* TCM_HITTEST */
    struct { POINT pt; U flags; } *ht = P(lp);
    int i = ht ? tabat(w, ht->pt.x, ht->pt.y) : -1;
    if (ht) ht->flags = i >= 0 ? 6 : 1;
    return i;
  }
  case 0x1328:                                                         /* TCM_ADJUSTRECT: display area <-> window area */
    if (!r) return 0;
    if (wp) { r->l -= 4; r->t -= 26; r->r += 4; r->b += 4; } else { r->l += 4; r->t += 26; r->r -= 4; r->b -= 4; }
    return 0;
  case 0x132C: return w->nitems ? 1 : 0;                               /* TCM_GETROWCOUNT */
  case WM_LBUTTONDOWN: tab_select(w, tabat(w, (short)lp, (short)(lp >> 16))); return 0;
  case WM_PAINT: {
    PAINTSTRUCT ps;
    BeginPaint(h, &ps);
    for (int i = 0; tabrect(w, i, &c); i++) rec_add(&w->recs, 0, c.l + 6, c.t + 3, c.r - c.l - 12, c.b - c.t - 6, w->items[i].text, -1);
    EndPaint(h, &ps);
    return 0;
  }
  }
  return DefWindowProc(h, m, wp, lp);
}

/* tool bar: buttons with command id, state, style and text, laid out in one row; strings are items */
typedef struct { I image, id; uint8_t state, style, r1, r2; I data, str; } TBBUTTON;
typedef struct { U size, mask; I id, image; uint8_t state, style; uint16_t cx; U lParam; char *text; I cchText; } TBBUTTONINFO;
static int tbfind(Wnd *w, I id) { for (int i = 0; i < w->ntb; i++) if (w->tb[i].id == id) return i; return -1; }
static const char *tbtext(Wnd *w, TBtn *b) { return b->text ? b->text : b->str >= 0 && b->str < w->nitems ? w->items[b->str].text : ""; }
static int tbrect(Wnd *w, int i, RECT *r) {
  if (i < 0 || i >= w->ntb) return 0;
  r->l = 0;
  for (int k = 0; k <= i; k++) {
    TBtn *b = &w->tb[k];
    int cx = b->state & 8 ? 0 : b->style & 1 ? (b->image > 0 ? b->image : 8) : b->cx ? b->cx : w->bw;
    r->r = r->l + cx;
    if (k < i) r->l = r->r;
  }
  r->t = 0; r->b = w->bh;
  return 1;
}
static int tbat(Wnd *w, I x, I y) { RECT r; for (int i = 0; tbrect(w, i, &r); i++) if (x >= r.l && x < r.r && y >= r.t && y < r.b) return i; return -1; }
static void tbput(TBBUTTON *d, TBtn *b) { *d = (TBBUTTON){b->image, b->id, b->state, b->style, 0, 0, b->data, b->str}; }
static int toolbar(U h, U m, I wp, I lp) {
  Wnd *w = W(h);
  TBBUTTON *tb = P(lp);
  TBBUTTONINFO *bi = P(lp);
  RECT c;
  int i;
  if (!w) return 0;
  if (w->kind != K_TOOLBAR) { w->kind = K_TOOLBAR; w->hot = w->cur = -1; w->bw = 23; w->bh = 22; }
  switch (m) {
  case 0x415: case 0x443:                                              /* TB_INSERTBUTTON */
    if (!tb) return 0;
    if (wp < 0 || wp > w->ntb) wp = w->ntb;
    w->tb = realloc(w->tb, (w->ntb + 1) * sizeof *w->tb);
    memmove(w->tb + wp + 1, w->tb + wp, (w->ntb++ - wp) * sizeof *w->tb);
    w->tb[wp] = (TBtn){tb->image, tb->id, tb->state, tb->style, tb->data, tb->str, 0, NULL};
    InvalidateRect(h, NULL, 1);
    return 1;
  case 0x416:                                                          /* TB_DELETEBUTTON */
    if (wp < 0 || wp >= w->ntb) return 0;
    free(w->tb[wp].text);
    memmove(w->tb + wp, w->tb + wp + 1, (--w->ntb - wp) * sizeof *w->tb);
    InvalidateRect(h, NULL, 1);
    return 1;
  case 0x417: if (wp < 0 || wp >= w->ntb || !tb) return 0; tbput(tb, &w->tb[wp]); return 1;   /* TB_GETBUTTON */
  case 0x418: return w->ntb;                                           /* TB_BUTTONCOUNT */
  case 0x411: if ((i = tbfind(w, wp)) < 0) return 0; w->tb[i].state = lp; InvalidateRect(h, NULL, 1); return 1;   /* TB_SETSTATE */
  case 0x412: return (i = tbfind(w, wp)) < 0 ? -1 : w->tb[i].state;   /* TB_GETSTATE */
  case 0x41D: return tbrect(w, wp, P(lp));                             /* TB_GETITEMRECT */
  case 0x41F: w->bw = lp & 0xFFFF; w->bh = (lp >> 16) & 0xFFFF; return 1;   /* TB_SETBUTTONSIZE */
  case 0x43A: return MAKEL(w->bw, w->bh);                              /* TB_GETBUTTONSIZE */
  case 0x41C: case 0x44D: {                                            /* TB_ADDSTRING: one or more null-separated strings */
    const char *s = P(lp);
    int first = w->nitems;
    for (; s && *s; s += strlen(s) + 1) {
      w->items = realloc(w->items, (w->nitems + 1) * sizeof *w->items);
      w->items[w->nitems++] = (Item){sdup(s), 0, 0};
    }
    return first;
  }
  case 0x43F: case 0x440: case 0x441: case 0x442: {                    /* TB_GETBUTTONINFO, TB_SETBUTTONINFO (W, A) */
    if (!bi) return -1;
    i = bi->mask & 0x80000000u ? (int)wp : tbfind(w, wp);
    if (i < 0 || i >= w->ntb) return -1;
    TBtn *b = &w->tb[i];
    if (m == 0x43F || m == 0x441) {
      if (bi->mask & 1) bi->image = b->image;
      if (bi->mask & 2) puttext(bi->text, bi->cchText, tbtext(w, b));
      if (bi->mask & 4) bi->state = b->state;
      if (bi->mask & 8) bi->style = b->style;
      if (bi->mask & 0x10) bi->lParam = b->data;
      if (bi->mask & 0x20) bi->id = b->id;
      if (bi->mask & 0x40) bi->cx = b->cx;
      return i;
    }
    if (bi->mask & 1) b->image = bi->image;
    if (bi->mask & 2) { free(b->text); b->text = sdup(bi->text); }
    if (bi->mask & 4) b->state = bi->state;
    if (bi->mask & 8) b->style = bi->style;
    if (bi->mask & 0x10) b->data = bi->lParam;
    if (bi->mask & 0x20) b->id = bi->id;
    if (bi->mask & 0x40) b->cx = bi->cx;
    InvalidateRect(h, NULL, 1);
    return 1;
  }
  case 0x447: return w->hot;                                           /* TB_GETHOTITEM */
  case 0x448: { I old = w->hot; w->hot = wp; return old; }            /* TB_SETHOTITEM */
  case 0x428: return 1;                                                /* TB_GETROWS */
  case WM_LBUTTONDOWN:
    i = tbat(w, (short)lp, (short)(lp >> 16));
    if (i >= 0 && (w->tb[i].state & 4) && !(w->tb[i].style & 1)) { w->cur = i; w->tb[i].state |= 2; SetCapture(h); InvalidateRect(h, NULL, 1); }
    return 0;
  case WM_LBUTTONUP:                                                   /* a press and release on one button: check buttons toggle, the owner hears */
    if (w->cur < 0) return 0;
    i = tbat(w, (short)lp, (short)(lp >> 16));
    TBtn *b = &w->tb[w->cur];
    b->state &= ~2;
    ReleaseCapture();
    if (i == w->cur) {
      if (b->style & 2) {
        if ((b->style & 4) && !(b->state & 1))                         /* a check group: the others go up */
          for (int k = 0; k < w->ntb; k++) if (k != i && (w->tb[k].style & 6) == 6) w->tb[k].state &= ~1;
        if (!((b->style & 4) && (b->state & 1))) b->state ^= 1;
      }
      send(w->parent, WM_COMMAND, MAKEL(b->id, 0), h);
    }
    w->cur = -1;
    InvalidateRect(h, NULL, 1);
    return 0;
  case WM_PAINT: {
    PAINTSTRUCT ps;
    BeginPaint(h, &ps);
    for (i = 0; tbrect(w, i, &c); i++) if (*tbtext(w, &w->tb[i]) && !(w->tb[i].state & 8)) rec_add(&w->recs, 0, c.l + 2, c.t + 2, c.r - c.l - 4, c.b - c.t - 4, tbtext(w, &w->tb[i]), -1);
    EndPaint(h, &ps);
    return 0;
  }
  }
  return DefWindowProc(h, m, wp, lp);
}

void sysprocs_init(void) {
  static const char *ctrls[] = {"msctls_statusbar32", "msctls_progress32",
    "msctls_trackbar32", "msctls_updown32", "tooltips_class32", "SysListView32", "SysHeader32", "SCROLLBAR",
    "MDICLIENT", "#32770", NULL};
  regsys("BUTTON", button);
  regsys("EDIT", edit);
  regsys("STATIC", stat);
  regsys("LISTBOX", list);
  regsys("COMBOBOX", combo);
  regsys("SysTreeView32", tree);
  regsys("SysTabControl32", tab);
  regsys("ToolbarWindow32", toolbar);
  for (int i = 0; ctrls[i]; i++) regsys(ctrls[i], ctrl);
}
