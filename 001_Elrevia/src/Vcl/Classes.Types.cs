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
