using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
// Event types of the ComCtrls tool bar and tab control (moved here from Cust.Streams.TOwnerDrawState.cs
// and __Insfile.cs); they join the build with TToolBar, TToolButton and TCustomTabControl.
/// <summary>
/// Flags and DefaultDraw are by ref: the handler can change how the default drawing is done, or
/// clear DefaultDraw to skip it.
/// </summary>
public delegate void TTBAdvancedCustomDrawBtnEvent(Elrevia.Vcl.TToolBar Sender, Elrevia.Vcl.TToolButton Button, Elrevia.Vcl.TCustomDrawState State, Elrevia.Vcl.TCustomDrawStage Stage, ref Elrevia.Vcl.TTBCustomDrawFlags Flags, ref bool DefaultDraw);
public delegate void TTBAdvancedCustomDrawEvent(Elrevia.Vcl.TToolBar Sender, Elrevia.Vcl.TRect ARect, Elrevia.Vcl.TCustomDrawStage Stage, ref bool DefaultDraw);
public delegate void TTBButtonEvent(Elrevia.Vcl.TToolBar Sender, Elrevia.Vcl.TToolButton Button);
public delegate void TTBCustomDrawBtnEvent(Elrevia.Vcl.TToolBar Sender, Elrevia.Vcl.TToolButton Button, Elrevia.Vcl.TCustomDrawState State, ref bool DefaultDraw);
public delegate void TTBCustomDrawEvent(Elrevia.Vcl.TToolBar Sender, Elrevia.Vcl.TRect ARect, ref bool DefaultDraw);
public delegate void TTBCustomizeQueryEvent(Elrevia.Vcl.TToolBar Sender, int Index, ref bool Allow);
/// <summary>
/// Button is by ref, so the handler can supply the button that gets inserted at Index.
/// </summary>
public delegate void TTBNewButtonEvent(Elrevia.Vcl.TToolBar Sender, int Index, ref Elrevia.Vcl.TToolButton Button);
public delegate void TDrawTabEvent(TCustomTabControl Control, int TabIndex, Elrevia.Vcl.TRect Rect, bool Active);
}
