/* GDI of the Win32 stand-in: objects are handles that keep their attributes (pens, brushes, fonts,
   bitmaps, palettes, regions, DCs with what is selected into them). Nothing is rasterised: text and
   bitmaps drawn on a window are recorded for it, text on a bitmap goes along when it is copied.
   Bitmaps keep their bits: pixels are set and read, rectangles filled with a solid brush, and bits
   copied between memory DCs, so a program can build pictures in memory and save them.
   Text is measured with one fixed-size font model. Also the image lists of comctl32 and uxtheme. */
#include "win32.h"

enum { G_PEN = 1, G_BRUSH, G_FONT, G_BITMAP, G_DC, G_PAL, G_RGN, G_ICON, G_EMF };
typedef struct { U hwnd, bmp, font, pen, brush, pal, text, bk; I bkmode, rop2, stretch; POINT pos, worg, vorg, borg; RECT clip; int hasclip; } DCS;
typedef struct {
  int kind, stock, mem;
  U color, style; I width, hatch;
  LOGFONT lf;
  I w, h, bpp, dib, nctab; uint8_t *bits; U *ctab; Recs recs;
  DCS s, saved[8]; int nsaved;
  RECT rc;
  uint8_t *data; U size;
} G;
typedef struct { U style; POINT width; U color; } LOGPEN;
typedef struct { U style, color; I hatch; } LOGBRUSH;
typedef struct { U bmp, mask; I u1, u2; RECT rc; } IMAGEINFO;
static G **gt;
static int ng;
#define HG0 0x01000000u
static G *G_(U h) { h -= HG0; return h < (U)ng ? gt[h] : NULL; }
static G *DC(U h) { G *g = G_(h); return g && g->kind == G_DC ? g : NULL; }
static U gnew(int kind, G **out) {
  int i;
  for (i = 0; i < ng && gt[i]; i++) ;
  if (i == ng) gt = realloc(gt, ++ng * sizeof *gt);
  gt[i] = *out = calloc(1, sizeof **out);
  (*out)->kind = kind;
  return HG0 + i;
}
static void gfree(U h) {
  G *g = G_(h);
  if (!g || g->stock) return;
  free(g->bits); free(g->ctab); free(g->recs.r); free(g->data);
  free(g);
  gt[h - HG0] = NULL;
}
EX U GetStockObject(I i) {
  static U stock[20];
  static const U colors[] = {0xFFFFFF, 0xC0C0C0, 0x808080, 0x404040, 0, 0, 0xFFFFFF, 0, 0};
  G *g;
  if (i < 0 || i >= 20) return 0;
  if (!stock[i]) {
    stock[i] = gnew(i <= 5 || i == 18 ? G_BRUSH : i <= 8 || i == 19 ? G_PEN : i == 15 ? G_PAL : G_FONT, &g);
    g->stock = 1;
    g->color = i < 9 ? colors[i] : 0;
    g->style = i == 5 || i == 8 ? (i == 5 ? 1 : 5) : 0;
    g->width = 1;
    g->lf = (LOGFONT){i == 17 ? -11 : 16, 0, 0, 0, 400};
    strcpy(g->lf.face, i == 17 ? "MS Shell Dlg" : i == 10 || i == 11 || i == 16 ? "Courier" : "System");
  }
  return stock[i];
}
U stockfont(void) { return GetStockObject(13); }
static U stockbmp(void) {
  static U b;
  G *g;
  if (!b) { b = gnew(G_BITMAP, &g); g->stock = 1; g->w = g->h = g->bpp = 1; }
  return b;
}

/* recording */
void recs_clear(Recs *rs) { for (int i = 0; i < rs->n; i++) free(rs->r[i].text); rs->n = 0; }
void rec_add(Recs *rs, int kind, I x, I y, I w, I h, const char *text, int n) {
  if (rs->n == 64) { free(rs->r[0].text); memmove(rs->r, rs->r + 1, --rs->n * sizeof *rs->r); }
  if (!rs->n) rs->r = realloc(rs->r, 64 * sizeof *rs->r);
  char *t = text ? strndup(text, n) : NULL;
  rs->r[rs->n++] = (Rec){kind, x, y, w, h, t};
}
static Recs *surface(G *d, I *sw, I *sh) {
  Wnd *w;
  G *b;
  RECT c;
  *sw = *sh = 0;
  if (d->s.hwnd && (w = W(d->s.hwnd))) { GetClientRect(d->s.hwnd, &c); *sw = c.r; *sh = c.b; return &w->recs; }
  if (!d->s.hwnd && (b = G_(d->s.bmp)) && !b->stock) { *sw = b->w; *sh = b->h; return &b->recs; }
  return NULL;
}
static void rec(U dc, int kind, I x, I y, I w, I h, const char *text, int n) {
  G *d = DC(dc);
  I sw, sh;
  Recs *rs = d ? surface(d, &sw, &sh) : NULL;
  if (rs) rec_add(rs, kind, x - d->s.worg.x + d->s.vorg.x, y - d->s.worg.y + d->s.vorg.y, w, h, text, n);
}
/* filling all of a surface wipes what was drawn on it */
static void fill(U dc, I l, I t, I r, I b) {
  G *d = DC(dc);
  I sw, sh;
  Recs *rs = d ? surface(d, &sw, &sh) : NULL;
  if (rs && l <= 0 && t <= 0 && r >= sw && b >= sh) recs_clear(rs);
}

