using System;
using Elrevia.Delphi;

namespace Elrevia.Delphi
{
	/// <summary>The Pascal name of a constructor that .NET can only call by its signature (CreateNew).</summary>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
	public sealed class TIdentifierAttribute : Attribute
	{
		public readonly string Name;
		public TIdentifierAttribute(string Name) { this.Name = Name; }
	}
}

namespace Elrevia.Vcl
{
	public enum TBorderIcon : byte
	{
		biSystemMenu = 0,
		biMinimize = 1,
		biMaximize = 2,
		biHelp = 3
	}

	/// <summary>
	/// Each flag equals 1 &lt;&lt; ordinal of its TBorderIcon member, e.g. biHelp has ordinal 3 and
	/// value 0x8.
	/// </summary>
	[System.Flags]
	[System.Serializable]
	[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TBorderIcon))]
	public enum TBorderIcons : byte
	{
		biSystemMenu = 0x1,
		biMinimize = 0x2,
		biMaximize = 0x4,
		biHelp = 0x8
	}

	/// <summary>
	/// A subrange over the first two TFormBorderStyle values, so these ordinals must stay equal to
	/// bsNone and bsSingle there.
	/// </summary>
	[Elrevia.Delphi.TSubrange]
	[Elrevia.Delphi.TUInt32Subrange(0, 1, typeof(Elrevia.Vcl.TFormBorderStyle))]
	public enum TBorderStyle : byte
	{
		bsNone = 0,
		bsSingle = 1
	}

	public enum TCloseAction : byte
	{
		caNone = 0,
		caHide = 1,
		caFree = 2,
		caMinimize = 3
	}

	/// <summary>
	/// The handler sets Action to choose what happens to the form after it closes.
	/// </summary>
	public delegate void TCloseEvent(object Sender, ref Elrevia.Vcl.TCloseAction Action);

	/// <summary>
	/// Setting CanClose to false cancels the close.
	/// </summary>
	public delegate void TCloseQueryEvent(object Sender, ref bool CanClose);

	public enum TDefaultMonitor : byte
	{
		dmDesktop = 0,
		dmPrimary = 1,
		dmMainForm = 2,
		dmActiveForm = 3
	}

	public enum TFormBorderStyle : byte
	{
		bsNone = 0,
		bsSingle = 1,
		bsSizeable = 2,
		bsDialog = 3,
		bsToolWindow = 4,
		bsSizeToolWin = 5
	}

	[System.Flags]
	[System.Serializable]
	[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.FormStateFlags))]
	public enum TFormState : byte
	{
		fsCreating = 0x1,
		fsVisible = 0x2,
		fsShowing = 0x4,
		fsModal = 0x8,
		fsCreatedMDIChild = 0x10,
		fsActivated = 0x20
	}

	public enum TFormStyle : byte
	{
		fsNormal = 0,
		fsMDIChild = 1,
		fsMDIForm = 2,
		fsStayOnTop = 3
	}

	public enum TMonitorDefaultTo : byte
	{
		mdNearest = 0,
		mdNull = 1,
		mdPrimary = 2
	}

	public enum TPosition : byte
	{
	    poDesigned = (byte) 0,
	    poDefault = (byte) 1,
	    poDefaultPosOnly = (byte) 2,
	    poDefaultSizeOnly = (byte) 3,
	    poScreenCenter = (byte) 4,
	    poDesktopCenter = (byte) 5,
	    poMainFormCenter = (byte) 6,
	    poOwnerFormCenter = (byte) 7,
	}

	/// <summary>
	/// Subrange 1..32767 in a ushort. Zero is below MinValue, and the upper bound is the largest
	/// positive 16-bit signed value.
	/// </summary>
	[TUInt32Subrange(1, 32767, typeof(ushort)), TSubrange()]
	public enum TScrollBarInc : ushort
	{
	    MinValue = (ushort) 1,
	    MaxValue = (ushort) 32767,
	}

	public enum TScrollBarKind : byte
	{
	    sbHorizontal = (byte) 0,
	    sbVertical = (byte) 1,
	}

	public enum TScrollBarStyle : byte
	{
	    ssRegular = (byte) 0,
	    ssFlat = (byte) 1,
	    ssHotTrack = (byte) 2,
	}

	public delegate bool THelpEvent(ushort Command, object Data, ref bool CallHelp);

	public enum TWindowState : byte
	{
		wsNormal = 0,
		wsMinimized = 1,
		wsMaximized = 2
	}

	/// <summary>Marks an int as a saved focus state (Forms.SaveFocusState).</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class TFocusStateAttribute : Attribute { }

	/// <summary>
	/// The locals CalcAutoRange shares with its alignment helpers: the farthest edge of the children
	/// and the room taken by children aligned to the far side.
	/// </summary>
	internal struct AlignRangeState
	{
		public int NewRange;
		public int AlignMargin;
	}

	/// <summary>The locals ControlSize shares with AdjustBorder.</summary>
	internal struct ScrollBarState
	{
		public bool ControlSB;
		public bool AssumeSB;
		public int BorderAdjust;
	}

	/// <summary>One window that DisableTaskWindows disabled; the list is linked through Next.</summary>
	internal class TaskWindow
	{
		public TaskWindow Next;
		[HWND] public uint Window;
	}

	/// <summary>The event that tells the hint thread to end; a manual-reset event, unsignalled at first.</summary>
	internal class THintDoneEvent
	{
		public readonly int Handle = Elrevia.Vcl.Units.Windows.CreateEvent(IntPtr.Zero, (LongBool)(-1), (LongBool)0, null);
	}

	/// <summary>The system metric of a scroll bar's arrow button, by TScrollBarKind (SM_CXHSCROLL, SM_CYVSCROLL).</summary>
	internal static class ButtonSizeMetrics
	{
		internal static readonly int[] SysConsts = { 21, 20 };
	}

	/// <summary>The system metric of a scroll bar's thickness, by TScrollBarKind (SM_CYHSCROLL, SM_CXVSCROLL).</summary>
	internal static class SizeMetrics
	{
		internal static readonly int[] SysConsts = { 3, 2 };
	}
}
