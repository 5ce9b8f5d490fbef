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

void sysprocs_init(void) {
  static const char *ctrls[] = {"ToolbarWindow32", "SysTabControl32", "msctls_statusbar32", "msctls_progress32",
    "msctls_trackbar32", "msctls_updown32", "tooltips_class32", "SysListView32", "SysHeader32", "SCROLLBAR",
    "MDICLIENT", "#32770", NULL};
  regsys("BUTTON", button);
  regsys("EDIT", edit);
  regsys("STATIC", stat);
  regsys("LISTBOX", list);
  regsys("COMBOBOX", combo);
  regsys("SysTreeView32", tree);
  for (int i = 0; ctrls[i]; i++) regsys(ctrls[i], ctrl);
}
