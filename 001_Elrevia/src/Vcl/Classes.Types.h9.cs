using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
// Types of the Classes unit that the controls name (moved here from __Insfile.cs and
// Cust.Streams.TOwnerDrawState.cs; they join Classes.Types.cs when that is merged).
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
}
