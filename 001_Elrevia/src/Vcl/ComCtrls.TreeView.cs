using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
// Types of the tree view of the ComCtrls unit that its classes and their callers name (the enums
// and events moved here from __Insfile.cs and Cust.Streams.TOwnerDrawState.cs; the custom-draw
// enums serve the tool bar too).
public enum TAddMode : byte
{
	taAddFirst = 0,
	taAdd = 1,
	taInsert = 2
}
public enum TCustomDrawStage : byte
{
	cdPrePaint = 0,
	cdPostPaint = 1,
	cdPreErase = 2,
	cdPostErase = 3
}
/// <summary>
/// Nine flags need more than 8 bits, so the type is ushort; cdsIndeterminate is 0x100.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.CustomDrawState))]
public enum TCustomDrawState : ushort
{
	cdsSelected = 0x1,
	cdsGrayed = 0x2,
	cdsDisabled = 0x4,
	cdsChecked = 0x8,
	cdsFocused = 0x10,
	cdsDefault = 0x20,
	cdsHot = 0x40,
	cdsMarked = 0x80,
	cdsIndeterminate = 0x100
}
public enum TCustomDrawTarget : byte
{
	dtControl = 0,
	dtItem = 1,
	dtSubItem = 2
}
public enum THitTest : byte
{
	htAbove = 0,
	htBelow = 1,
	htNowhere = 2,
	htOnItem = 3,
	htOnButton = 4,
	htOnIcon = 5,
	htOnIndent = 6,
	htOnLabel = 7,
	htOnRight = 8,
	htOnStateIcon = 9,
	htToLeft = 10,
	htToRight = 11
}
/// <summary>
/// Written in decimal but still 1 &lt;&lt; ordinal of THitTest; twelve members need 16 bits, so the
/// largest value is 2048.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.THitTest))]
public enum THitTests : ushort
{
	htAbove = 1,
	htBelow = 2,
	htNowhere = 4,
	htOnItem = 8,
	htOnButton = 16,
	htOnIcon = 32,
	htOnIndent = 64,
	htOnLabel = 128,
	htOnRight = 256,
	htOnStateIcon = 512,
	htToLeft = 1024,
	htToRight = 2048
}
/// <summary>
/// The flags type is singular; the bit positions come from the ordinals of TMultiSelectStyles.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TMultiSelectStyles))]
public enum TMultiSelectStyle : byte
{
	msControlSelect = 0x1,
	msShiftSelect = 0x2,
	msVisibleOnly = 0x4,
	msSiblingOnly = 0x8
}
public enum TMultiSelectStyles : byte
{
	msControlSelect = 0,
	msShiftSelect = 1,
	msVisibleOnly = 2,
	msSiblingOnly = 3
}
public enum TNodeAttachMode : byte
{
	naAdd = 0,
	naAddFirst = 1,
	naAddChild = 2,
	naAddChildFirst = 3,
	naInsert = 4
}
public enum TNodeState : byte
{
	nsCut = 0,
	nsDropHilited = 1,
	nsFocused = 2,
	nsSelected = 3,
	nsExpanded = 4
}
public enum TSortType : byte
{
	stNone = 0,
	stData = 1,
	stText = 2,
	stBoth = 3
}
public delegate void TTVAdvancedCustomDrawEvent(Elrevia.Vcl.TCustomTreeView Sender, Elrevia.Vcl.TRect ARect, Elrevia.Vcl.TCustomDrawStage Stage, ref bool DefaultDraw);
public delegate void TTVAdvancedCustomDrawItemEvent(Elrevia.Vcl.TCustomTreeView Sender, Elrevia.Vcl.TTreeNode Node, Elrevia.Vcl.TCustomDrawState State, Elrevia.Vcl.TCustomDrawStage Stage, ref bool PaintImages, ref bool DefaultDraw);
public delegate void TTVChangedEvent(object Sender, Elrevia.Vcl.TTreeNode Node);
public delegate void TTVChangingEvent(object Sender, Elrevia.Vcl.TTreeNode Node, ref bool AllowChange);
public delegate void TTVCollapsingEvent(object Sender, Elrevia.Vcl.TTreeNode Node, ref bool AllowCollapse);
/// <summary>
/// The handler writes the comparison result of Node1 against Node2 into Compare. Data is passed
/// through from the caller.
/// </summary>
public delegate void TTVCompareEvent(object Sender, Elrevia.Vcl.TTreeNode Node1, Elrevia.Vcl.TTreeNode Node2, [Variant()] object Data, ref int Compare);
/// <summary>
/// lParamSort is passed unchanged from the caller. The int result orders lParam1 against
/// lParam2.
/// </summary>
public delegate int TTVCompareProc(Elrevia.Vcl.TTreeNode lParam1, Elrevia.Vcl.TTreeNode lParam2, [Variant()] object lParamSort);
/// <summary>
/// NodeClass is by ref, so the handler can substitute the node class that the tree view will
/// create.
/// </summary>
public delegate void TTVCreateNodeClassEvent(Elrevia.Vcl.TCustomTreeView Sender, [TAliasType(typeof(Elrevia.Vcl.TTreeNode.TTreeNodeClass))] ref Elrevia.Vcl.TTreeNode.TTreeNodeClass NodeClass);
public delegate void TTVCustomDrawEvent(Elrevia.Vcl.TCustomTreeView Sender, Elrevia.Vcl.TRect ARect, ref bool DefaultDraw);
public delegate void TTVCustomDrawItemEvent(Elrevia.Vcl.TCustomTreeView Sender, Elrevia.Vcl.TTreeNode Node, Elrevia.Vcl.TCustomDrawState State, ref bool DefaultDraw);
/// <summary>
/// S is by ref, so the handler can change the edited text before it is stored.
/// </summary>
public delegate void TTVEditedEvent(object Sender, Elrevia.Vcl.TTreeNode Node, ref string S);
public delegate void TTVEditingEvent(object Sender, Elrevia.Vcl.TTreeNode Node, ref bool AllowEdit);
public delegate void TTVExpandedEvent(object Sender, Elrevia.Vcl.TTreeNode Node);
public delegate void TTVExpandingEvent(object Sender, Elrevia.Vcl.TTreeNode Node, ref bool AllowExpansion);

