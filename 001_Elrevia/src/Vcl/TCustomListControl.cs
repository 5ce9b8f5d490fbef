/*
 * Sets out what every list control must provide: reading and setting the current index, counting,
 * adding, clearing and selection handling are abstract, and ItemIndex only forwards to
 * GetItemIndex and SetItemIndex. TCustomMultiSelectListControl adds the FMultiSelect flag, which
 * descendants read directly. Writes to MultiSelect go through the abstract SetMultiSelect, so a
 * descendant can react, as the list box does by recreating its window.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A windowed control that shows a list of items with one current item (ItemIndex). The items
  /// live in the window; descendants reach them through the window's messages.
  /// </summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public abstract class TCustomListControl : TWinControl
  {
    [CLSCompliant(false), ComVisible(false)]
    public class TCustomListControlClass : TWinControl.TWinControlClass
    {
      public static TCustomListControl.TCustomListControlClass Instance;
      /// <summary>
      /// FClassParent links this class reference to the TWinControl one.
      /// </summary>
      public TCustomListControlClass() { FInstanceTypeHandle = typeof(TCustomListControl).TypeHandle; FClassParent = TWinControl.TWinControlClass.ClassInstance; }
      static TCustomListControlClass()
      {
        Instance = new TCustomListControl.TCustomListControlClass();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomListControl).TypeHandle);
      }
      public override object Create(Component AOwner) { return Activator.CreateInstance(typeof(TCustomListControl), AOwner); }
    }

    static TCustomListControl() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }
    public TCustomListControl(Component AOwner) : base(AOwner) { }

    protected internal abstract int GetItemIndex();
    protected internal abstract void SetItemIndex([In] int Value);
    public abstract int GetCount();
    public abstract void AddItem(string Item, object AObject);
    public abstract void Clear();
    public abstract void ClearSelection();
    public abstract void CopySelection(TCustomListControl Destination);
    public abstract void DeleteSelected();
    public abstract void SelectAll();

    [Browsable(false)]
    public int ItemIndex { get { return GetItemIndex(); } set { SetItemIndex(value); } }
  }

  /// <summary>A list control whose window may select several items at once.</summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public abstract class TCustomMultiSelectListControl : TCustomListControl
  {
    /// <summary>
    /// Descendants read this field directly when they build the window or pick the selection
    /// messages.
    /// </summary>
    internal bool FMultiSelect;

    static TCustomMultiSelectListControl() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }
    public TCustomMultiSelectListControl(Component AOwner) : base(AOwner) { }

    protected internal abstract void SetMultiSelect(bool Value);
    public bool MultiSelect { get { return FMultiSelect; } set { SetMultiSelect(value); } }
  }
}
