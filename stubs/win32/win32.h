/* Shared declarations of the Win32 stand-in (see win32.c for what it is).
   Struct layouts follow Windows with the widths the C# declarations give them on a 64-bit
   machine: window, GDI, menu and module handles are 32-bit; WPARAM, LPARAM, LRESULT and the
   *_PTR integers are 32-bit ints; strings, buffers, procedures and HTREEITEM are pointers. */
#ifndef W32_H
#define W32_H
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EX __attribute__((visibility("default")))
#define SCRW 1280
#define SCRH 1024
#define DESK 0x10000u
#define MAKEL(a, b) ((I)(((U)(b) << 16) | ((U)(a) & 0xFFFF)))
typedef uint32_t U;
typedef int32_t I;
typedef int (*WNDPROC)(U, U, I, I);

typedef struct { I l, t, r, b; } RECT;
typedef struct { I x, y; } POINT;
typedef struct { I cx, cy; } SIZE;
typedef struct { U hwnd, message; I wParam, lParam; U time; POINT pt; } MSG;
typedef struct { U style; WNDPROC proc; I cbCls, cbWnd, hInst; U hIcon, hCursor, hbr; const char *menu, *name; } WNDCLASS;
typedef struct { void *params; I hInst; U hMenu, hwndParent; I cy, cx, y, x, style; const char *name, *cls; U exStyle; } CREATESTRUCT;
typedef struct { U hwnd, after; I x, y, cx, cy; U flags; } WINDOWPOS;
typedef struct { U hdc; I fErase; RECT rc; I fRestore, fIncUpdate; uint8_t res[32]; } PAINTSTRUCT;
typedef struct { U hwndFrom; I idFrom, code; } NMHDR;
typedef struct { U mask; intptr_t hItem; U state, stateMask; char *text; I cchTextMax, image, selImage, children, lParam; } TVITEM;
typedef struct { I height, width, esc, orient, weight; uint8_t italic, underline, strike, charset, outp, clipp, quality, pitch; char face[32]; } LOGFONT;
typedef struct { I height, ascent, descent, intLead, extLead, aveW, maxW, weight, overhang, aspX, aspY;
  uint8_t first, last, deflt, brk, italic, underline, strike, pitch, charset; } TEXTMETRIC;

enum { WM_CREATE = 1, WM_DESTROY, WM_MOVE, WM_SIZE = 5, WM_ACTIVATE, WM_SETFOCUS, WM_KILLFOCUS, WM_ENABLE = 0xA,
  WM_SETTEXT = 0xC, WM_GETTEXT, WM_GETTEXTLENGTH, WM_PAINT, WM_CLOSE, WM_QUIT = 0x12, WM_ERASEBKGND = 0x14,
  WM_SHOWWINDOW = 0x18, WM_GETMINMAXINFO = 0x24, WM_DRAWITEM = 0x2B, WM_SETFONT = 0x30, WM_GETFONT,
  WM_WINDOWPOSCHANGING = 0x46, WM_WINDOWPOSCHANGED, WM_NOTIFY = 0x4E, WM_NCCREATE = 0x81, WM_NCDESTROY,
  WM_NCCALCSIZE, WM_NCHITTEST, WM_NCACTIVATE = 0x86, WM_COMMAND = 0x111, WM_SYSCOMMAND, WM_TIMER, WM_INITMENU = 0x116,
  WM_INITMENUPOPUP, WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN, WM_LBUTTONUP };
#define WS_CHILD 0x40000000u
#define WS_VISIBLE 0x10000000u
#define WS_DISABLED 0x08000000u
#define WS_MINIMIZE 0x20000000u
#define WS_MAXIMIZE 0x01000000u
#define WS_CAPTION 0x00C00000u
#define WS_BORDER 0x00800000u
#define WS_THICKFRAME 0x00040000u
#define WS_VSCROLL 0x00200000u
#define WS_HSCROLL 0x00100000u
enum { SWP_NOSIZE = 1, SWP_NOMOVE = 2, SWP_NOZORDER = 4, SWP_NOACTIVATE = 0x10, SWP_FRAMECHANGED = 0x20,
  SWP_SHOWWINDOW = 0x40, SWP_HIDEWINDOW = 0x80 };

