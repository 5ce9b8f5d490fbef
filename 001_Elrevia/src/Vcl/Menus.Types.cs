using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
// Types of the Menus and ActnList units, with the help and hint types their classes name.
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
public enum TFindItemKind : byte
{
	fkCommand = 0,
	fkHandle = 1,
	fkShortCut = 2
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
public enum TMenuItemAutoFlag : byte
{
	maAutomatic = 0,
	maManual = 1,
	maParent = 2
}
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
public enum TPopupAlignment : byte
{
	paLeft = 0,
	paRight = 1,
	paCenter = 2
}
public enum TShortCut : ushort
{
	scNone = 0
}
public enum TTrackButton : byte
{
	tbRightButton = 0,
	tbLeftButton = 1
}

[TUnitName("Elrevia.Vcl.Menus")]
public class EMenuError : Exception
{
	public EMenuError(string message) : base(message)
	{
	}
}
}