/* objects */
EX U CreatePenIndirect(const LOGPEN *p) { G *g; U h = gnew(G_PEN, &g); g->style = p->style; g->width = p->width.x; g->color = p->color; return h; }
EX U CreateSolidBrush(U color) { G *g; U h = gnew(G_BRUSH, &g); g->color = color; return h; }
EX U CreateBrushIndirect(const LOGBRUSH *b) { G *g; U h = gnew(G_BRUSH, &g); g->style = b->style; g->color = b->color; g->hatch = b->hatch; return h; }
EX U CreateFontIndirect(const LOGFONT *lf) { G *g; U h = gnew(G_FONT, &g); g->lf = *lf; return h; }
EX U CreateRectRgn(I l, I t, I r, I b) { G *g; U h = gnew(G_RGN, &g); g->rc = (RECT){l, t, r, b}; return h; }
static size_t stride(G *b) { return (size_t)(b->w * b->bpp + 31) / 32 * 4; }
static U newbmp(I w, I h, I bpp) { G *g; U b = gnew(G_BITMAP, &g); g->w = w; g->h = h; g->bpp = bpp; return b; }
static U bitsbmp(I w, I h, I bpp) {
  U b = newbmp(w, h, bpp);
  G *g = G_(b);
  g->bits = calloc(1, stride(g) * (h > 0 ? h : 0) + 1);
  if (bpp <= 8) { g->nctab = 1 << bpp; g->ctab = calloc(256, 4); if (bpp == 1) g->ctab[1] = 0xFFFFFF; }
  return b;
}
EX U CreateBitmap(I w, I h, I planes, I bpp, const void *bits) {
  U b = bitsbmp(w, h, planes * bpp);
  G *g = G_(b);
  if (bits) for (I y = 0; y < h; y++) memcpy(g->bits + (h - 1 - y) * stride(g), (const uint8_t *)bits + y * ((w * g->bpp + 15) / 16 * 2), (w * g->bpp + 7) / 8);
  return b;
}
/* like Windows: a memory DC still holding its 1x1 monochrome bitmap makes monochrome bitmaps */
EX U CreateCompatibleBitmap(U dc, I w, I h) { G *d = DC(dc); return bitsbmp(w, h, d && d->mem && d->s.bmp == stockbmp() ? 1 : 32); }
EX U CreateDIBSection(U dc, const uint8_t *bmi, U usage, void **bits, U section, U offset) {
  I w = *(I *)(bmi + 4), h = abs(*(I *)(bmi + 8)), bpp = *(uint16_t *)(bmi + 14), n = *(I *)(bmi + 32);
  U b = newbmp(w, h, bpp);
  G *g = G_(b);
  g->dib = 1;
  g->bits = calloc(1, (size_t)((w * bpp + 31) / 32 * 4) * h + 1);
  /* the C# declaration passes BITMAPINFO with one RGBQUAD: the rest of the table is set by SetDIBColorTable */
  if (bpp <= 8) { g->nctab = n > 0 && n <= 1 << bpp ? n : 1 << bpp; g->ctab = calloc(256, 4); if (!usage) memcpy(g->ctab, bmi + 40, 4); }
  if (bits) *bits = g->bits;
  return b;
}
EX U CreatePalette(const uint16_t *lp) {
  G *g;
  U h = gnew(G_PAL, &g);
  g->nctab = lp[1];
  g->ctab = calloc(lp[1] + 1, 4);
  memcpy(g->ctab, lp + 2, lp[1] * 4);
  return h;
}
EX U CreateHalftonePalette(U dc) {
  uint16_t lp[2 + 2 * 256] = {0x300, 216};
  for (int i = 0; i < 216; i++) ((U *)(lp + 2))[i] = (i % 6 * 51) | (i / 6 % 6 * 51) << 8 | (i / 36 * 51) << 16;
  return CreatePalette(lp);
}
EX I DeleteObject(U h) { G *g = G_(h); if (!g || g->kind == G_DC) return 0; gfree(h); return 1; }
EX I UnrealizeObject(U h) { return G_(h) != NULL; }
EX I GetObject(U h, I cb, void *out) {
  G *g = G_(h);
  I n;
  if (!g) return 0;
  switch (g->kind) {
  case G_PEN: { LOGPEN p = {g->style, {g->width, 0}, g->color}; n = sizeof p; if (out) memcpy(out, &p, cb < n ? cb : n); break; }
  case G_BRUSH: { LOGBRUSH b = {g->style, g->color, g->hatch}; n = sizeof b; if (out) memcpy(out, &b, cb < n ? cb : n); break; }
  case G_FONT: n = sizeof g->lf; if (out) memcpy(out, &g->lf, cb < n ? cb : n); break;
  case G_PAL: n = 2; if (out && cb >= 2) *(uint16_t *)out = g->nctab; break;
  case G_BITMAP: case G_ICON: {
    struct { I type, w, h, wbytes; uint16_t planes, bpp; void *bits; struct { U size; I w, h; uint16_t planes, bpp; U comp, image; I xp, yp; U used, imp; } bih; U fields[3]; U section, offset; } d =
      {0, g->w, g->h, (g->w * g->bpp + 15) / 16 * 2, 1, g->bpp, g->bits, {40, g->w, g->h, 1, g->bpp, 0, (g->w * g->bpp + 31) / 32 * 4 * g->h, 0, 0, g->nctab, 0}};
    n = g->dib && cb >= (I)sizeof d ? (I)sizeof d : 32;
    if (out) memcpy(out, &d, cb < n ? cb : n);
    break;
  }
  default: return 0;
  }
  return out ? (cb < n ? cb : n) : n;
}