/// <summary>
/// The fixed part of a node's record in the items stream (24 bytes, TextLen padded); the text
/// follows it, TextLen characters long. The node's Data is an object, which has no byte form: it
/// is not streamed and reads back as nil.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TNodeInfo
{
	public int ImageIndex;
	public int SelectedIndex;
	public int StateIndex;
	public int OverlayIndex;
	public int Count;
	public byte TextLen;
	public object Data { get { return null; } set { } }
}

/// <summary>
/// The last node found by absolute index, so that walking the nodes by index goes on from it.
/// </summary>
public struct TNodeCache
{
	public TTreeNode CacheNode;
	public int CacheIndex;
}

/// <summary>
/// Locals of FindNextToSelect: the selected nodes.
/// </summary>
public struct TNodeCheck
{
	public TList LNodes;
}

/// <summary>
/// What a sort hands to CustomTreeViewSort through lParam: the compare procedure and its data.
/// </summary>
public struct TSortRec
{
	public TTVCompareProc SortProc;
	public object Data;
}

/// <summary>
/// Holds the window procedure that stands in for the label editor's own while a label is edited.
/// </summary>
public class TTVEditInstance
{
	internal TFNWndProc FHandle;
	public TFNWndProc get_Handle() { return FHandle; }
	public void set_Handle(TFNWndProc Value) { FHandle = Value; }
}

/// <summary>
/// The timer of the change delay: it keeps the node whose selection is waiting to be reported.
/// </summary>
[TUnitName("Elrevia.Vcl.ComCtrls")]
public class TChangeTimer : TTimer
{
	internal TTreeNode FNode;
	public TChangeTimer(Component AOwner) : base(AOwner) { }
	public TTreeNode Node { get { return FNode; } set { FNode = value; } }
}

