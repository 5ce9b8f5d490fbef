/*
 * Enums, subranges, event delegates and the window-creation record that the Controls classes and
 * their callers share. In TAnchors and TBevelEdges, each flag is 1 shifted left by the ordinal of
 * the matching member of the plain enum, so akRight (ordinal 2) is 0x4. A subrange enum declares
 * only MinValue and MaxValue, and its TUInt32Subrange or TInt32Subrange attribute repeats those
 * bounds; a value between them is a plain cast. A ref parameter in a delegate lets a handler
 * rewrite a value or a flag, and the caller reads the new value back after the call.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
// Types of the Controls unit that its classes and their callers name.
public interface IWinControl
{
	void SelectNext(TWinControl CurControl, bool GoForward, bool CheckTabStop);
	/// <summary>
	/// Params comes by ref, so an implementer edits the caller's record in place instead of
	/// returning a new one.
	/// </summary>
	void CreateParams(ref TCreateParams Params);
	void FocusChanged(TWinControl NewFocusControl);
}
public enum TAlign : byte
{
	alNone = 0,
	alTop = 1,
	alBottom = 2,
	alLeft = 3,
	alRight = 4,
	alClient = 5,
	alCustom = 6
}
public delegate bool TAlignInsertBeforeEvent(TWinControl Sender, TControl C1, TControl C2);
public enum TAnchorKind : byte
{
	akLeft = 0,
	akTop = 1,
	akRight = 2,
	akBottom = 3
}
/// <summary>
/// Only the low four bits of the byte are defined, one per TAnchorKind; a value above 0xF carries
/// bits that name no anchor.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TAnchorKind))]
public enum TAnchors : byte
{
	akLeft = 0x1,
	akTop = 0x2,
	akRight = 0x4,
	akBottom = 0x8
}
public enum TBevelCut : byte
{
	bvNone = 0,
	bvLowered = 1,
	bvRaised = 2,
	bvSpace = 3
}
public enum TBevelEdge : byte
{
	beLeft = 0,
	beTop = 1,
	beRight = 2,
	beBottom = 3
}
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TBevelEdge))]
public enum TBevelEdges : byte
{
	/// <summary>
	/// Same bit layout as TAnchors: beLeft (ordinal 0) is 0x1 and beBottom (ordinal 3) is 0x8.
	/// </summary>
	beLeft = 0x1,
	beTop = 0x2,
	beRight = 0x4,
	beBottom = 0x8
}
public enum TBevelKind : byte
{
	bkNone = 0,
	bkTile = 1,
	bkSoft = 2,
	bkFlat = 3
}
/// <summary>
/// The underlying type is uint, but the upper bound is int.MaxValue (2147483647), so every allowed
/// value also fits a signed 32-bit integer. Width 0 lies outside this range, unlike TBorderWidth
/// below, whose range starts at 0.
/// </summary>
[Elrevia.Delphi.TSubrange]
[Elrevia.Delphi.TUInt32Subrange(1, 2147483647, typeof(uint))]
public enum TBevelWidth : uint
{
	MinValue = 1,
	MaxValue = 2147483647
}
[Elrevia.Delphi.TSubrange]
[Elrevia.Delphi.TUInt32Subrange(0, 2147483647, typeof(uint))]
public enum TBorderWidth : uint
{
	MinValue = 0,
	MaxValue = 2147483647
}
/// <summary>
/// NewWidth, NewHeight and Resize all come in by ref, so a handler can replace the proposed size or
/// the Resize flag, and the caller sees the new values.
/// </summary>
public delegate void TCanResizeEvent(object Sender, ref int NewWidth, ref int NewHeight, ref bool Resize);
/// <summary>
/// All four limits are by ref, so a handler tightens or loosens them in place rather than returning
/// them.
/// </summary>
public delegate void TConstrainedResizeEvent(object Sender, ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight);
[Elrevia.Delphi.TSubrange]
[Elrevia.Delphi.TUInt32Subrange(0, 2147483647, typeof(uint))]
public enum TConstraintSize : uint
{
	MinValue = 0,
	MaxValue = 2147483647
}
/// <summary>
/// Handled is by ref, so it reports the handler's decision back to the caller; MousePos arrives by
/// value.
/// </summary>
public delegate void TContextPopupEvent(object Sender, Elrevia.Vcl.TPoint MousePos, ref bool Handled);
/// <summary>
/// Fifteen one-bit flags, 0x1 through 0x4000, in a ushort; the top bit 0x8000 is not assigned.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.ControlStateFlags))]
public enum TControlState : ushort
{
	csLButtonDown = 0x1,
	csClicked = 0x2,
	csPalette = 0x4,
	csReadingState = 0x8,
	csAlignmentNeeded = 0x10,
	csFocusing = 0x20,
	csCreating = 0x40,
	csPaintCopy = 0x80,
	csCustomPaint = 0x100,
	csDestroyingHandle = 0x200,
	csDocking = 0x400,
	csDesignerHide = 0x800,
	csPanning = 0x1000,
	csRecreating = 0x2000,
	csAligning = 0x4000
}
/// <summary>
/// Twenty-one one-bit flags, 0x1 through 0x100000, which is more than 16 bits and needs the uint
/// base; the bits above 0x100000 are not assigned.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.ControlStyleFlags))]
public enum TControlStyle : uint
{
	csAcceptsControls = 0x1,
	csCaptureMouse = 0x2,
	csDesignInteractive = 0x4,
	csClickEvents = 0x8,
	csFramed = 0x10,
	csSetCaption = 0x20,
	csOpaque = 0x40,
	csDoubleClicks = 0x80,
	csFixedWidth = 0x100,
	csFixedHeight = 0x200,
	csNoDesignVisible = 0x400,
	csReplicatable = 0x800,
	csNoStdEvents = 0x1000,
	csDisplayDragImage = 0x2000,
	csReflector = 0x4000,
	csActionClient = 0x8000,
	csMenuEvents = 0x10000,
	csNeedsBorderPaint = 0x20000,
	csParentBackground = 0x40000,
	csPannable = 0x80000,
	csAlignWithMargins = 0x100000
}
public enum TDockOrientation : byte
{
	doNoOrient = 0,
	doHorizontal = 1,
	doVertical = 2
}
public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
public enum TDragKind : byte
{
	dkDrag = 0,
	dkDock = 1
}
public enum TDragMessage : byte
{
	dmDragEnter = 0,
	dmDragLeave = 1,
	dmDragMove = 2,
	dmDragDrop = 3,
	dmDragCancel = 4,
	dmFindTarget = 5
}
public enum TDragMode : byte
{
	dmManual = 0,
	dmAutomatic = 1
}
/// <summary>
/// Accept is the handler's answer for the point X, Y at the given drag State; it comes back to the
/// caller through the ref.
/// </summary>
public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, Elrevia.Vcl.TDragState State, ref bool Accept);
public enum TDragState : byte
{
	dsDragEnter = 0,
	dsDragLeave = 1,
	dsDragMove = 2
}
public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
public delegate void TGetSiteInfoEvent(object Sender, TControl DockClient, ref Elrevia.Vcl.TRect InfluenceRect, Elrevia.Vcl.TPoint MousePos, ref bool CanDock);
public enum TImeMode : byte
{
	imDisable = 0,
	imClose = 1,
	imOpen = 2,
	imDontCare = 3,
	imSAlpha = 4,
	imAlpha = 5,
	imHira = 6,
	imSKata = 7,
	imKata = 8,
	imChinese = 9,
	imSHanguel = 10,
	imHanguel = 11
}
/// <summary>
/// Key is a 16-bit key code passed by ref, so the caller continues with whatever code the handler
/// leaves in it; Shift arrives by value.
/// </summary>
public delegate void TKeyEvent(object Sender, ref ushort Key, Elrevia.Vcl.TShiftState Shift);
public delegate void TKeyPressEvent(object Sender, ref char Key);
/// <summary>
/// Same 0 to 2147483647 range as TBorderWidth, stored as uint.
/// </summary>
[Elrevia.Delphi.TUInt32Subrange(0, 2147483647, typeof(uint))]
[Elrevia.Delphi.TSubrange]
public enum TMarginSize : uint
{
	MinValue = 0,
	MaxValue = 2147483647
}
public enum TMouseActivate : byte
{
	maDefault = 0,
	maActivate = 1,
	maActivateAndEat = 2,
	maNoActivate = 3,
	maNoActivateAndEat = 4
}
/// <summary>
/// HitTest is a raw int, not an enum. The handler's choice of activation behaviour comes back
/// through the MouseActivate ref.
/// </summary>
public delegate void TMouseActivateEvent(object Sender, TMouseButton Button, Elrevia.Vcl.TShiftState Shift, int X, int Y, int HitTest, ref TMouseActivate MouseActivate);
public enum TMouseButton : byte
{
	mbLeft = 0,
	mbRight = 1,
	mbMiddle = 2
}
public delegate void TMouseEvent(object Sender, TMouseButton Button, Elrevia.Vcl.TShiftState Shift, int X, int Y);
public delegate void TMouseMoveEvent(object Sender, Elrevia.Vcl.TShiftState Shift, int X, int Y);
/// <summary>
/// WheelDelta is a signed int, so the sign carries the wheel direction; Handled comes back by ref
/// as in the other mouse-wheel delegate.
/// </summary>
public delegate void TMouseWheelEvent(object Sender, Elrevia.Vcl.TShiftState Shift, int WheelDelta, Elrevia.Vcl.TPoint MousePos, ref bool Handled);
public delegate void TMouseWheelUpDownEvent(object Sender, Elrevia.Vcl.TShiftState Shift, Elrevia.Vcl.TPoint MousePos, ref bool Handled);
    /// <summary>
    /// Range -1 to 32767 in a short; -1 is the only negative value the range allows.
    /// </summary>
    [TSubrange(), TInt32Subrange(-1, 32767, typeof(short))]
    public enum TTabOrder : short
    {
        MinValue = (short) -1,
        MaxValue = (short) 32767,
    }
    /// <summary>
    /// Flag set over StoredFormProperty. sfDesignSize is 32, so the set uses six bits of the
    /// byte.
    /// </summary>
    [Serializable(), Flags(), TSetElementType(typeof(Elrevia.Vcl.StoredFormProperty))]
    public enum TScalingFlags : byte
    {
        /// <summary>
        /// Each member is a distinct bit, 1 through 32, so any combination fits in the byte without
        /// overlap.
        /// </summary>
        sfLeft = 1,
        sfTop = 2,
        sfWidth = 4,
        sfHeight = 8,
        sfFont = 16,
        sfDesignSize = 32,
    }
/// <summary>
/// A cursor is an index into the screen's cursor table; 0 is the default, the standard cursors
/// are negative (crDrag -12, crNoDrop -13).
/// </summary>
[TSubrange, TInt32Subrange(-32768, 32767, typeof(short))]
public enum TCursor : short
{
	MinValue = -32768,
	MaxValue = 32767
}
/// <summary>
/// A form's modal result: 0 keeps the form open, any other value closes it.
/// </summary>
[TSubrange, TInt32Subrange(int.MinValue, int.MaxValue, typeof(int))]
public enum TModalResult : int
{
	MinValue = int.MinValue,
	MaxValue = int.MaxValue
}
/// <summary>Marks a string as a control's caption, used as [TCaption] string.</summary>
[TAlias(typeof(string))]
public class TCaption : TUniqueTypeModifier
{
	/// <summary>
	/// Reports string as the type that a [TCaption] marker stands for, which matches the TAlias
	/// attribute on the class.
	/// </summary>
	public static Type GetImplType()
	{
		return typeof(string);
	}
}
/// <summary>
/// The handle comes as an unsigned 32-bit value marked with the HWND attribute, as it is everywhere
/// else in these types.
/// </summary>
public delegate void TFinalizeHWNDNotify([HWND] uint Handle);
public delegate void TUnDockEvent(object Sender, TControl Client, TWinControl NewTarget, ref bool Allow);
/// <summary>
/// What CreateWnd passes to CreateWindowEx: the window class to register under WinClassName,
/// the styles, the bounds and the parent window.
/// </summary>
public struct TCreateParams
{
	public string Caption;
	/// <summary>
	/// Style and ExStyle are bit masks that are combined with OR, for example with the values of
	/// the style tables used by the tree view.
	/// </summary>
	public uint Style;
	public uint ExStyle;
	public int X;
	public int Y;
	public int Width;
	public int Height;
	[HWND] public uint WndParent;
	public IntPtr Param;
	/// <summary>
	/// WindowClass describes the class that gets registered, and WinClassName is the name it is
	/// registered under.
	/// </summary>
	public TWndClassInfo WindowClass;
	public string WinClassName;
}
}