/* device contexts */
U dc_new(U hwnd) {
  G *g;
  U h = gnew(G_DC, &g);
  Wnd *w = W(hwnd);
  g->s = (DCS){hwnd, hwnd ? 0 : stockbmp(), w && w->font ? w->font : GetStockObject(13), GetStockObject(7), GetStockObject(0), GetStockObject(15), 0, 0xFFFFFF, 2, 13, 1};
  return h;
}
void dc_free(U dc) { if (DC(dc)) gfree(dc); }
EX U GetDC(U hwnd) { return dc_new(hwnd); }
EX U GetDCEx(U hwnd, U rgn, U fl) { return dc_new(hwnd); }
EX U GetWindowDC(U hwnd) { return dc_new(hwnd); }
EX I ReleaseDC(U hwnd, U dc) { dc_free(dc); return 1; }
EX U CreateCompatibleDC(U dc) { U h = dc_new(0); G_(h)->mem = 1; return h; }
EX U CreateDC(const char *drv, const char *dev, void *out, void *mode) { return ieq(drv, "DISPLAY") || ieq(dev, "DISPLAY") ? dc_new(0) : 0; }
EX U CreateIC(const char *drv, const char *dev, void *out, void *mode) { return CreateDC(drv, dev, out, mode); }
EX I DeleteDC(U dc) { if (!DC(dc)) return 0; dc_free(dc); return 1; }
EX U SelectObject(U dc, U o) {
  G *d = DC(dc), *g = G_(o);
  U *slot, old;
  if (!d || !g) return 0;
  slot = g->kind == G_PEN ? &d->s.pen : g->kind == G_BRUSH ? &d->s.brush : g->kind == G_FONT ? &d->s.font : g->kind == G_BITMAP && !d->s.hwnd ? &d->s.bmp : NULL;
  if (g->kind == G_RGN) { d->s.clip = g->rc; d->s.hasclip = 1; return 2; }
  if (!slot) return 0;
  old = *slot;
  *slot = o;
  return old;
}
EX U SelectPalette(U dc, U pal, I bg) { G *d = DC(dc); U old = d ? d->s.pal : 0; if (d) d->s.pal = pal; return old; }
EX U RealizePalette(U dc) { return 0; }
EX I SaveDC(U dc) { G *d = DC(dc); if (!d || d->nsaved == 8) return 0; d->saved[d->nsaved++] = d->s; return d->nsaved; }
EX I RestoreDC(U dc, I n) {
  G *d = DC(dc);
  if (!d) return 0;
  n = n < 0 ? d->nsaved + n : n - 1;
  if (n < 0 || n >= d->nsaved) return 0;
  d->s = d->saved[n];
  d->nsaved = n;
  return 1;
}
EX U SetBkColor(U dc, U c) { G *d = DC(dc); U o = d ? d->s.bk : 0; if (d) d->s.bk = c; return o; }
EX U SetTextColor(U dc, U c) { G *d = DC(dc); U o = d ? d->s.text : 0; if (d) d->s.text = c; return o; }
EX I SetBkMode(U dc, I m) { G *d = DC(dc); I o = d ? d->s.bkmode : 0; if (d) d->s.bkmode = m; return o; }
EX I SetROP2(U dc, I m) { G *d = DC(dc); I o = d ? d->s.rop2 : 0; if (d) d->s.rop2 = m; return o; }
EX I SetStretchBltMode(U dc, I m) { G *d = DC(dc); I o = d ? d->s.stretch : 0; if (d) d->s.stretch = m; return o; }
static I setpt(POINT *p, I x, I y, POINT *old) { if (old) *old = *p; *p = (POINT){x, y}; return 1; }
EX I SetWindowOrgEx(U dc, I x, I y, POINT *old) { G *d = DC(dc); return d && setpt(&d->s.worg, x, y, old); }
EX I SetViewportOrgEx(U dc, I x, I y, POINT *old) { G *d = DC(dc); return d && setpt(&d->s.vorg, x, y, old); }
EX I SetBrushOrgEx(U dc, I x, I y, POINT *old) { G *d = DC(dc); return d && setpt(&d->s.borg, x, y, old); }
EX I MoveToEx(U dc, I x, I y, POINT *old) { G *d = DC(dc); return d && setpt(&d->s.pos, x, y, old); }
EX I LineTo(U dc, I x, I y) { G *d = DC(dc); return d && setpt(&d->s.pos, x, y, NULL); }
EX I GetWindowOrgEx(U dc, POINT *p) { G *d = DC(dc); if (d) *p = d->s.worg; return d != NULL; }
EX I GetBrushOrgEx(U dc, POINT *p) { G *d = DC(dc); if (d) *p = d->s.borg; return d != NULL; }
EX I GetCurrentPositionEx(U dc, POINT *p) { G *d = DC(dc); if (d) *p = d->s.pos; return d != NULL; }
EX I GetDCOrgEx(U dc, POINT *p) { G *d = DC(dc); if (d) clientorg(d->s.hwnd, p); return d != NULL; }
EX I GetDeviceCaps(U dc, I i) {
  switch (i) {
  case 2: return 1;                     /* TECHNOLOGY: raster display */
  case 4: return SCRW * 254 / 960;      /* HORZSIZE in mm at 96 dpi */
  case 6: return SCRH * 254 / 960;
  case 8: return SCRW;
  case 10: return SCRH;
  case 12: return 32;                   /* BITSPIXEL */
  case 14: return 1;                    /* PLANES */
  case 24: return -1;                   /* NUMCOLORS */
  case 38: return 0x7E99;               /* RASTERCAPS without a palette */
  case 88: case 90: return 96;          /* LOGPIXELSX/Y */
  }
  return 0;
}

/* clipping and regions: rectangles */
static int rtype(RECT r) { return r.r > r.l && r.b > r.t ? 2 : 1; }
static RECT isect(RECT a, RECT b) {
  RECT r = {a.l > b.l ? a.l : b.l, a.t > b.t ? a.t : b.t, a.r < b.r ? a.r : b.r, a.b < b.b ? a.b : b.b};
  if (r.r < r.l) r.r = r.l;
  if (r.b < r.t) r.b = r.t;
  return r;
}
static RECT clipbox(G *d) { I sw, sh; surface(d, &sw, &sh); RECT s = {0, 0, sw ? sw : SCRW, sh ? sh : SCRH}; return d->s.hasclip ? isect(d->s.clip, s) : s; }
EX I GetClipBox(U dc, RECT *r) { G *d = DC(dc); if (!d) return 0; *r = clipbox(d); return rtype(*r); }
EX I SelectClipRgn(U dc, U rgn) { G *d = DC(dc), *g = G_(rgn); if (!d) return 0; d->s.hasclip = g != NULL; if (g) d->s.clip = g->rc; return rtype(clipbox(d)); }
EX I IntersectClipRect(U dc, I l, I t, I r, I b) { G *d = DC(dc); if (!d) return 0; d->s.clip = isect(clipbox(d), (RECT){l, t, r, b}); d->s.hasclip = 1; return rtype(d->s.clip); }
EX I ExcludeClipRect(U dc, I l, I t, I r, I b) { G *d = DC(dc); return d ? rtype(clipbox(d)) : 0; }
EX I RectVisible(U dc, const RECT *r) { G *d = DC(dc); return d && rtype(isect(clipbox(d), *r)) == 2; }
EX I CombineRgn(U dst, U a, U b, I mode) {
  G *D = G_(dst), *A = G_(a), *B = G_(b);
  if (!D || !A) return 0;
  if (mode == 1 && B) D->rc = isect(A->rc, B->rc);
  else if ((mode == 2 || mode == 3) && B) D->rc = (RECT){A->rc.l < B->rc.l ? A->rc.l : B->rc.l, A->rc.t < B->rc.t ? A->rc.t : B->rc.t, A->rc.r > B->rc.r ? A->rc.r : B->rc.r, A->rc.b > B->rc.b ? A->rc.b : B->rc.b};
  else D->rc = A->rc;
  return rtype(D->rc);
}
EX I GetRgnBox(U rgn, RECT *r) { G *g = G_(rgn); if (!g) return 0; *r = g->rc; return rtype(g->rc); }