/// <summary>
/// The window styles of the tree view's properties, indexed by the flag (0 or 1) or the enum
/// ordinal of each.
/// </summary>
internal static class TTreeViewStyleTables
{
	internal static readonly uint[] LineStyles = { 0, 0x0002 };           // TVS_HASLINES
	internal static readonly uint[] RootStyles = { 0, 0x0004 };           // TVS_LINESATROOT
	internal static readonly uint[] ButtonStyles = { 0, 0x0001 };         // TVS_HASBUTTONS
	internal static readonly uint[] EditStyles = { 0x0008, 0 };           // TVS_EDITLABELS unless read-only
	internal static readonly uint[] HideSelections = { 0x0020, 0 };       // TVS_SHOWSELALWAYS unless hidden
	internal static readonly uint[] DragStyles = { 0x0010, 0 };           // TVS_DISABLEDRAGDROP for dmManual
	internal static readonly uint[] RTLStyles = { 0, 0x0040 };            // TVS_RTLREADING
	internal static readonly uint[] ToolTipStyles = { 0x0080, 0 };        // TVS_NOTOOLTIPS
	internal static readonly uint[] AutoExpandStyles = { 0, 0x0400 };     // TVS_SINGLEEXPAND
	internal static readonly uint[] HotTrackStyles = { 0, 0x0200 };       // TVS_TRACKSELECT
	internal static readonly uint[] RowSelectStyles = { 0, 0x1000 };      // TVS_FULLROWSELECT
	internal static readonly uint[] BorderStyles = { 0, 0x00800000 };     // WS_BORDER for bsSingle
}

/// <summary>
/// The tree as text for LoadFromStream/SaveToStream: one line per node in document order, indented
/// by one tab (or space) per level.
/// </summary>
public class TTreeStrings
{
	internal TTreeNodes FOwner;

	public TTreeStrings(TTreeNodes AOwner) { FOwner = AOwner; }

	public void SaveTreeToStream(TStream Stream)
	{
		System.Text.StringBuilder LText = new System.Text.StringBuilder();
		for (TTreeNode LNode = FOwner.GetFirstNode(); LNode != null; LNode = LNode.GetNext())
			LText.Append('\t', LNode.Level).Append(LNode.Text).Append("\r\n");
		byte[] LBytes = Elrevia.Delphi.Units.System.BytesOf(LText.ToString());
		Stream.WriteBuffer(LBytes, LBytes.Length);
	}

	/// <summary>
	/// Each line becomes a child of the nearest line above it that is indented less.
	/// </summary>
	public void LoadTreeFromStream(TStream Stream)
	{
		byte[] LBytes = new byte[Stream.Size - Stream.Position];
		Stream.ReadBuffer(LBytes, LBytes.Length);
		FOwner.BeginUpdate();
		try
		{
			FOwner.Clear();
			TTreeNode LNode = null;
			foreach (string LLine in Elrevia.Delphi.Units.System.StringOf(LBytes).Split('\n'))
			{
				string LText = LLine.TrimEnd('\r');
				if (LText.Trim() == "")
					continue;
				int LLevel = LText.Length - LText.TrimStart('\t', ' ').Length;
				while (LNode != null && LNode.Level >= LLevel)
					LNode = LNode.Parent;
				LNode = FOwner.AddChild(LNode, LText.Trim());
			}
		}
		finally
		{
			FOwner.EndUpdate();
		}
	}

	public void Free() { TObjectHelper.Free(this); }
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public class ETreeViewError : Exception
{
	[CLSCompliant(false), ComVisible(false)]
	public class ETreeViewErrorClass : ClassReference
	{
		public static ETreeViewErrorClass Instance;
		public ETreeViewErrorClass() { FInstanceTypeHandle = typeof(ETreeViewError).TypeHandle; }
		static ETreeViewErrorClass()
		{
			Instance = new ETreeViewErrorClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ETreeViewError).TypeHandle);
		}
	}

	public ETreeViewError(String message) : base(message) { }

	[TMethod(TMethodKinds.mkClassProcedure)]
	public static Exception CreateFmt(ETreeViewErrorClass Self, [In] String Msg, [In] params Object[] Args)
	{
		return ExceptionHelper.CreateFmt(Self, Msg, Args);
	}
}
}
