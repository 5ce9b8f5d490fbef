using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
// Types of the StdCtrls unit that its classes and their callers name (moved here from __Insfile.cs
// and Cust.Streams.TOwnerDrawState.cs).
public enum TCheckBoxState : byte
{
	cbUnchecked = 0,
	cbChecked = 1,
	cbGrayed = 2
}
public enum TComboBoxStyle : byte
{
	csDropDown = 0,
	csSimple = 1,
	csDropDownList = 2,
	csOwnerDrawFixed = 3,
	csOwnerDrawVariable = 4
}
public delegate void TDrawItemEvent(TWinControl Control, int Index, Elrevia.Vcl.TRect Rect, Elrevia.Vcl.TOwnerDrawState State);
public enum TEditCharCase : byte
{
	ecNormal = 0,
	ecUpperCase = 1,
	ecLowerCase = 2
}
public delegate int TLBFindDataEvent(TWinControl Control, string FindString);
public delegate void TLBGetDataEvent(TWinControl Control, int Index, ref string Data);
public delegate void TLBGetDataObjectEvent(TWinControl Control, int Index, ref object DataObject);
public enum TListBoxStyle : byte
{
	lbStandard = 0,
	lbOwnerDrawFixed = 1,
	lbOwnerDrawVariable = 2,
	lbVirtual = 3,
	lbVirtualOwnerDraw = 4
}
public delegate void TMeasureItemEvent(TWinControl Control, int Index, ref int Height);
public enum TTextLayout : byte
{
    tlTop = (byte) 0,
    tlCenter = (byte) 1,
    tlBottom = (byte) 2,
}
/// <summary>
/// The start and end of the selection in a combo box's edit (CB_GETEDITSEL writes both).
/// </summary>
public struct TSelection
{
    public int StartPos;
    public int EndPos;
}
}