/* text */
static int chh(U font) { G *f = G_(font); I h = f && f->kind == G_FONT ? f->lf.height : -11; return h < 0 ? -h : h ? h * 4 / 5 : 11; }
int tmheight(U font) { return chh(font) + (chh(font) + 2) / 5; }
static int avew(U font) { return (chh(font) + 1) / 2; }
void textsize(U font, const char *s, int n, SIZE *sz) { sz->cx = utf8len(s, n) * avew(font); sz->cy = tmheight(font); }
static U dcfont(U dc) { G *d = DC(dc); return d ? d->s.font : stockfont(); }
static void filltm(U font, TEXTMETRIC *t) {
  G *f = G_(font);
  LOGFONT *lf = f && f->kind == G_FONT ? &f->lf : NULL;
  int h = tmheight(font);
  *t = (TEXTMETRIC){h, h - h / 6, h / 6, h - chh(font), 0, avew(font), 2 * avew(font), lf && lf->weight ? lf->weight : 400, 0, 96, 96,
    32, 255, 31, 32, lf ? lf->italic : 0, lf ? lf->underline : 0, lf ? lf->strike : 0, 7, lf ? lf->charset : 0};
}
EX I GetTextMetrics(U dc, TEXTMETRIC *t) { filltm(dcfont(dc), t); return 1; }
EX I GetTextExtentPoint32(U dc, const char *s, I n, SIZE *sz) { textsize(dcfont(dc), s, utf8bytes(s, n), sz); return 1; }
EX I ExtTextOut(U dc, I x, I y, I opt, const RECT *r, const char *s, I n, const I *dx) {
  SIZE sz;
  int b = utf8bytes(s, n);
  if (r && (opt & 2)) fill(dc, r->l, r->t, r->r, r->b);
  textsize(dcfont(dc), s, b, &sz);
  if (b) rec(dc, 0, x, y, sz.cx, sz.cy, s, b);
  return 1;
}
/* DrawText: lines split at line breaks and, with DT_WORDBREAK, between words; '&' marks go unless DT_NOPREFIX */
static int dtext(U dc, const char *s, int n, RECT *r, U fmt) {
  U font = dcfont(dc);
  int aw = avew(font), lh = tmheight(font), width = r->r - r->l, lines = 0, maxw = 0, single = fmt & 0x20;
  int len = utf8bytes(s, n), nl = 0;
  char *txt = malloc(len + 1), *p, *e;
  struct { char *a; int n; } seg[256];
  int k = 0;
  for (int i = 0; i < len; i++) {
    if (s[i] == '&' && !(fmt & 0x800) && !(i + 1 < len && s[i + 1] == '&' && ++i)) continue;
    txt[k++] = s[i];
  }
  txt[k] = 0;
  for (p = txt; nl < 256; p = e + 1) {
    e = single ? p + strlen(p) : strchr(p, '\n') ? strchr(p, '\n') : p + strlen(p);
    char *a = p;
    do {
      char *b = e, *q;
      if ((fmt & 0x10) && !single && width > 0 && utf8len(a, e - a) * aw > width) {
        for (q = a, b = NULL; q < e && (utf8len(a, q - a) * aw <= width || !b); q++) if (*q == ' ') b = q;
        if (!b) b = e;
      }
      int ln = b - a - (b > a && b[-1] == '\r');
      seg[nl].a = a; seg[nl++].n = ln;
      if (utf8len(a, ln) * aw > maxw) maxw = utf8len(a, ln) * aw;
      a = b < e ? b + 1 : e;
    } while (a < e && nl < 256);
    if (!*e || single) break;
  }
  lines = nl;
  if (fmt & 0x400) { if (!(fmt & 0x10) || single || maxw > width) r->r = r->l + maxw; r->b = r->t + lines * lh; }
  else
    for (int i = 0; i < nl; i++) {
      int w = utf8len(seg[i].a, seg[i].n) * aw;
      I x = (fmt & 1) ? (r->l + r->r - w) / 2 : (fmt & 2) ? r->r - w : r->l;
      I y = single && (fmt & 4) ? (r->t + r->b - lh) / 2 : single && (fmt & 8) ? r->b - lh : r->t + i * lh;
      if (seg[i].n) rec(dc, 0, x, y, w, lh, seg[i].a, seg[i].n);
    }
  free(txt);
  return lines * lh;
}
EX I DrawText(U dc, const char *s, I n, RECT *r, U fmt) { return s ? dtext(dc, s, n, r, fmt) : 0; }
EX I DrawTextEx(U dc, const char *s, I n, RECT *r, U fmt, void *params) { return s ? dtext(dc, s, n, r, fmt) : 0; }
static const char *faces[] = {"Arial", "Courier New", "MS Sans Serif", "Tahoma", "Times New Roman", NULL};
static I enumfonts(const char *only, int (*f)(LOGFONT *, TEXTMETRIC *, U, I), I l) {
  I r = 1;
  for (int i = 0; faces[i] && r; i++) {
    if (only && *only && !ieq(only, faces[i])) continue;
    LOGFONT lf = {-11, 0, 0, 0, 400};
    TEXTMETRIC tm;
    strcpy(lf.face, faces[i]);
    lf.pitch = i == 1 ? 0x31 : 0x22;
    filltm(0, &tm);
    r = f(&lf, &tm, 4, l);
  }
  return r;
}
EX I EnumFonts(U dc, const char *face, void *f, I l) { return enumfonts(face, f, l); }
EX I EnumFontFamiliesEx(U dc, const LOGFONT *lf, void *f, I l, U fl) { return enumfonts(lf ? lf->face : NULL, f, l); }

