/*
 * Keeps a combo box's items in its window. TCustomComboBoxStrings hands TWindowStrings the combo
 * box message numbers and reaches the window through FControl. TComboBox only re-declares
 * inherited members with Browsable and DefaultValue attributes, and each property and event
 * forwards to the base class.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>The items of a combo box, kept by its COMBOBOX window (CB_* messages).</summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomComboBoxStrings : TWindowStrings
  {
    /// <summary>
    /// Class reference whose Create builds a strings list with no combo box; ComboBox sets it
    /// later.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class TCustomComboBoxStringsClass : ClassReference
    {
      public TCustomComboBoxStringsClass() { FInstanceTypeHandle = typeof(TCustomComboBoxStrings).TypeHandle; }
      public virtual object Create() { return new TCustomComboBoxStrings(); }
    }

    /// <summary>
    /// Makes sure the StdCtrls unit's class constructor has run first.
    /// </summary>
    static TCustomComboBoxStrings() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }

    // CB_ADDSTRING, CB_INSERTSTRING, CB_DELETESTRING, CB_RESETCONTENT, CB_GETCOUNT, CB_GETLBTEXT,
    // CB_GETLBTEXTLEN, CB_FINDSTRINGEXACT, CB_GETITEMDATA, CB_SETITEMDATA
    public TCustomComboBoxStrings() : base(null, new uint[] { 0x143, 0x14A, 0x144, 0x14B, 0x146, 0x148, 0x149, 0x158, 0x150, 0x151 }) { }

    /// <summary>
    /// The getter casts FControl, so a control of another type throws InvalidCastException, and
    /// null reads as null.
    /// </summary>
    public TCustomCombo ComboBox { get { return (TCustomCombo)FControl; } set { FControl = value; } }
  }

  /// <summary>A combo box with the members a form sets published.</summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TComboBox : TCustomComboBox
  {
    static TComboBox() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }
    public TComboBox(Component AOwner) : base(AOwner) { }

    /// <summary>
    /// new hides the base member only to attach the attributes; reads and writes go straight to
    /// base.
    /// </summary>
    [Browsable(true), DefaultValue((short)0)]
    public new TComboBoxStyle Style { get { return base.Style; } set { base.Style = value; } }
    [Browsable(true), DefaultValue((short)0)]
    public new bool Sorted { get { return base.Sorted; } set { base.Sorted = value; } }
    [Browsable(true), DefaultValue(8)]
    public new int DropDownCount { get { return base.DropDownCount; } set { base.DropDownCount = value; } }
    [Browsable(true), DefaultValue(0)]
    public new int MaxLength { get { return base.MaxLength; } set { base.MaxLength = value; } }
    [Browsable(true)]
    public new int ItemHeight { get { return base.ItemHeight; } set { base.ItemHeight = value; } }
    [Browsable(true)]
    public new TStrings Items { get { return base.Items; } set { base.Items = value; } }

    /// <summary>
    /// Handlers are added to and removed from the base events, so both names reach the same
    /// handlers.
    /// </summary>
    public new event TNotifyEvent OnChange { add { base.OnChange += value; } remove { base.OnChange -= value; } }
    public new event TNotifyEvent OnSelect { add { base.OnSelect += value; } remove { base.OnSelect -= value; } }
    public new event TNotifyEvent OnDropDown { add { base.OnDropDown += value; } remove { base.OnDropDown -= value; } }
    public new event TNotifyEvent OnCloseUp { add { base.OnCloseUp += value; } remove { base.OnCloseUp -= value; } }
  }
}
