using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
// Types of the Forms unit that TApplication and its callers name (the event types moved here from
// __Insfile.cs and Cust.Streams.TOwnerDrawState.cs).
public delegate void TExceptionEvent(object Sender, System.Exception E);

public delegate void TGetHandleEvent([HWND] ref uint Handle);

public delegate void TIdleEvent(object Sender, ref bool Done);

public delegate void TMessageEvent(ref Elrevia.Vcl.tagMSG Msg, ref bool Handled);

/// <summary>
/// Result is passed by ref, so the handler can overwrite the value that is returned for the
/// setting change.
/// </summary>
public delegate void TSettingChangeEvent(object Sender, int Flag, string Section, ref int Result);

public delegate void TShortCutEvent(ref Elrevia.Vcl.TWMKey Msg, ref bool Handled);

/// <summary>
/// All three parameters are by ref: the handler can change the hint text, cancel it through
/// CanShow, or adjust HintInfo.
/// </summary>
public delegate void TShowHintEvent(ref string HintStr, ref bool CanShow, ref Elrevia.Vcl.THintInfo HintInfo);

/// <summary>
/// A hook on the application window's procedure; true claims the message.
/// </summary>
public delegate bool TWindowHook(ref TMessage Message);

public enum TPopupMode : byte
{
    pmNone = (byte) 0,
    pmAuto = (byte) 1,
    pmExplicit = (byte) 2,
}

/// <summary>
/// What the pending hint timer does when it fires: show the hint or hide it.
/// </summary>
public enum TTimerMode : byte
{
	tmShow = 0,
	tmHide = 1
}

/// <summary>
/// The hint that ActivateHint is about to show. The control edits it in CM_HINTSHOW and
/// OnShowHint after it; positions are in screen coordinates except CursorRect and CursorPos, which
/// are in the control's client coordinates.
/// </summary>
public struct THintInfo
{
	public TControl HintControl;
	[TAliasType(typeof(THintWindow.HintWindowMetaclass))]
	public THintWindow.HintWindowMetaclass HintWindowClass;
	public TPoint HintPos;
	public int HintMaxWidth;
	public TColor HintColor;
	public TRect CursorRect;
	public TPoint CursorPos;
	public int ReshowTimeout;
	public int HideTimeout;
	public string HintStr;
	public object HintData;
}

/// <summary>
/// The action that Application.Hint sends along the action chain when no OnHint handler takes a
/// new hint, for a control that shows hints; it stays enabled without a handler.
/// </summary>
[TUnitName("Elrevia.Vcl.StdActns")]
public class THintAction : TCustomAction
{
	public THintAction(Component AOwner) : base(AOwner)
	{
		DisableIfNoHandler = false;
	}
}

/// <summary>
/// A form registered by AddPopupForm: FormID -1 marks a free slot.
/// </summary>
public struct TPopupForm
{
	public int FormID;
	public TCustomForm Form;
	public bool WasPopup;
}

/// <summary>
/// The locals of DoNormalizeTopMosts: collects into the application's FTopMostList the topmost
/// windows that the application window owns; the main form's window only with IncludeMain.
/// </summary>
internal class TopMostEnumerator
{
	[HWND] public uint TopWindow;
	public bool IncludeMain;

	public LongBool GetTopMostWindows([HWND] uint Handle, int Info)
	{
		TApplication App = Elrevia.Vcl.Units.Forms.Application;
		if (Elrevia.Vcl.Units.Windows.GetWindow(Handle, 4u) == App.Handle && (Elrevia.Vcl.Units.Windows.GetWindowLong(Handle, -20) & 8) != 0 &&
			(IncludeMain || App.MainForm == null || !App.MainForm.HandleAllocated() || Handle != App.MainForm.Handle))
			App.FTopMostList.Add(Handle);
		return (LongBool)(-1);
	}
}

/// <summary>
/// The locals of DoShowOwnedPopups: collects into the application's FPopupOwners each window of
/// this thread that owns a visible popup, once.
/// </summary>
internal class PopupOwnerEnumerator
{
	public LongBool GetPopupOwnerWindows([HWND] uint Handle, int Info)
	{
		uint Owner = Elrevia.Vcl.Units.Windows.GetWindow(Handle, 4u);
		uint ProcessId;
		TList Owners = Elrevia.Vcl.Units.Forms.Application.FPopupOwners;
		if (Owner != 0u && (int)Elrevia.Vcl.Units.Windows.IsWindowVisible(Handle) != 0 &&
			Elrevia.Vcl.Units.Windows.GetWindowThreadProcessId(Owner, out ProcessId) == Elrevia.Vcl.Units.Windows.GetCurrentThreadId() &&
			Owners.IndexOf(Owner) < 0)
			Owners.Add(Owner);
		return (LongBool)(-1);
	}
}
}