/* drawing: shapes leave nothing to record; fills paint the bits of a bitmap */
static void paint(U dc, I l, I t, I r, I b, U c);
static int brushcolor(U dc, U br, U *c);
EX I FillRect(U dc, const RECT *r, U br) { U c; fill(dc, r->l, r->t, r->r, r->b); if (brushcolor(dc, br, &c)) paint(dc, r->l, r->t, r->r, r->b, c); return 1; }
EX I PatBlt(U dc, I x, I y, I w, I h, U rop) {
  U c;
  fill(dc, x, y, x + w, y + h);
  if (rop == 0x42 || rop == 0xFF0062) paint(dc, x, y, x + w, y + h, rop == 0x42 ? 0 : 0xFFFFFF);
  else if (rop == 0xF00021 && brushcolor(dc, 0, &c)) paint(dc, x, y, x + w, y + h, c);
  return 1;
}
EX I Rectangle(U dc, I l, I t, I r, I b) { U c; G *d = DC(dc); G *br = d ? G_(d->s.brush) : NULL; if (br && br->style != 1) fill(dc, l, t, r, b); if (brushcolor(dc, 0, &c)) paint(dc, l + 1, t + 1, r - 1, b - 1, c); return 1; }
EX I FrameRect(U dc, const RECT *r, U br) { return 1; }
EX I DrawFocusRect(U dc, const RECT *r) { return 1; }
EX I DrawEdge(U dc, RECT *r, U edge, U fl) { return 1; }
EX I DrawFrameControl(U dc, const RECT *r, U type, U state) { return 1; }
EX I Ellipse(U dc, I a, I b, I c, I d) { return 1; }
EX I RoundRect(U dc, I a, I b, I c, I d, I e, I f) { return 1; }
EX I Arc(U dc, I a, I b, I c, I d, I e, I f, I g, I h) { return 1; }
EX I Chord(U dc, I a, I b, I c, I d, I e, I f, I g, I h) { return 1; }
EX I Pie(U dc, I a, I b, I c, I d, I e, I f, I g, I h) { return 1; }
EX I Polygon(U dc, const POINT *p, I n) { return 1; }
EX I Polyline(U dc, const POINT *p, I n) { return 1; }
EX I PolyBezier(U dc, const POINT *p, U n) { return 1; }
EX I PolyBezierTo(U dc, const POINT *p, U n) { G *d = DC(dc); if (d && n) d->s.pos = p[n - 1]; return 1; }
EX I ExtFloodFill(U dc, I x, I y, U c, U type) { return 1; }
EX I GradientFill(U dc, const void *v, U nv, const void *mesh, U nm, U mode) { return 1; }
EX I GdiFlush(void) { return 1; }
/* pixels of a bitmap with bits, as COLORREF (red in the low byte); rows are stored bottom-up */
static U swaprb(U v) { return (v >> 16 & 0xFF) | (v & 0xFF00) | (v & 0xFF) << 16; }
static int inside(G *b, I x, I y) { return b && b->bits && x >= 0 && y >= 0 && x < b->w && y < b->h; }
static U px_get(G *b, I x, I y) {
  uint8_t *r = b->bits + (b->h - 1 - y) * stride(b);
  U v;
  switch (b->bpp) {
  case 32: return swaprb(((U *)r)[x] & 0xFFFFFF);
  case 24: return r[3 * x + 2] | r[3 * x + 1] << 8 | r[3 * x] << 16;
  case 16: v = ((uint16_t *)r)[x]; return (v >> 10 & 31) * 255 / 31 | ((v >> 5 & 31) * 255 / 31) << 8 | ((v & 31) * 255 / 31) << 16;
  default: v = r[x * b->bpp / 8] >> (8 - b->bpp - x * b->bpp % 8) & ((1 << b->bpp) - 1); return b->ctab ? swaprb(b->ctab[v]) : v ? 0xFFFFFF : 0;
  }
}
static void px_set(G *b, I x, I y, U c) {
  uint8_t *r = b->bits + (b->h - 1 - y) * stride(b);
  switch (b->bpp) {
  case 32: ((U *)r)[x] = swaprb(c & 0xFFFFFF); return;
  case 24: r[3 * x] = c >> 16; r[3 * x + 1] = c >> 8; r[3 * x + 2] = c; return;
  case 16: ((uint16_t *)r)[x] = (c & 0xFF) >> 3 << 10 | (c >> 8 & 0xFF) >> 3 << 5 | (c >> 16 & 0xFF) >> 3; return;
  }
  /* palette bitmaps take the nearest entry of their colour table */
  U best = 0, bd = ~0u, n = b->ctab ? b->nctab : 2;
  for (U i = 0; i < n; i++) {
    U e = b->ctab ? swaprb(b->ctab[i]) : i ? 0xFFFFFF : 0;
    int dr = (int)(e & 0xFF) - (int)(c & 0xFF), dg = (int)(e >> 8 & 0xFF) - (int)(c >> 8 & 0xFF), db = (int)(e >> 16 & 0xFF) - (int)(c >> 16 & 0xFF);
    U dd = dr * dr + dg * dg + db * db;
    if (dd < bd) { bd = dd; best = i; }
  }
  int sh = 8 - b->bpp - x * b->bpp % 8;
  uint8_t *p = r + x * b->bpp / 8;
  *p = (*p & ~(((1 << b->bpp) - 1) << sh)) | best << sh;
}
static G *dcbits(U dc, I *x, I *y) {
  G *d = DC(dc), *b = d && !d->s.hwnd ? G_(d->s.bmp) : NULL;
  if (!b || b->stock || !b->bits) return NULL;
  *x += d->s.vorg.x - d->s.worg.x;
  *y += d->s.vorg.y - d->s.worg.y;
  return b;
}
EX U SetPixel(U dc, I x, I y, U c) {
  G *b = dcbits(dc, &x, &y);
  if (!inside(b, x, y)) return 0xFFFFFFFF;
  px_set(b, x, y, c);
  return px_get(b, x, y);
}
EX U GetPixel(U dc, I x, I y) { G *b = dcbits(dc, &x, &y); return inside(b, x, y) ? px_get(b, x, y) : 0xFFFFFFFF; }
/* a solid colour over a rectangle of a bitmap */
static void paint(U dc, I l, I t, I r, I b, U c) {
  I x0 = l, y0 = t;
  G *bm = dcbits(dc, &x0, &y0);
  if (!bm) return;
  r += x0 - l; b += y0 - t;
  for (I y = y0 < 0 ? 0 : y0; y < b && y < bm->h; y++)
    for (I x = x0 < 0 ? 0 : x0; x < r && x < bm->w; x++) px_set(bm, x, y, c);
}
static int brushcolor(U dc, U br, U *c) {
  G *d = DC(dc), *g = G_(br ? br : d ? d->s.brush : 0);
  if ((I)br > 0 && (I)br <= 31) { *c = GetSysColor((I)br - 1); return 1; }
  if (!g || g->kind != G_BRUSH || g->style != 0) return 0;
  *c = g->color;
  return 1;
}
/* bits from one memory DC's bitmap to another's, stretched by taking the nearest pixel */
static void copybits(U dst, I x, I y, I w, I h, U src, I xs, I ys, I ws, I hs) {
  G *db = dcbits(dst, &x, &y), *sb = dcbits(src, &xs, &ys);
  if (!db || !sb || w <= 0 || h <= 0 || ws <= 0 || hs <= 0) return;
  U *tmp = malloc(sizeof(U) * w * h);
  for (I j = 0; j < h; j++)
    for (I i = 0; i < w; i++) { I sx = xs + i * ws / w, sy = ys + j * hs / h; tmp[j * w + i] = inside(sb, sx, sy) ? px_get(sb, sx, sy) : 0xFFFFFFFF; }
  for (I j = 0; j < h; j++)
    for (I i = 0; i < w; i++) if (tmp[j * w + i] != 0xFFFFFFFF && inside(db, x + i, y + j)) px_set(db, x + i, y + j, tmp[j * w + i]);
  free(tmp);
}
static void blit(U dst, I x, I y, I w, I h, U src, I xs, I ys) {
  G *s = DC(src), *d = DC(dst), *b = s && !s->s.hwnd ? G_(s->s.bmp) : NULL;
  I sw, sh;
  Recs *rs = d ? surface(d, &sw, &sh) : NULL;
  if (!b || b->stock || !rs) return;
  fill(dst, x, y, x + w, y + h);
  rec(dst, 1, x, y, w, h, NULL, 0);
  for (int i = 0; i < b->recs.n; i++) {
    Rec *r = &b->recs.r[i];
    if (r->x >= xs && r->y >= ys && r->x < xs + w && r->y < ys + h) rec(dst, r->kind, x + r->x - xs, y + r->y - ys, r->w, r->h, r->text, r->text ? strlen(r->text) : 0);
  }
}
EX I BitBlt(U dst, I x, I y, I w, I h, U src, I xs, I ys, U rop) {
  if (!src) return PatBlt(dst, x, y, w, h, rop);
  blit(dst, x, y, w, h, src, xs, ys);
  copybits(dst, x, y, w, h, src, xs, ys, w, h);
  return 1;
}
EX I StretchBlt(U dst, I x, I y, I w, I h, U src, I xs, I ys, I ws, I hs, U rop) { blit(dst, x, y, w, h, src, xs, ys); copybits(dst, x, y, w, h, src, xs, ys, ws, hs); return 1; }
EX I MaskBlt(U dst, I x, I y, I w, I h, U src, I xs, I ys, U mask, I xm, I ym, U rop) { blit(dst, x, y, w, h, src, xs, ys); copybits(dst, x, y, w, h, src, xs, ys, w, h); return 1; }
EX I StretchDIBits(U dc, I x, I y, I w, I h, I xs, I ys, I ws, I hs, const void *bits, const void *bmi, U usage, U rop) { rec(dc, 1, x, y, w, h, NULL, 0); return hs; }
EX I GetDIBits(U dc, U bmp, U start, U n, void *bits, uint8_t *bmi, U usage) {
  G *b = G_(bmp);
  if (!b || !bmi) return 0;
  uint16_t bpp = *(uint16_t *)(bmi + 14);
  if (!bits || !bpp) {
    *(I *)(bmi + 4) = b->w; *(I *)(bmi + 8) = b->h; *(uint16_t *)(bmi + 12) = 1;
    *(uint16_t *)(bmi + 14) = bpp = b->bpp; *(U *)(bmi + 16) = 0; *(U *)(bmi + 20) = (b->w * bpp + 31) / 32 * 4 * b->h;
    return b->h;
  }
  size_t stride = (size_t)(b->w * bpp + 31) / 32 * 4;
  if (start >= (U)b->h) return 0;
  if (n > b->h - start) n = b->h - start;
  if (b->bits && bpp == b->bpp) memcpy(bits, b->bits + start * stride, n * stride); else memset(bits, 0, n * stride);
  if (bpp <= 8 && b->ctab) memcpy(bmi + 40, b->ctab, 4 << bpp);
  return n;
}
static G *dcbmp(U dc) { G *d = DC(dc); return d ? G_(d->s.bmp) : NULL; }
EX U GetDIBColorTable(U dc, U start, U n, U *out) {
  G *b = dcbmp(dc);
  if (!b || !b->ctab || start >= (U)b->nctab) return 0;
  if (n > b->nctab - start) n = b->nctab - start;
  memcpy(out, b->ctab + start, n * 4);
  return n;
}
EX U SetDIBColorTable(U dc, U start, U n, const U *in) {
  G *b = dcbmp(dc);
  if (!b || !b->ctab || start >= (U)b->nctab) return 0;
  if (n > b->nctab - start) n = b->nctab - start;
  memcpy(b->ctab + start, in, n * 4);
  return n;
}
EX U GetPaletteEntries(U pal, U start, U n, U *out) {
  G *g = G_(pal);
  if (!g || g->kind != G_PAL) return 0;
  if (!out) return g->nctab;
  if (start >= (U)g->nctab) return 0;
  if (n > g->nctab - start) n = g->nctab - start;
  memcpy(out, g->ctab + start, n * 4);
  return n;
}
EX U GetSystemPaletteEntries(U dc, U start, U n, U *out) { return 0; }

