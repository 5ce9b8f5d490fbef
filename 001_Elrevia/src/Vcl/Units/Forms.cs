/*
 * Window-level helpers and shared global state for the application, screen and hint machinery. The
 * static constructor seeds defaults, forces the class constructors of dependent units in a fixed
 * order and then calls InitializeUnit. Several pairs of methods pass data through static fields
 * rather than parameters. DisableTaskWindows and FindTopMostWindow set TaskActiveWindow, then the
 * thread-window enumeration callbacks DoDisableWindow and DoFindWindow read it and fill
 * TaskWindowList or TaskFirstWindow and TaskFirstTopMost. Hint support combines a WH_GETMESSAGE
 * hook, a polling thread stopped by HintDoneEvent and a timer callback; HookHintHooks installs
 * them and UnhookHintHooks tears them down. The remaining methods turn key and mouse flags into
 * TShiftState and walk control parent chains to find forms and hints.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units {
public sealed class Forms {
public static TApplication Application;
public static TScreen Screen;
[global::Elrevia.Delphi.TAliasType(typeof(THintWindow.THintWindowClass))]
public static THintWindow.THintWindowClass HintWindowClass;
public static bool SupportsLayeredWindowAttributes;
internal static bool FocusMessages;
/// <summary>
/// SendFocusMessage reads this counter before and after a sent message; SaveFocusState and
/// RestoreFocusState take a snapshot of it and put it back.
/// </summary>
internal static int FocusCount;
internal static int RM_TaskbarCreated;
/// <summary>
/// Window that the enumeration callbacks skip; DisableTaskWindows and FindTopMostWindow set it
/// before each enumeration.
/// </summary>
internal static uint TaskActiveWindow;
/// <summary>
/// DoFindWindow fills this and TaskFirstTopMost with the first non-topmost and the first topmost
/// candidate window; both stay zero until a match is found.
/// </summary>
internal static uint TaskFirstWindow;
internal static uint TaskFirstTopMost;
internal static bool DisablingWindows;
/// <summary>
/// Head of the singly linked list of windows that DoDisableWindow has disabled during the current
/// DisableTaskWindows call.
/// </summary>
internal static TaskWindow TaskWindowList;
internal static uint HintThreadID;
internal static THintDoneEvent HintDoneEvent;
internal static uint HintHook;
internal static int HintThread;
/// <summary>
/// These three callback delegates live in static readonly fields, which keeps them reachable for as
/// long as native code holds pointers to them.
/// </summary>
internal static readonly TFNTimerProc HintTimerDelegate;
internal static readonly TFNThreadStartRoutine HintThreadDelegate;
internal static readonly TFNHookProc HintHookDelegate;
internal static readonly uint[] MonitorDefaultFlags;
internal static int IdleTimerHandle;
internal static TFNTimerProc IdleTimerDelegate;
internal static bool AppVisible;
[global::System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
internal static extern int SendMessage([HWND()]uint hWnd, uint Msg, int wParam, int lParam);
[global::System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "DefWindowProc", CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
internal static extern int DefWindowProc([HWND()]uint hWnd, uint Msg, int wParam, int lParam);
[global::System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "CallWindowProc", CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
internal static extern int CallWindowProc(TFNWndProc lpPrevWndFunc, [HWND()]uint hWnd, uint Msg, int wParam, int lParam);
[global::System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "CallWindowProc", CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
internal static extern int CallWindowProc(global::System.IntPtr lpPrevWndFunc, [HWND()]uint hWnd, uint Msg, int wParam, int lParam);
/// <summary>
/// Runs once before first use. It seeds the shared fields and creates the callback delegates. It
/// then forces the listed units' class constructors in this order, so their state exists before
/// InitializeUnit registers callbacks with Classes.
/// </summary>
static Forms() {
HintWindowClass = THintWindow.THintWindowClass.Instance;
SupportsLayeredWindowAttributes = false;
FocusMessages = true;
FocusCount = 0;
TaskActiveWindow = 0;
TaskFirstWindow = 0;
TaskFirstTopMost = 0;
DisablingWindows = false;
TaskWindowList = null;
HintTimerDelegate = new TFNTimerProc(HintTimerProc);
HintThreadDelegate = new TFNThreadStartRoutine(HintMouseThread);
HintHookDelegate = new TFNHookProc(HintGetMsgHook);
MonitorDefaultFlags = new uint[] {
2u,
0u,
1u};
AppVisible = false;
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Imm).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MultiMon).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpIntfs).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Printers).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdActns).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysConst).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
InitializeUnit();
}
[return: TFocusState]
public static int SaveFocusState() {
int Result;
Result = FocusCount;
return Result;
}
public static void RestoreFocusState([TFocusState] int FocusState) {
FocusCount = FocusState;
}
/// <summary>
/// Adds or removes WS_EX_CLIENTEDGE (512) in the extended style (GWL_EXSTYLE, -20); a zero handle
/// does nothing. Example: Style 0x210 with ShowEdge true already has the bit, so the method returns
/// without any call. With ShowEdge false, Style &amp;= -513 clears only that bit and leaves 0x010.
/// </summary>
internal static void ShowMDIClientEdge(int ClientHandle, bool ShowEdge) {
int Style;
if (ClientHandle != 0) {
Style = Windows.GetWindowLong((uint)ClientHandle, -20);
if (ShowEdge) {
if ((Style & 512) != 0) {
return;
}
Style |= 512;
} else {
if ((Style & 512) == 0) {
return;
}
Style &= -513;
}
Windows.SetWindowLong((uint)ClientHandle, -20, Style);
// Flags 55 combine SWP_NOSIZE, SWP_NOMOVE, SWP_NOZORDER, SWP_NOACTIVATE and SWP_FRAMECHANGED, so
// only the frame is recalculated to show the new edge.
Windows.SetWindowPos((uint)ClientHandle, 0, 0, 0, 0, 0, 55);
}
}
/// <summary>
/// Tears down the application. It hides owned popups, cancels hints, destroys owned components and
/// frees the loaded library, then releases the icon, Screen and Mouse objects.
/// </summary>
internal static void DoneApplication() {
object FIcon;
object FStaticText;
object FProxy;
if (Application.Handle != 0) {
Windows.ShowOwnedPopups(Application.Handle, (LongBool)0);
}
Application.CancelHint();
Application.ShowHint = false;
Application.Destroying();
Application.DestroyComponents();
if (Application.FTestLib != 0) {
Windows.FreeLibrary(Application.FTestLib);
Application.FTestLib = 0;
}
if (Application.Handle != 0 && Application.FHandleCreated && Controls.NewStyleControls) {
// Message 128 (WM_SETICON) with wParam 1 and lParam 0 clears the big icon before FIcon is freed
// below.
SendMessage(Application.Handle, 128, 1, 0);
}
// FreeAndNil takes an object by ref, so each field passes through a local; the cast back then
// stores null in the field.
FIcon = Application.FIcon;
SysUtils.FreeAndNil(ref FIcon);
Application.FIcon = FIcon as TIcon;
FStaticText = Screen;
SysUtils.FreeAndNil(ref FStaticText);
Screen = FStaticText as TScreen;
FProxy = Controls.Mouse;
SysUtils.FreeAndNil(ref FProxy);
Controls.Mouse = FProxy as TMouse;
Application.UnhookMainWindow(new TWindowHook(Application.CheckIniChange));
}
/// <summary>
/// Enumeration callback for DisableTaskWindows. Each visible, enabled window other than
/// TaskActiveWindow is pushed onto the front of TaskWindowList and then disabled. Returning -1
/// (true) keeps the enumeration going.
/// </summary>
internal static LongBool DoDisableWindow([HWND()]uint Window, int Data) {
TaskWindow Item;
LongBool Result;
if (Window != TaskActiveWindow && (int)Windows.IsWindowVisible(Window) != 0 && (int)Windows.IsWindowEnabled(Window) != 0) {
Item = new TaskWindow();
Item.Next = TaskWindowList;
Item.Window = Window;
TaskWindowList = Item;
Windows.EnableWindow(Window, (LongBool)0);
}
Result = (LongBool)(-1);
return Result;
}
/// <summary>
/// Removes and dispatches every pending message 10 (WM_ENABLE) for this thread, using PM_REMOVE
/// (1), so queued enable changes are handled before windows are disabled.
/// </summary>
internal static void DispatchEnableMessages() {
tagMSG Msg;
while ((int)Windows.PeekMessage(out Msg, 0, 10, 10, 1) != 0) {
Windows.DispatchMessage(ref Msg);
}
}
/// <summary>
/// Disables every other visible, enabled window of the calling thread. It returns the list of those
/// windows, or null when none were disabled, for a later EnableTaskWindows call.
/// </summary>
public static object DisableTaskWindows([HWND()]uint ActiveWindow) {
object Result;
uint SaveActiveWindow;
TaskWindow SaveWindowList;
TFNWndEnumProc EnumFunc;
object exceptionMessage;
Result = 0;
DispatchEnableMessages();
// Saving the previous globals here and restoring them in finally lets calls nest without losing
// the outer call's state.
SaveActiveWindow = TaskActiveWindow;
SaveWindowList = TaskWindowList;
TaskActiveWindow = ActiveWindow;
TaskWindowList = null;
EnumFunc = new TFNWndEnumProc(DoDisableWindow);
try {
DisablingWindows = true;
try {
Windows.EnumThreadWindows(Windows.GetCurrentThreadId(), EnumFunc, 0);
Result = TaskWindowList;
} catch (global::System.Exception e) {
exceptionMessage = e is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
global::Elrevia.Delphi.Units.System.ExceptObject = exceptionMessage;
// On failure, the windows already disabled are enabled again before the exception propagates; the
// finally block still restores the saved globals.
EnableTaskWindows(TaskWindowList);
throw;
}
} finally {
DisablingWindows = false;
TaskWindowList = SaveWindowList;
TaskActiveWindow = SaveActiveWindow;
}
return Result;
}
/// <summary>
/// Walks the list returned by DisableTaskWindows and re-enables each entry that is still a window;
/// a null or non-TaskWindow argument does nothing.
/// </summary>
public static void EnableTaskWindows(object WindowList) {
TaskWindow TaskWindow;
TaskWindow = WindowList as TaskWindow;
if (TaskWindow != null) {
do {
if ((int)Windows.IsWindow(TaskWindow.Window) != 0) {
Windows.EnableWindow(TaskWindow.Window, (LongBool)(-1));
}
TaskWindow = TaskWindow.Next;
} while (TaskWindow != null);
}
}
/// <summary>
/// Enumeration callback for FindTopMostWindow. It skips TaskActiveWindow, the application window
/// and hidden or disabled windows. It records the first window without WS_EX_TOPMOST (8) and the
/// first window with it.
/// </summary>
internal static LongBool DoFindWindow([HWND()]uint Window, int Param) {
int Style;
LongBool Result;
if (Window != TaskActiveWindow && Window != Application.Handle && (int)Windows.IsWindowVisible(Window) != 0 && (int)Windows.IsWindowEnabled(Window) != 0) {
Style = Windows.GetWindowLong(Window, -20);
if ((Style & 8) == 0) {
if (TaskFirstWindow == 0) {
TaskFirstWindow = Window;
}
} else if (TaskFirstTopMost == 0) {
TaskFirstTopMost = Window;
}
}
Result = (LongBool)(-1);
return Result;
}
[return: HWND()]
internal static uint FindTopMostWindow([HWND()]uint ActiveWindow) {
uint Result;
TFNWndEnumProc EnumFunc;
TaskActiveWindow = ActiveWindow;
TaskFirstWindow = 0;
TaskFirstTopMost = 0;
EnumFunc = new TFNWndEnumProc(DoFindWindow);
Windows.EnumThreadWindows(Windows.GetCurrentThreadId(), EnumFunc, 0);
if (TaskFirstWindow != 0) {
Result = TaskFirstWindow;
} else {
Result = TaskFirstTopMost;
}
return Result;
}
/// <summary>
/// Sends Msg synchronously and returns true only when handling it left FocusCount unchanged.
/// </summary>
internal static bool SendFocusMessage([HWND()]uint Window, ushort Msg) {
int OldCount;
bool Result;
OldCount = FocusCount;
SendMessage(Window, Msg, 0, 0);
Result = FocusCount == OldCount;
return Result;
}
/// <summary>
/// Enumerates the thread's windows with TaskWindowSearch.CheckTaskWindow, bound to a search seeded
/// with the active window, and returns the Found flag it leaves.
/// </summary>
public static bool ForegroundTask() {
bool Result;
TFNWndEnumProc EnumFunc;
TaskWindowSearch CheckWindow = new TaskWindowSearch();
CheckWindow.FocusWnd = Windows.GetActiveWindow();
CheckWindow.Found = false;
EnumFunc = new TFNWndEnumProc(CheckWindow.CheckTaskWindow);
Windows.EnumThreadWindows(Windows.GetCurrentThreadId(), EnumFunc, 0);
Result = CheckWindow.Found;
return Result;
}
/// <summary>
/// Resolves a component name for Classes, which receives this method in InitializeUnit. Forms are
/// searched first, skipping inline ones, then data modules. Names are compared with CompareText,
/// and null means no match.
/// </summary>
internal static global::System.ComponentModel.Component FindGlobalComponent([global::System.Runtime.InteropServices.In] string Name) {
int I;
global::System.ComponentModel.Component Result;
for (I = 0; I < Screen.FormCount; ++I) {
Result = Screen.get_Forms(I);
if ((TComponentHelper.get_ComponentState(Result) & TComponentState.csInline) == 0 && SysUtils.CompareText(Name, TComponentHelper.get_Name(Result)) == 0) {
return Result;
}
}
for (I = 0; I < Screen.DataModuleCount; ++I) {
Result = Screen.get_DataModules(I);
if (SysUtils.CompareText(Name, TComponentHelper.get_Name(Result)) == 0) {
return Result;
}
}
Result = null;
return Result;
}
/// <summary>
/// Maps mouse-message key flags (MK_SHIFT 4, MK_CONTROL 8, MK_LBUTTON 1, MK_RBUTTON 2, MK_MBUTTON
/// 16) to TShiftState. Alt has no such flag, so it is read live from GetKeyState(VK_MENU), where a
/// negative result means down. Example: Keys 0x0D gives Shift, Ctrl and Left.
/// </summary>
public static TShiftState KeysToShiftState(ushort Keys) {
TShiftState Result;
Result = (TShiftState)0;
if ((Keys & 4) != 0) {
Result |= TShiftState.ssShift;
}
if ((Keys & 8) != 0) {
Result |= TShiftState.ssCtrl;
}
if ((Keys & 1) != 0) {
Result |= TShiftState.ssLeft;
}
if ((Keys & 2) != 0) {
Result |= TShiftState.ssRight;
}
if ((Keys & 16) != 0) {
Result |= TShiftState.ssMiddle;
}
if (Windows.GetKeyState(18) < 0) {
Result |= TShiftState.ssAlt;
}
return Result;
}
/// <summary>
/// Shift and Ctrl come from the live key state. Alt comes from bit 29 (0x20000000) of the key
/// message data, the context code set while Alt is held.
/// </summary>
public static TShiftState KeyDataToShiftState(int KeyData) {
TShiftState Result;
Result = (TShiftState)0;
if (Windows.GetKeyState(16) < 0) {
Result |= TShiftState.ssShift;
}
if (Windows.GetKeyState(17) < 0) {
Result |= TShiftState.ssCtrl;
}
if ((KeyData & 536870912) != 0) {
Result |= TShiftState.ssAlt;
}
return Result;
}
/// <summary>
/// Tests the high bit (128) of the entries for VK_SHIFT, VK_CONTROL, VK_MENU, VK_LBUTTON,
/// VK_RBUTTON and VK_MBUTTON, so the array needs at least 19 entries.
/// </summary>
public static TShiftState KeyboardStateToShiftState([global::System.Runtime.InteropServices.In] byte[] KeyboardState) {
TShiftState Result;
Result = (TShiftState)0;
if ((KeyboardState[16] & 128) != 0) {
Result |= TShiftState.ssShift;
}
if ((KeyboardState[17] & 128) != 0) {
Result |= TShiftState.ssCtrl;
}
if ((KeyboardState[18] & 128) != 0) {
Result |= TShiftState.ssAlt;
}
if ((KeyboardState[1] & 128) != 0) {
Result |= TShiftState.ssLeft;
}
if ((KeyboardState[2] & 128) != 0) {
Result |= TShiftState.ssRight;
}
if ((KeyboardState[4] & 128) != 0) {
Result |= TShiftState.ssMiddle;
}
return Result;
}
/// <summary>
/// Fills a 256-byte buffer from GetKeyboardState and converts it with the array overload.
/// </summary>
public static TShiftState KeyboardStateToShiftState() {
TShiftState Result;
byte[] KeyState = new byte[256];
Windows.GetKeyboardState(KeyState);
Result = KeyboardStateToShiftState(KeyState);
return Result;
}
/// <summary>
/// True when the character for VK matches the hotkey that Menus.GetHotkey finds in Str, ignoring
/// case.
/// </summary>
public static bool IsAccel(ushort VK, [global::System.Runtime.InteropServices.In] string Str) {
bool Result;
Result = SysUtils.CompareText(global::Elrevia.Delphi.Units.System.UCharToStr((char)VK), Menus.GetHotkey(Str)) == 0;
return Result;
}
/// <summary>
/// Walks up the Parent links. With TopForm it climbs to the root and returns it only if that is a
/// form; otherwise it stops at the nearest form. At design time TopForm is forced to false.
/// Example: for a button in a form parented inside another form, TopForm true gives the outer form
/// and false gives the inner one.
/// </summary>
public static TCustomForm GetParentForm(TControl Control, [global::System.Runtime.InteropServices.DefaultParameterValue(true)] bool TopForm) {
TCustomForm Result;
if ((TComponentHelper.get_ComponentState(Control) & TComponentState.csDesigning) != 0) {
TopForm = false;
}
while ((TopForm || !(Control is TCustomForm)) && Control.Parent != null) {
Control = Control.Parent;
}
if (Control is TCustomForm) {
Result = Control as TCustomForm;
} else {
Result = null;
}
return Result;
}
/// <summary>
/// Works like GetParentForm but raises EInvalidOperation, naming the control, when no form is
/// found.
/// </summary>
public static TCustomForm ValidParentForm(TControl Control, [global::System.Runtime.InteropServices.DefaultParameterValue(true)] bool TopForm) {
TCustomForm Result;
Result = GetParentForm(Control, TopForm);
if (Result == null) {
throw EInvalidOperation.CreateFmt(EInvalidOperation.EInvalidOperationClass.Instance, global::Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SParentRequired"), new object[] { Control.Name });
}
return Result;
}
[return: HWND()]
internal static uint GetNonToolWindowPopupParent([HWND()]uint WndParent) {
uint Result;
Result = Windows.GetParent(WndParent);
while (Result != 0 && (Windows.GetWindowLong(Result, -20) & 128) == 128) {
Result = Windows.GetParent(Result);
}
if (Result == 0) {
if (Application.MainForm != null && (Windows.GetWindowLong(Application.MainForm.Handle, -20) & 128) == 0) {
Result = Application.MainForm.Handle;
} else {
Result = Application.Handle;
}
}
return Result;
}
/// <summary>
/// Finds the control's top ancestor or nearest form and sends it Msg, unless that is Form itself; a
/// null control does nothing.
/// </summary>
internal static void DoNestedActivation(uint Msg, TWinControl Control, TCustomForm Form) {
if (Control != null) {
while (!(Control.Parent == null || Control is TCustomForm)) {
Control = Control.Parent;
}
if (Control != null && !object.Equals((object)Control, (object)Form)) {
SendMessage(Control.Handle, Msg, 0, 0);
}
}
}
/// <summary>
/// Writes the structure size into the first field (cbSize) of an unmanaged buffer, as
/// SPI_GETNONCLIENTMETRICS (41) requires. It copies the result into NCM only on success, so NCM is
/// unchanged on failure. The buffer is freed in every case.
/// </summary>
public static bool GetNonClientMetrics(ref tagNONCLIENTMETRICS NCM) {
int Size;
global::System.IntPtr SizePtr;
bool Result;
Result = false;
Size = global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagNONCLIENTMETRICS));
SizePtr = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(Size);
try {
global::System.Runtime.InteropServices.Marshal.WriteInt32(SizePtr, Size);
if ((int)Windows.SystemParametersInfo(41, (uint)Size, SizePtr, 0) != 0) {
NCM = (tagNONCLIENTMETRICS)global::System.Runtime.InteropServices.Marshal.PtrToStructure(SizePtr, typeof(tagNONCLIENTMETRICS));
Result = true;
}
} finally {
global::System.Runtime.InteropServices.Marshal.FreeHGlobal(SizePtr);
}
return Result;
}
/// <summary>
/// Returns the first non-empty Hint found going up the parent chain, or an empty string when there
/// is none or Control is null.
/// </summary>
internal static string GetHint(TControl Control) {
string Result;
if (Control != null) {
do {
if (global::Elrevia.Delphi.Units.System.DynStringCmp(Control.Hint, "") == 0) {
Control = Control.Parent;
} else {
Result = Control.Hint;
return Result;
}
} while (Control != null);
}
Result = "";
return Result;
}
/// <summary>
/// Returns the nearest control, itself included, that has ShowHint set; returns null when there is
/// none or when that control is being designed.
/// </summary>
internal static TControl GetHintControl(TControl Control) {
TControl Result;
Result = Control;
while (Result != null && !Result.ShowHint) {
Result = Result.Parent;
}
if (Result != null && (TComponentHelper.get_ComponentState(Result) & TComponentState.csDesigning) != 0) {
Result = null;
}
return Result;
}
/// <summary>
/// Timer callback. Exceptions go to Application.HandleException with ExceptObject set for the
/// duration, so none reach the native caller.
/// </summary>
internal static void HintTimerProc([HWND()]uint Wnd, uint Msg, uint TimerID, uint SysTime) {
object Exception;
if (Application != null) {
try {
Application.HintTimerExpired();
} catch (global::System.Exception E) {
Exception = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
global::Elrevia.Delphi.Units.System.ExceptObject = Exception;
Application.HandleException(Application);
global::Elrevia.Delphi.Units.System.ExceptObject = null;
}
}
}
/// <summary>
/// Runs on its own thread. Every 100 ms until HintDoneEvent is signalled (258 is WAIT_TIMEOUT), it
/// cancels the hint if the cursor is no longer over a VCL window. It records HintThreadID so
/// UnhookHintHooks does not wait on this thread from inside it.
/// </summary>
internal static uint HintMouseThread(global::System.IntPtr Param) {
uint Result;
TPoint P;
HintThreadID = Windows.GetCurrentThreadId();
while (Windows.WaitForSingleObject(HintDoneEvent.Handle, 100) == 258) {
if (Application != null && Application.FHintControl != null) {
Windows.GetCursorPos(out P);
if (Controls.FindVCLWindow(P) == null) {
Application.CancelHint();
}
}
}
Result = 0;
return Result;
}
/// <summary>
/// WH_GETMESSAGE hook. It calls the next hook first, then, for nCode &gt;= 0, copies the MSG that
/// LParam points to and passes it to Application.IsHintMsg.
/// </summary>
internal static int HintGetMsgHook(int nCode, int wParam, int LParam) {
int Result;
tagMSG P1;
Result = Windows.CallNextHookEx(HintHook, nCode, wParam, LParam);
if (nCode >= 0 && Application != null) {
P1 = (tagMSG)global::System.Runtime.InteropServices.Marshal.PtrToStructure((global::System.IntPtr)LParam, typeof(tagMSG));
Application.IsHintMsg(ref P1);
}
return Result;
}
/// <summary>
/// Installs the hook (type 3, WH_GETMESSAGE, on this thread), the done event and the polling
/// thread, each only if not already present; nothing happens once Application.FRunning is set.
/// </summary>
internal static void HookHintHooks() {
uint DW;
if (!Application.FRunning) {
if (HintHook == 0) {
HintHook = Windows.SetWindowsHookEx(3, HintHookDelegate, 0, Windows.GetCurrentThreadId());
}
if (HintDoneEvent == null) {
HintDoneEvent = new THintDoneEvent();
}
if (HintThread == 0) {
HintThread = Windows.CreateThread(global::System.IntPtr.Zero, 1000, HintThreadDelegate, global::System.IntPtr.Zero, 0, out DW);
}
}
}
/// <summary>
/// Removes the hook, signals the thread to stop and waits for it unless called on that thread, then
/// closes its handle; HintDoneEvent itself is kept.
/// </summary>
internal static void UnhookHintHooks() {
if (HintHook != 0) {
Windows.UnhookWindowsHookEx(HintHook);
}
HintHook = 0;
if (HintThread != 0) {
Windows.SetEvent(HintDoneEvent.Handle);
if (Windows.GetCurrentThreadId() != HintThreadID) {
Windows.WaitForSingleObject(HintThread, uint.MaxValue);
}
Windows.CloseHandle(HintThread);
HintThread = 0;
}
}
/// <summary>
/// Reads SPI_GETANIMATION (72); true when minimize and restore animation is on, false if the call
/// fails.
/// </summary>
internal static unsafe bool GetAnimation() {
bool Result;
tagANIMATIONINFO Info = default(tagANIMATIONINFO);
Info.cbSize = (uint)sizeof(tagANIMATIONINFO);
if ((int)Windows.SystemParametersInfo(72, (uint)sizeof(tagANIMATIONINFO), ref Info, 0) != 0) {
Result = Info.iMinAnimate != 0;
} else {
Result = false;
}
return Result;
}
/// <summary>
/// Applies SPI_SETANIMATION (73) with iMinAnimate -1 for true and 0 for false; fWinIni 0 leaves the
/// user profile unwritten.
/// </summary>
internal static unsafe void SetAnimation(bool Value) {
tagANIMATIONINFO Info;
Info.cbSize = (uint)sizeof(tagANIMATIONINFO);
Info.iMinAnimate = -(Value ? 1 : 0);
Windows.SystemParametersInfo(73, (uint)sizeof(tagANIMATIONINFO), ref Info, 0);
}
/// <summary>
/// Shows the window with animation turned off, and turns animation back on afterwards only if it
/// was on before.
/// </summary>
internal static void ShowWinNoAnimate([HWND()]uint Handle, int CmdShow) {
bool SaveAnimation;
SaveAnimation = GetAnimation();
if (SaveAnimation) {
SetAnimation(false);
}
Windows.ShowWindow(Handle, CmdShow);
if (SaveAnimation) {
SetAnimation(true);
}
}
/// <summary>
/// One-shot idle timer: it is killed and IdleTimerHandle set to 0 before DoActionIdle runs.
/// Exceptions go to HandleException.
/// </summary>
internal static void IdleTimerProc([HWND()]uint Wnd, uint Msg, uint TimerID, uint SysTime) {
object Exception;
if (Application != null) {
try {
Windows.KillTimer(0, (uint)IdleTimerHandle);
IdleTimerHandle = 0;
Application.DoActionIdle();
} catch (global::System.Exception E) {
Exception = E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
global::Elrevia.Delphi.Units.System.ExceptObject = Exception;
Application.HandleException(Application);
global::Elrevia.Delphi.Units.System.ExceptObject = null;
}
}
}
/// <summary>
/// SupportsLayeredWindowAttributes becomes true only if user32.dll exports
/// SetLayeredWindowAttributes; it stays false when the module handle is 0.
/// </summary>
internal static void InitProcs() {
int Handle;
Handle = Windows.GetModuleHandle("user32.dll");
if (Handle != 0) {
SupportsLayeredWindowAttributes = Windows.GetProcAddress(Handle, "SetLayeredWindowAttributes") != global::System.IntPtr.Zero;
}
}
/// <summary>
/// Called last by the static constructor. It stores the registered TaskbarCreated message id and
/// hands FindGlobalComponent to Classes.
/// </summary>
public static void InitializeUnit() {
InitProcs();
RM_TaskbarCreated = (int)Windows.RegisterWindowMessage("TaskbarCreated");
Classes.RegisterFindGlobalComponentProc(new TFindGlobalComponent(FindGlobalComponent));
IdleTimerHandle = 0;
}
}
}
