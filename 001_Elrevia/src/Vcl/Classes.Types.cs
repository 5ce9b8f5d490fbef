using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl;

// The Classes and SysUtils unit types that the list, string and conversion code needs; taken out of
// __Insfile.cs, which joins the build only with the visual layer.

public enum TDuplicates : byte
{
	dupIgnore = 0,
	dupAccept = 1,
	dupError = 2
}

public delegate void TGetClass([Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass);

public delegate bool TIdentToInt(string Ident, ref int Int);

public delegate bool TIntToIdent(int Int, ref string Ident);

public enum TListAssignOp : byte
{
	laCopy = 0,
	laAnd = 1,
	laOr = 2,
	laXor = 3,
	laSrcUnique = 4,
	laDestUnique = 5
}

public enum TListNotification : byte
{
	lnAdded = 0,
	lnExtracted = 1,
	lnDeleted = 2
}

public delegate int TListSortCompare(object Item1, object Item2);

public delegate void TNotifyEvent(object Sender);

public enum TFloatFormat : byte
{
	ffGeneral = 0,
	ffExponent = 1,
	ffFixed = 2,
	ffNumber = 3,
	ffCurrency = 4
}

/// <summary>
/// The locale facts the controls read: FarEast for double-byte input, MiddleEast for right-to-left
/// reading.
/// </summary>
public struct TSysLocale
{
	public bool FarEast;
	public bool MiddleEast;
}

// Types of the Classes unit that the controls name; taken out of __Insfile.cs and
// Cust.Streams.TOwnerDrawState.cs.

public enum TBiDiMode : byte
{
	bdLeftToRight = 0,
	bdRightToLeft = 1,
	bdRightToLeftNoAlign = 2,
	bdRightToLeftReadingOnly = 3
}

/// <summary>
/// ssShift, ssAlt and ssCtrl are keyboard modifiers; ssLeft, ssRight and ssMiddle are mouse
/// buttons; ssDouble marks a double click. All of them share one byte set.
/// </summary>
[Serializable(), Flags(), TSetElementType(typeof(Elrevia.Vcl.ShiftState))]
public enum TShiftState : byte
{
	ssShift = 1,
	ssAlt = 2,
	ssCtrl = 4,
	ssLeft = 8,
	ssRight = 16,
	ssMiddle = 32,
	ssDouble = 64,
}

public enum TAlignment : byte
{
	taLeftJustify = 0,
	taRightJustify = 1,
	taCenter = 2
}