/* metafiles keep their bytes */
EX U SetEnhMetaFileBits(U size, const uint8_t *bytes) { G *g; U h = gnew(G_EMF, &g); g->data = malloc(size + 1); memcpy(g->data, bytes, size); g->size = size; return h; }
EX U CopyEnhMetaFile(U h, const char *file) { G *g = G_(h); return g && g->kind == G_EMF ? SetEnhMetaFileBits(g->size, g->data) : 0; }
EX I DeleteEnhMetaFile(U h) { return DeleteObject(h); }
EX U GetEnhMetaFileBits(U h, U size, uint8_t *out) {
  G *g = G_(h);
  if (!g || g->kind != G_EMF) return 0;
  if (!out) return g->size;
  memcpy(out, g->data, size < g->size ? size : g->size);
  return size < g->size ? size : g->size;
}
EX U GetEnhMetaFileHeader(U h, U size, uint8_t *out) {
  G *g = G_(h);
  U n = g && g->kind == G_EMF && g->size >= 8 ? *(U *)(g->data + 4) : 0;
  if (n > g->size) n = g->size;
  if (!out || !n) return n;
  memcpy(out, g->data, size < n ? size : n);
  return size < n ? size : n;
}
EX U GetEnhMetaFileDescription(U h, U size, void *out) { return 0; }
EX U GetEnhMetaFilePaletteEntries(U h, U n, void *out) { return 0; }
EX U GetWinMetaFileBits(U h, U size, void *out, I mode, U dc) { return GetEnhMetaFileBits(h, size, out); }
EX U SetWinMetaFileBits(U size, const void *bytes, U dc, const void *pict) { return SetEnhMetaFileBits(size, bytes); }
EX I PlayEnhMetaFile(U dc, U h, const RECT *r) { rec(dc, 1, r->l, r->t, r->r - r->l, r->b - r->t, NULL, 0); return 1; }

