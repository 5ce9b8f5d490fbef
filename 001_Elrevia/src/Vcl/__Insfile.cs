namespace Elrevia.Vcl;

/// <summary>
/// The subrange attribute limits values to 1..2147483647, so zero is out of range even though the
/// underlying type is uint.
/// </summary>
[Elrevia.Delphi.TUInt32Subrange(1, 2147483647, typeof(uint))]
[Elrevia.Delphi.TSubrange]
public enum NaturalNumber : uint
{
	MinValue = 1,
	MaxValue = 2147483647
}

/// <summary>
/// Setting Handled to true stops further processing of the action.
/// </summary>
public delegate void TActionEvent(TBasicAction Action, ref bool Handled);

public enum TActionListState : byte
{
	asNormal = 0,
	asSuspended = 1,
	asSuspendedEnabled = 2
}

public enum TAddMode : byte
{
	taAddFirst = 0,
	taAdd = 1,
	taInsert = 2
}

public delegate void TAdvancedMenuDrawItemEvent(object Sender, TCanvas ACanvas, TRect ARect, TOwnerDrawState State);

public enum TAlignment : byte
{
	taLeftJustify = 0,
	taRightJustify = 1,
	taCenter = 2
}

public delegate void TAncestorNotFoundEvent(TReader Reader, string ComponentName, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference ComponentClass, ref System.ComponentModel.Component Component);

public enum TBalloonFlags : byte
{
	bfNone = 0,
	bfInfo = 1,
	bfWarning = 2,
	bfError = 3
}

public enum TBitBtnKind : byte
{
	bkCustom = 0,
	bkOK = 1,
	bkCancel = 2,
	bkHelp = 3,
	bkYes = 4,
	bkNo = 5,
	bkClose = 6,
	bkAbort = 7,
	bkRetry = 8,
	bkIgnore = 9,
	bkAll = 10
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

public enum TButtonLayout : byte
{
	blGlyphLeft = 0,
	blGlyphRight = 1,
	blGlyphTop = 2,
	blGlyphBottom = 3
}

public enum TButtonState : byte
{
	bsUp = 0,
	bsDisabled = 1,
	bsDown = 2,
	bsExclusive = 3
}

public enum TButtonStyle : byte
{
	bsAutoDetect = 0,
	bsWin31 = 1,
	bsNew = 2
}

public enum TCheckBoxState : byte
{
	cbUnchecked = 0,
	cbChecked = 1,
	cbGrayed = 2
}

public enum TCollectionNotification : byte
{
	cnAdded = 0,
	cnExtracting = 1,
	cnDeleting = 2
}

public enum TComboBoxStyle : byte
{
	csDropDown = 0,
	csSimple = 1,
	csDropDownList = 2,
	csOwnerDrawFixed = 3,
	csOwnerDrawVariable = 4
}

public delegate void TCreateComponentEvent(TReader Reader, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference ComponentClass, ref System.ComponentModel.Component Component);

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

internal enum TDragOperation : byte
{
	dopNone = 0,
	dopDrag = 1,
	dopDock = 2
}

public delegate void TDrawItemEvent(TWinControl Control, int Index, Elrevia.Vcl.TRect Rect, Elrevia.Vcl.TOwnerDrawState State);

public delegate void TDrawTabEvent(TCustomTabControl Control, int TabIndex, Elrevia.Vcl.TRect Rect, bool Active);

public enum TEdgeBorder : byte
{
	ebLeft = 0,
	ebTop = 1,
	ebRight = 2,
	ebBottom = 3
}

/// <summary>
/// Each flag equals 1 &lt;&lt; ordinal of its TEdgeBorder member.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TEdgeBorder))]
public enum TEdgeBorders : byte
{
	ebLeft = 0x1,
	ebTop = 0x2,
	ebRight = 0x4,
	ebBottom = 0x8
}

public enum TEdgeStyle : byte
{
	esNone = 0,
	esRaised = 1,
	esLowered = 2
}

public enum TEditCharCase : byte
{
	ecNormal = 0,
	ecUpperCase = 1,
	ecLowerCase = 2
}

public enum TEllipsisPosition : byte
{
	epNone = 0,
	epPathEllipsis = 1,
	epEndEllipsis = 2,
	epWordEllipsis = 3
}

public delegate void TExceptionEvent(object Sender, System.Exception E);

public enum TFileEditStyle : byte
{
	fsEdit = 0,
	fsComboBox = 1
}

public delegate void TFindAncestorEvent(TWriter Writer, System.ComponentModel.Component Component, string Name, ref System.ComponentModel.Component Ancestor, ref System.ComponentModel.Component RootAncestor);

public delegate void TFindComponentClassEvent(TReader Reader, string ClassName, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] ref Elrevia.Delphi.ClassReference ComponentClass);

public delegate void TFindComponentInstanceEvent(TReader Reader, string Name, ref object Instance);

public enum TFindItemKind : byte
{
	fkCommand = 0,
	fkHandle = 1,
	fkShortCut = 2
}

/// <summary>
/// Setting Error to false tells the reader to keep going when a method name cannot be resolved.
/// </summary>
public delegate void TFindMethodEvent(TReader Reader, string MethodName, ref System.Reflection.MemberInfo Address, ref bool Error);

public delegate void TFindMethodInstanceEvent(TReader Reader, string MethodName, ref Elrevia.Delphi.TMethod Method, ref bool Error);