/* windows */
enum { K_NONE, K_BUTTON, K_EDIT, K_STATIC, K_LIST, K_COMBO, K_TREE, K_CTRL };
typedef struct { char *text; I data, sel; } Item;
typedef struct TItem { I h, parent, image, selImage, state, lParam, children; char *text; } TItem;
typedef struct { I kind; I x, y, w, h; char *text; } Rec;     /* kind 0 text, 1 bitmap */
typedef struct { Rec *r; int n; } Recs;
typedef struct { I min, max, page, pos; } SBar;
typedef struct Cls { char *name; WNDPROC proc; U style, hIcon, hCursor, hbr; I hInst, cbWnd, sys; char *menu; } Cls;
typedef struct Wnd {
  int live, kind; U self; Cls *cls; char *text; U style, ex, parent, owner, menu, sysmenu, font; I id;
  I x, y, w, h, ih; RECT nc, normal; double z; WNDPROC proc; I user, extra[16];
  int invalid, erase, pressed, check, modified; I selS, selE, cur, top; U thread;
  Item *items; int nitems; TItem *tv; int ntv; SBar sb[2]; Recs recs;
} Wnd;

extern U g_focus, g_active, g_capture, g_thread;
extern POINT g_cursor;
EX I DefWindowProc(U h, U m, I wp, I lp);
EX I DestroyWindow(U h);
EX I ShowWindow(U h, I cmd);
EX I SetWindowPos(U h, U after, I x, I y, I cx, I cy, U fl);
EX U SetFocus(U h);
EX U SetActiveWindow(U h);
EX I InvalidateRect(U h, const RECT *r, I erase);
EX U BeginPaint(U h, PAINTSTRUCT *ps);
EX I EndPaint(U h, const PAINTSTRUCT *ps);
EX I GetClientRect(U h, RECT *r);
EX I IsWindowVisible(U h);
EX I IsChild(U p, U h);
EX U GetSysColorBrush(I i);
EX U GetSysColor(I i);
EX U CreateSolidBrush(U c);
EX I DestroyMenu(U h);
EX void PostQuitMessage(I code);
EX U SetCapture(U h);
EX I ReleaseCapture(void);
EX I SetCursorPos(I x, I y);
EX I ClientToScreen(U h, POINT *p);
EX I UpdateWindow(U h);
EX I SendMessage(U h, U m, I wp, I lp);
EX U GetWindow(U h, U cmd);
EX I GetWindowRect(U h, RECT *r);
EX U CreateWindowEx(U ex, const char *cls, const char *name, U style, I x, I y, I cx, I cy, U parent, U menu, I hinst, void *param);
EX U GetTickCount(void);
EX U GetCurrentThreadId(void);
void regsys(const char *name, WNDPROC p);
int pending(int *next);
void qwait(int ms);
Wnd *W(U h);
int send(U h, U msg, I wp, I lp);
int callproc(WNDPROC p, U h, U msg, I wp, I lp);
void post(U h, U msg, I wp, I lp);
void *lalloc(size_t n);
size_t lmark(void);
void lreset(size_t m);
I LP(const void *p);
void *P(I v);
int puttext(char *dst, int max, const char *src);
char *sdup(const char *s);
int ieq(const char *a, const char *b);
void getrect(Wnd *w, RECT *r);         /* window rectangle in screen coordinates */
void clientorg(U h, POINT *p);          /* client origin in screen coordinates */
U childat(U parent, int i);             /* i-th child in z order, 0 when none */
Wnd *findwin(const char *text, int toponly);
void nccalc(U style, U ex, int menu, RECT *r);
void sysprocs_init(void);
void notify(Wnd *w, int code, void *nm, size_t size);
void setsel(Wnd *w, int i, int notifyparent);
void tv_select(Wnd *w, I item, int action);
const char *tv_text(Wnd *w, TItem *t, char *buf, int n);

/* gdi */
void rec_add(Recs *rs, int kind, I x, I y, I w, I h, const char *text, int n);
void recs_clear(Recs *rs);
U dc_new(U hwnd);
void dc_free(U dc);
void textsize(U font, const char *s, int n, SIZE *sz);
int tmheight(U font);
U stockfont(void);
/* menus */
void menu_dump(U menu);
int menu_choose(U hwnd, U menu, const char *path, int post);
void menu_free(U m);
/* user stand-in */
void idle_wait(void);
const char *script_peek(void);
const char *script_take(const char *verb);
void dump(void);
int utf8len(const char *s, int bytes);
int utf8bytes(const char *s, int chars);
#endif