/* printing: there is no printer */
EX I StartDoc(U dc, const void *di) { return 0; }
EX I EndDoc(U dc) { return 0; }
EX I StartPage(U dc) { return 0; }
EX I EndPage(U dc) { return 0; }
EX I AbortDoc(U dc) { return 0; }
EX I SetAbortProc(U dc, void *f) { return 1; }

/* icons, cursors and bitmaps of the system; the program has no Win32 resources */
static U icon(I w, I h) { G *g; U i = gnew(G_ICON, &g); g->w = w; g->h = h; g->bpp = 32; g->stock = 1; return i; }
static I resid(intptr_t v) { uint64_t hi = (uint64_t)v >> 32; return (hi == 0 || hi == 0xFFFFFFFF) && (uint32_t)v < 0x10000 ? (I)(uint32_t)v : -1; }
static U sysres(int kind, I id) {
  static struct { int kind; I id; U h; } c[64];
  static int n;
  for (int i = 0; i < n; i++) if (c[i].kind == kind && c[i].id == id) return c[i].h;
  if (n == 64) return 0;
  c[n] = (typeof(c[0])){kind, id, kind == 0 ? newbmp(id == 32759 ? 52 : 16, id == 32759 ? 39 : 16, 1) : icon(32, 32)};
  if (kind == 0) G_(c[n].h)->stock = 1;
  return c[n++].h;
}
EX U LoadIcon(I inst, intptr_t name) { return inst || resid(name) < 0 ? 0 : sysres(1, resid(name)); }
EX U LoadCursor(I inst, I id) { return inst ? 0 : sysres(2, id); }
EX U LoadBitmap(I inst, I id) { return inst ? 0 : sysres(0, id); }
EX I LoadImage(I inst, intptr_t name, U type, I cx, I cy, U fl) {
  if (!(fl & 0x10) || resid(name) >= 0) return !inst && resid(name) >= 0 ? (I)sysres(type, resid(name)) : 0;
  FILE *f = fopen((const char *)name, "rb");
  uint8_t h[30] = {0};
  if (!f) return 0;
  size_t got = fread(h, 1, sizeof h, f);
  fclose(f);
  if (type == 0) return got == sizeof h && h[0] == 'B' && h[1] == 'M' ? (I)newbmp(*(I *)(h + 18), abs(*(I *)(h + 22)), *(uint16_t *)(h + 28)) : 0;
  return (I)icon(cx ? cx : 32, cy ? cy : 32);
}
EX U CopyIcon(U h) { G *g = G_(h); return g ? icon(g->w, g->h) : 0; }
EX I DestroyCursor(U h) { return 1; }
EX I DrawIcon(U dc, I x, I y, U h) { G *g = G_(h); rec(dc, 1, x, y, g ? g->w : 32, g ? g->h : 32, NULL, 0); return 1; }
EX I DrawIconEx(U dc, I x, I y, U h, I w, I hh, U step, U br, U fl) { G *g = G_(h); rec(dc, 1, x, y, w ? w : g ? g->w : 32, hh ? hh : g ? g->h : 32, NULL, 0); return 1; }
static U cursor;
EX U SetCursor(U h) { U o = cursor; cursor = h; return o; }
EX U GetCursor(void) { return cursor; }