public delegate void TFindMethodNameEvent(TWriter Writer, Elrevia.Delphi.TMethod Method, ref string MethodName);

public delegate void TForEachZoneProc(TDockZone Zone);

public delegate void TGetHandleEvent([HWND] ref uint Handle);

public delegate void TGetLookupInfoEvent(ref System.MarshalByRefObject Ancestor, ref System.ComponentModel.Component Root, ref System.ComponentModel.Component LookupRoot, ref System.ComponentModel.Component RootAncestor);

/// <summary>
/// The range starts at -2147483647, not int.MinValue, so -2147483648 lies outside it.
/// </summary>
[Elrevia.Delphi.TSubrange]
[Elrevia.Delphi.TInt32Subrange(-2147483647, 2147483647, typeof(int))]
public enum THelpContext
{
	MinValue = -2147483647,
	MaxValue = 2147483647
}

public enum THelpType : byte
{
	htKeyword = 0,
	htContext = 1
}

public delegate void THintEvent(ref string HintStr, ref bool CanShow);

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

public delegate void TIdleEvent(object Sender, ref bool Done);

public delegate void TIncludeItemEvent([TOFNotifyEx] Elrevia.Vcl._OFNOTIFYEX OFN, ref bool Include);

public delegate bool TIsUniqueGlobalComponentName(string Name);

internal delegate bool TIterator(TMenuItem MenuItem);

public delegate int TLBFindDataEvent(TWinControl Control, string FindString);

public delegate void TLBGetDataEvent(TWinControl Control, int Index, ref string Data);

public delegate void TLBGetDataObjectEvent(TWinControl Control, int Index, ref object DataObject);

public enum TLabelPosition : byte
{
	lpAbove = 0,
	lpBelow = 1,
	lpLeft = 2,
	lpRight = 3
}

/// <summary>
/// A subrange over the first two TAlignment values, so taCenter is excluded; the ordinals must stay
/// in line with TAlignment.
/// </summary>
[Elrevia.Delphi.TSubrange]
[Elrevia.Delphi.TUInt32Subrange(0, 1, typeof(Elrevia.Vcl.TAlignment))]
public enum TLeftRight : byte
{
	taLeftJustify = 0,
	taRightJustify = 1
}

public enum TListBoxStyle : byte
{
	lbStandard = 0,
	lbOwnerDrawFixed = 1,
	lbOwnerDrawVariable = 2,
	lbVirtual = 3,
	lbVirtualOwnerDraw = 4
}

/// <summary>
/// Each flag equals 1 &lt;&lt; ordinal of its TLoadResource member, e.g. lrMonoChrome has ordinal 5
/// and value 0x20.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TLoadResource))]
public enum TLoadResources : byte
{
	lrDefaultColor = 0x1,
	lrDefaultSize = 0x2,
	lrFromFile = 0x4,
	lrMap3DColors = 0x8,
	lrTransparent = 0x10,
	lrMonoChrome = 0x20
}

public delegate void TMeasureItemEvent(TWinControl Control, int Index, ref int Height);

/// <summary>
/// As with the canvas state types, the flags enum here takes the singular name and its ordinals
/// come from TMenuAnimations.
/// </summary>
[System.Flags]
[System.Serializable]
[Elrevia.Delphi.TSetElementType(typeof(Elrevia.Vcl.TMenuAnimations))]
public enum TMenuAnimation : byte
{
	maLeftToRight = 0x1,
	maRightToLeft = 0x2,
	maTopToBottom = 0x4,
	maBottomToTop = 0x8,
	maNone = 0x10
}

public enum TMenuAnimations : byte
{
	maLeftToRight = 0,
	maRightToLeft = 1,
	maTopToBottom = 2,
	maBottomToTop = 3,
	maNone = 4
}

/// <summary>
/// Covers only maAutomatic and maManual of TMenuItemAutoFlag, so maParent is out of range.
/// </summary>
[Elrevia.Delphi.TUInt32Subrange(0, 1, typeof(Elrevia.Vcl.TMenuItemAutoFlag))]
[Elrevia.Delphi.TSubrange]
public enum TMenuAutoFlag : byte
{
	maAutomatic = 0,
	maManual = 1
}

public enum TMenuBreak : byte
{
	mbNone = 0,
	mbBreak = 1,
	mbBarBreak = 2
}

public delegate void TMenuChangeEvent(object Sender, TMenuItem Source, bool Rebuild);

public delegate void TMenuDrawItemEvent(object Sender, TCanvas ACanvas, Elrevia.Vcl.TRect ARect, bool Selected);

public enum TMenuItemAutoFlag : byte
{
	maAutomatic = 0,
	maManual = 1,
	maParent = 2
}

public delegate void TMenuMeasureItemEvent(object Sender, TCanvas ACanvas, ref int Width, ref int Height);

public delegate void TMessageEvent(ref Elrevia.Vcl.tagMSG Msg, ref bool Handled);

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

/// <summary>
/// The number of glyphs is limited to 1..4, so zero is out of range.
/// </summary>
[Elrevia.Delphi.TSubrange]
[Elrevia.Delphi.TUInt32Subrange(1, 4, typeof(byte))]
public enum TNumGlyphs : byte
{
	MinValue = 1,
	MaxValue = 4
}
