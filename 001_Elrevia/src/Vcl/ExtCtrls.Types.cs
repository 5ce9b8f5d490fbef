using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
// Types of the ExtCtrls, Buttons and Dialogs units that their classes and their callers name
// (moved here from __Insfile.cs).
public enum TBalloonFlags : byte
{
	bfNone = 0,
	bfInfo = 1,
	bfWarning = 2,
	bfError = 3
}
public enum TLabelPosition : byte
{
	lpAbove = 0,
	lpBelow = 1,
	lpLeft = 2,
	lpRight = 3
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
public enum TFileEditStyle : byte
{
	fsEdit = 0,
	fsComboBox = 1
}
public delegate void TIncludeItemEvent([TOFNotifyEx] Elrevia.Vcl._OFNOTIFYEX OFN, ref bool Include);
/// <summary>Marks a string as a file name, used as [TFileName] string.</summary>
[TAlias(typeof(string))]
public class TFileName : TUniqueTypeModifier
{
	public static Type GetImplType()
	{
		return typeof(string);
	}
}
/// <summary>Marks the notification record an include-item handler receives.</summary>
[TAlias(typeof(_OFNOTIFYEX))]
public class TOFNotifyEx : TUniqueTypeModifier
{
	public static Type GetImplType()
	{
		return typeof(_OFNOTIFYEX);
	}
}
/// <summary>
/// The frame of TOpenDialog.GetFileNames for its nested procedures: the character between the
/// names of a multiple selection.
/// </summary>
internal struct TGetFileNamesFrame
{
	public char Separator;
}
}