/* comctl32 image lists: a size and a count of images */
typedef struct { int live; I cx, cy, n; U bk, bmp; } IL;
static IL *il;
static int nil, drag;
#define HIL0 0x03000000
static IL *L(I h) { h -= HIL0; return h >= 0 && h < nil && il[h].live ? &il[h] : NULL; }
EX void InitCommonControls(void) {}
EX I InitCommonControlsEx(const void *icc) { return 1; }
EX I ImageList_Create(I cx, I cy, U fl, I init, I grow) {
  il = realloc(il, (nil + 1) * sizeof *il);
  il[nil] = (IL){1, cx, cy, 0, 0xFFFFFFFF, 0};
  return HIL0 + nil++;
}
EX I ImageList_Destroy(I h) { IL *l = L(h); if (!l) return 0; l->live = 0; DeleteObject(l->bmp); return 1; }
EX I ImageList_GetImageCount(I h) { IL *l = L(h); return l ? l->n : 0; }
EX I ImageList_Add(I h, U bmp, U mask) {
  IL *l = L(h);
  G *b = G_(bmp);
  if (!l) return -1;
  int k = b && l->cx ? b->w / l->cx : 1;
  l->n += k < 1 ? 1 : k;
  return l->n - (k < 1 ? 1 : k);
}
EX I ImageList_ReplaceIcon(I h, I i, U ic) { IL *l = L(h); if (!l || i >= l->n) return -1; if (i < 0) i = l->n++; return i; }
EX I ImageList_Replace(I h, I i, U bmp, U mask) { IL *l = L(h); return l && i >= 0 && i < l->n; }
EX I ImageList_Remove(I h, I i) { IL *l = L(h); if (!l || i >= l->n) return 0; l->n = i < 0 ? 0 : l->n - 1; return 1; }
EX I ImageList_GetIconSize(I h, I *cx, I *cy) { IL *l = L(h); if (!l) return 0; *cx = l->cx; *cy = l->cy; return 1; }
EX I ImageList_SetIconSize(I h, I cx, I cy) { IL *l = L(h); if (!l) return 0; l->cx = cx; l->cy = cy; l->n = 0; return 1; }
EX U ImageList_GetBkColor(I h) { IL *l = L(h); return l ? l->bk : 0xFFFFFFFF; }
EX U ImageList_SetBkColor(I h, U c) { IL *l = L(h); U o = l ? l->bk : 0xFFFFFFFF; if (l) l->bk = c; return o; }
EX I ImageList_SetOverlayImage(I h, I i, I ov) { return L(h) != NULL; }
EX I ImageList_Draw(I h, I i, U dc, I x, I y, U st) { IL *l = L(h); if (!l || i < 0 || i >= l->n) return 0; rec(dc, 1, x, y, l->cx, l->cy, NULL, 0); return 1; }
EX I ImageList_DrawEx(I h, I i, U dc, I x, I y, I dx, I dy, U bk, U fg, U st) {
  IL *l = L(h);
  if (!l || i < 0 || i >= l->n) return 0;
  rec(dc, 1, x, y, dx ? dx : l->cx, dy ? dy : l->cy, NULL, 0);
  return 1;
}
EX U ImageList_GetIcon(I h, I i, U fl) { IL *l = L(h); return l && i >= 0 && i < l->n ? icon(l->cx, l->cy) : 0; }
EX I ImageList_GetImageInfo(I h, I i, IMAGEINFO *ii) {
  IL *l = L(h);
  if (!l || i < 0 || i >= l->n) return 0;
  G *b = G_(l->bmp);
  if (!b || b->w != l->cx * l->n) { DeleteObject(l->bmp); l->bmp = newbmp(l->cx * l->n, l->cy, 32); }
  *ii = (typeof(*ii)){l->bmp, 0, 0, 0, {i * l->cx, 0, (i + 1) * l->cx, l->cy}};
  return 1;
}
EX I ImageList_LoadImage(I inst, intptr_t name, I cx, I grow, U mask, U type, U fl) { return 0; }
EX I ImageList_Read(void *stream) { return 0; }
EX I ImageList_Write(I h, void *stream) { return 0; }
EX I ImageList_WriteEx(I h, U fl, void *stream) { return (I)0x80004001; }
EX I ImageList_BeginDrag(I h, I track, I dx, I dy) { drag = L(h) ? h : 0; return drag != 0; }
EX I ImageList_EndDrag(void) { drag = 0; return 1; }
EX I ImageList_DragEnter(U h, I x, I y) { return 1; }
EX I ImageList_DragLeave(U h) { return 1; }
EX I ImageList_DragMove(I x, I y) { return 1; }
EX I ImageList_DragShowNolock(I show) { return 1; }
EX I ImageList_GetDragImage(POINT *pt, POINT *hot) { if (pt) *pt = (POINT){0, 0}; if (hot) *hot = (POINT){0, 0}; return drag; }

/* uxtheme: present, but no visual style is active, so the program draws the classic way */
EX I _IsAppThemed(void) { return 0; }
EX I _IsThemeActive(void) { return 0; }
EX I _OpenThemeData(U hwnd, const char *cls) { return 0; }
EX I _CloseThemeData(I t) { return 0; }
EX I _DrawThemeBackground(I t, U dc, I part, I state, const RECT *r, const RECT *clip) { return 0; }
EX I _DrawThemeEdge(I t, U dc, I part, I state, const RECT *r, U edge, U fl, RECT *content) { if (content) *content = *r; return 0; }
EX I _DrawThemeIcon(I t, U dc, I part, I state, const RECT *r, I himl, I i) { return ImageList_Draw(himl, i, dc, r->l, r->t, 0) ? 0 : (I)0x80004005; }
EX I _DrawThemeParentBackground(U hwnd, U dc, const RECT *r) { return 0; }
EX I _DrawThemeText(I t, U dc, I part, I state, const char *s, I n, U fl, U fl2, const RECT *r) { RECT c = *r; dtext(dc, s, n, &c, fl); return 0; }
EX I _GetThemeBackgroundContentRect(I t, U dc, I part, I state, const RECT *r, RECT *out) { *out = *r; return 0; }
EX I _GetThemeSysBool(I t, I id) { return 0; }
EX U _GetThemeSysColor(I t, I id) { return GetSysColor(id); }
EX I _IsThemeBackgroundPartiallyTransparent(I t, I part, I state) { return 0; }
