/*
 * Republishes the members of the inherited TCustomTreeView control so designers and callers find
 * them on TTreeView. Each property, accessor method and event declared here with new passes
 * straight through to the base member of the same name, and the class keeps no state of its own.
 * Properties carry BrowsableAttribute, and most also carry DefaultValueAttribute, so property
 * browsers list them and have a default to compare against. Several members appear instead as
 * get_/set_/stored_ method trios marked SpecialName. Event access goes through accessors and
 * get_/set_ methods marked Synchronized, which lock the instance while the base member runs. A
 * static constructor forces the ComCtrls unit type's initializer to run, and the nested
 * TTreeViewClass builds a TTreeView for a given owner through its Create factory.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// The TUnitName attribute ties the class to the unit name Elrevia.Vcl.ComCtrls, which matches
  /// the ComCtrls unit type whose initializer the static constructor below forces.
  /// </summary>
  [TUnitName ("Elrevia.Vcl.ComCtrls")]
  public class TTreeView : TCustomTreeView
  {
    #region Properties
    /// <summary>
    /// Align and the other new members hide the base members; they do not override them. Code that
    /// holds a TCustomTreeView reference reaches base.Align directly and skips this wrapper, so
    /// logic added to any of these accessors would run only for calls made through a
    /// TTreeView-typed reference.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 0)]
    public new TAlign Align
    {
      get
      {
        return base.Align;
      }

      // The value passes through unchanged. Any validation, realignment or repaint is the base
      // setter's job, and this class keeps no copy that could fall out of step with it.
      set
      {
        base.Align = value;
      }
    }

    /// <summary>
    /// Anchors is exposed here only as a get_/set_/stored_ method trio, with the get and set halves
    /// marked SpecialName and each forwarding to base. The same trio shape recurs for BiDiMode,
    /// Color, Ctl3D, Enabled, Font, ShowHint and Visible.
    /// </summary>
    [SpecialName]
    public new TAnchors get_Anchors ()
    {
      return base.Anchors;
    }

    /// <summary>
    /// Writes through base.Anchors rather than to any field here, so this setter, get_Anchors and
    /// base.Anchors all act on the one value held by the base class.
    /// </summary>
    [SpecialName]
    public new void set_Anchors (TAnchors Value)
    {
      base.Anchors = Value;
    }

    /// <summary>
    /// Not marked SpecialName like the get/set pair. It returns the base answer unchanged, so
    /// whether Anchors counts as stored is decided entirely in the base class chain.
    /// </summary>
    public new bool stored_Anchors ()
    {
      return base.stored_Anchors ();
    }

    /// <summary>
    /// BrowsableAttribute(true) makes property browsers list the property. DefaultValueAttribute
    /// gives designers the value they treat as unchanged when deciding whether to reset or persist
    /// it; it does not set the control's starting value.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 0)]
    public new bool AutoExpand
    {
      get
      {
        return base.AutoExpand;
      }

      set
      {
        base.AutoExpand = value;
      }
    }

    /// <summary>
    /// BevelEdges, BevelInner, BevelOuter, BevelKind and BevelWidth each forward on their own.
    /// Nothing here combines or cross-checks them, so any interplay among the bevel settings comes
    /// from base.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 15)]
    public new TBevelEdges BevelEdges
    {
      get
      {
        return base.BevelEdges;
      }

      set
      {
        base.BevelEdges = value;
      }
    }

    /// <summary>
    /// Its designer default differs from BevelOuter's below. Both numbers only tell designers what
    /// counts as unchanged, and the actual initial values come from the base constructor.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 2)]
    public new TBevelCut BevelInner
    {
      get
      {
        return base.BevelInner;
      }

      set
      {
        base.BevelInner = value;
      }
    }

    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 1)]
    public new TBevelCut BevelOuter
    {
      get
      {
        return base.BevelOuter;
      }

      set
      {
        base.BevelOuter = value;
      }
    }

    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 0)]
    public new TBevelKind BevelKind
    {
      get
      {
        return base.BevelKind;
      }

      set
      {
        base.BevelKind = value;
      }
    }

    /// <summary>
    /// The width goes to base exactly as given. No range check happens here, so any limit on the
    /// bevel width is applied by the base setter, if at all.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute (1)]
    public new TBevelWidth BevelWidth
    {
      get
      {
        return base.BevelWidth;
      }

      set
      {
        base.BevelWidth = value;
      }
    }

    /// <summary>
    /// Second get_/set_/stored_ trio, shaped like Anchors. ParentBiDiMode further down is a plain
    /// property, and any rule tying the two values together sits in base rather than here.
    /// </summary>
    [SpecialName]
    public new TBiDiMode get_BiDiMode ()
    {
      return base.BiDiMode;
    }

    [SpecialName]
    public new void set_BiDiMode (TBiDiMode Value)
    {
      base.BiDiMode = Value;
    }

    /// <summary>
    /// Returns the base decision unchanged, exactly as stored_Anchors does.
    /// </summary>
    public new bool stored_BiDiMode ()
    {
      return base.stored_BiDiMode ();
    }

    /// <summary>
    /// BorderStyle and BorderWidth are independent forwards. Setting one does not touch the other
    /// here, even though both affect the drawn frame.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 1)]
    public new TBorderStyle BorderStyle
    {
      get
      {
        return base.BorderStyle;
      }

      set
      {
        base.BorderStyle = value;
      }
    }

    /// <summary>
    /// The TBorderWidth value passes straight to base. Any bound on the width is the base setter's
    /// rule.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute (0)]
    public new TBorderWidth BorderWidth
    {
      get
      {
        return base.BorderWidth;
      }

      set
      {
        base.BorderWidth = value;
      }
    }

    /// <summary>
    /// An int passed through as given. Negative or very large delays are not checked here, so any
    /// bound on ChangeDelay comes from base.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute (0)]
    public new int ChangeDelay
    {
      get
      {
        return base.ChangeDelay;
      }

      set
      {
        base.ChangeDelay = value;
      }
    }

    /// <summary>
    /// Color is a trio like Anchors. Color and ParentColor are forwarded separately, and nothing
    /// here clears ParentColor when a colour is set, so any link between them lives in base.
    /// </summary>
    [SpecialName]
    public new TColor get_Color ()
    {
      return base.Color;
    }

    [SpecialName]
    public new void set_Color (TColor Value)
    {
      base.Color = Value;
    }

    /// <summary>
    /// Reports the base answer for Color as is. Nothing in this class changes which colours count
    /// as stored.
    /// </summary>
    public new bool stored_Color ()
    {
      return base.stored_Color ();
    }

    /// <summary>
    /// Ctl3D and ParentCtl3D are forwarded independently. Any rule that one overrides the other is
    /// kept by base.
    /// </summary>
    [SpecialName]
    public new bool get_Ctl3D ()
    {
      return base.Ctl3D;
    }

    [SpecialName]
    public new void set_Ctl3D (bool Value)
    {
      base.Ctl3D = Value;
    }

    public new bool stored_Ctl3D ()
    {
      return base.stored_Ctl3D ();
    }

    /// <summary>
    /// Has BrowsableAttribute but no DefaultValueAttribute, like Images, Indent, PopupMenu,
    /// StateImages and Items. For these six properties designers have no fixed default to compare
    /// against.
    /// </summary>
    [BrowsableAttribute (true)]
    public new TSizeConstraints Constraints
    {
      get
      {
        return base.Constraints;
      }

      set
      {
        base.Constraints = value;
      }
    }

    /// <summary>
    /// DragKind, DragCursor and DragMode forward one by one. Nothing here couples them to the
    /// OnDragDrop, OnDragOver, OnStartDrag or OnEndDrag handlers further down.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute((short) 0)]
    public new TDragKind DragKind
    {
      get
      {
        return base.DragKind;
      }

      set
      {
        base.DragKind = value;
      }
    }

    /// <summary>
    /// The default is a negative cursor number. The designer only compares against it, and the
    /// cursor the control actually starts with comes from base.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -12)]
    public new TCursor DragCursor
    {
      get
      {
        return base.DragCursor;
      }

      set
      {
        base.DragCursor = value;
      }
    }

    [BrowsableAttribute (true)]
    [DefaultValueAttribute((short) 0)]
    public new TDragMode DragMode
    {
      get
      {
        return base.DragMode;
      }

      set
      {
        base.DragMode = value;
      }
    }

    /// <summary>
    /// Enabled is another trio. Nothing in this class checks Enabled before forwarding a property
    /// or event call, so a disabled tree's members stay reachable through these wrappers.
    /// </summary>
    [SpecialName]
    public new bool get_Enabled ()
    {
      return base.Enabled;
    }

    [SpecialName]
    public new void set_Enabled (bool Value)
    {
      base.Enabled = Value;
    }

    /// <summary>
    /// Delegates the stored decision for Enabled to base without change.
    /// </summary>
    public new bool stored_Enabled ()
    {
      return base.stored_Enabled ();
    }

    /// <summary>
    /// Font and ParentFont are forwarded separately. Nothing here clears ParentFont when a font is
    /// assigned, so any such link is kept by base.
    /// </summary>
    [SpecialName]
    public new TFont get_Font ()
    {
      return base.Font;
    }

    [SpecialName]
    public new void set_Font (TFont Value)
    {
      base.Font = Value;
    }

    public new bool stored_Font ()
    {
      return base.stored_Font ();
    }

    /// <summary>
    /// HideSelection forwards like the other flags. Its effect on how the selection is drawn when
    /// the control loses focus is handled by base.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -1)]
    public new bool HideSelection
    {
      get
      {
        return base.HideSelection;
      }

      set
      {
        base.HideSelection = value;
      }
    }

    /// <summary>
    /// HotTrack is forwarded with no link to OnMouseMove, OnMouseEnter or OnMouseLeave below. Any
    /// tracking behaviour is base's.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 0)]
    public new bool HotTrack
    {
      get
      {
        return base.HotTrack;
      }

      set
      {
        base.HotTrack = value;
      }
    }

    /// <summary>
    /// Images and StateImages are two independent image-list references. This wrapper neither
    /// checks nor links them, and it does not react to either being set to null.
    /// </summary>
    [BrowsableAttribute (true)]
    public new TCustomImageList Images
    {
      get
      {
        return base.Images;
      }

      set
      {
        base.Images = value;
      }
    }

    /// <summary>
    /// No DefaultValueAttribute here, so a designer has no fixed indent to compare against. The int
    /// passes to base without a range check.
    /// </summary>
    [BrowsableAttribute (true)]
    public new int Indent
    {
      get
      {
        return base.Indent;
      }

      set
      {
        base.Indent = value;
      }
    }

    /// <summary>
    /// MultiSelect and MultiSelectStyle are separate forwards. Setting one here does not change or
    /// validate the other.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 0)]
    public new bool MultiSelect
    {
      get
      {
        return base.MultiSelect;
      }

      set
      {
        base.MultiSelect = value;
      }
    }

    /// <summary>
    /// The style reaches base as given, whether or not MultiSelect is on at that moment.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short) 1)]
    public new TMultiSelectStyle MultiSelectStyle
    {
      get
      {
        return base.MultiSelectStyle;
      }

      set
      {
        base.MultiSelectStyle = value;
      }
    }

    /// <summary>
    /// The Parent* flags that follow each forward on their own. How each one interacts with the
    /// matching BiDiMode, Color, Ctl3D, Font or ShowHint value is decided in base.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -1)]
    public new bool ParentBiDiMode
    {
      get
      {
        return base.ParentBiDiMode;
      }

      set
      {
        base.ParentBiDiMode = value;
      }
    }

    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 0)]
    public new bool ParentColor
    {
      get
      {
        return base.ParentColor;
      }

      set
      {
        base.ParentColor = value;
      }
    }

    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -1)]
    public new bool ParentCtl3D
    {
      get
      {
        return base.ParentCtl3D;
      }

      set
      {
        base.ParentCtl3D = value;
      }
    }

    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -1)]
    public new bool ParentFont
    {
      get
      {
        return base.ParentFont;
      }

      set
      {
        base.ParentFont = value;
      }
    }

    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -1)]
    public new bool ParentShowHint
    {
      get
      {
        return base.ParentShowHint;
      }

      set
      {
        base.ParentShowHint = value;
      }
    }

    /// <summary>
    /// Forwards the menu reference as given. The TContextPopupEvent handler wrapped below is a
    /// separate member, and this property does not touch it.
    /// </summary>
    [BrowsableAttribute (true)]
    public new TPopupMenu PopupMenu
    {
      get
      {
        return base.PopupMenu;
      }

      set
      {
        base.PopupMenu = value;
      }
    }

    /// <summary>
    /// Forwarded as a plain flag. Whether ReadOnly blocks editing is decided in base, because the
    /// OnEditing and OnEdited wrappers below never look at it.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 0)]
    public new bool ReadOnly
    {
      get
      {
        return base.ReadOnly;
      }

      set
      {
        base.ReadOnly = value;
      }
    }

    /// <summary>
    /// RightClickSelect and RowSelect forward independently and add no rule of their own about how
    /// clicks pick nodes.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 0)]
    public new bool RightClickSelect
    {
      get
      {
        return base.RightClickSelect;
      }

      set
      {
        base.RightClickSelect = value;
      }
    }

    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 0)]
    public new bool RowSelect
    {
      get
      {
        return base.RowSelect;
      }

      set
      {
        base.RowSelect = value;
      }
    }

    /// <summary>
    /// ShowButtons, ShowLines and ShowRoot are three separate display flags, and each one reaches
    /// base unchanged.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -1)]
    public new bool ShowButtons
    {
      get
      {
        return base.ShowButtons;
      }

      set
      {
        base.ShowButtons = value;
      }
    }

    /// <summary>
    /// ShowHint trio. Together with ToolTips and ParentShowHint it forms three independent
    /// forwards, and any priority among them is base's.
    /// </summary>
    [SpecialName]
    public new bool get_ShowHint ()
    {
      return base.ShowHint;
    }

    [SpecialName]
    public new void set_ShowHint (bool Value)
    {
      base.ShowHint = Value;
    }

    /// <summary>
    /// Passes the base stored decision for ShowHint through unchanged.
    /// </summary>
    public new bool stored_ShowHint ()
    {
      return base.stored_ShowHint ();
    }

    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -1)]
    public new bool ShowLines
    {
      get
      {
        return base.ShowLines;
      }

      set
      {
        base.ShowLines = value;
      }
    }

    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -1)]
    public new bool ShowRoot
    {
      get
      {
        return base.ShowRoot;
      }

      set
      {
        base.ShowRoot = value;
      }
    }

    /// <summary>
    /// Setting SortType here only forwards the value. Any re-sort, and any OnCompare calls it
    /// causes, happens inside base.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) 0)]
    public new TSortType SortType
    {
      get
      {
        return base.SortType;
      }

      set
      {
        base.SortType = value;
      }
    }

    /// <summary>
    /// Separate from Images above. This wrapper neither checks nor links the state image list to
    /// the main one.
    /// </summary>
    [BrowsableAttribute (true)]
    public new TCustomImageList StateImages
    {
      get
      {
        return base.StateImages;
      }

      set
      {
        base.StateImages = value;
      }
    }

    /// <summary>
    /// TabOrder and TabStop are independent forwards. Focus order and whether the control takes
    /// focus are decided in base.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -1)]
    public new TTabOrder TabOrder
    {
      get
      {
        return base.TabOrder;
      }

      set
      {
        base.TabOrder = value;
      }
    }

    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -1)]
    public new bool TabStop
    {
      get
      {
        return base.TabStop;
      }

      set
      {
        base.TabStop = value;
      }
    }

    /// <summary>
    /// Forwarded without reference to ShowHint, so any link between the two hint settings is kept
    /// in base.
    /// </summary>
    [BrowsableAttribute (true)]
    [DefaultValueAttribute ((short) -1)]
    public new bool ToolTips
    {
      get
      {
        return base.ToolTips;
      }

      set
      {
        base.ToolTips = value;
      }
    }

    /// <summary>
    /// Visible trio, the last of the eight. Like the others, the get and set halves are SpecialName
    /// methods forwarding to the base property.
    /// </summary>
    [SpecialName]
    public new bool get_Visible ()
    {
      return base.Visible;
    }

    [SpecialName]
    public new void set_Visible (bool Value)
    {
      base.Visible = Value;
    }

    /// <summary>
    /// Returns the base stored decision for Visible unchanged.
    /// </summary>
    public new bool stored_Visible ()
    {
      return base.stored_Visible ();
    }
    #endregion

    #region Events
    /// <summary>
    /// Synchronized on an instance method locks this object for the whole call, so the get_/set_
    /// methods and the add/remove accessors of every event here serialize with one another on the
    /// same TTreeView. The lock is re-entrant on one thread, and any outside code that locks the
    /// same tree view object competes for it.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVExpandedEvent get_OnAddition ()
    {
      return base.get_OnAddition ();
    }

    /// <summary>
    /// Goes to base.set_OnAddition rather than to the event accessor. Both paths end in base, and
    /// how a value set here relates to handlers added with += is fixed there.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnAddition (TTVExpandedEvent Value)
    {
      base.set_OnAddition (Value);
    }

    /// <summary>
    /// The event declaration itself carries no attribute. The lock comes from its add and remove
    /// accessors, and raising the event is not done in this class.
    /// </summary>
    public new event TTVExpandedEvent OnAddition
    {
      // Adds to base.OnAddition, so the handler list lives in base and this class keeps no
      // delegate field of its own.
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnAddition += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnAddition -= value;
      }
    }

    /// <summary>
    /// The advanced and plain custom-draw events are separate members with separate delegate types.
    /// A handler attached to one is not attached to the other by anything here.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVAdvancedCustomDrawEvent get_OnAdvancedCustomDraw ()
    {
      return base.get_OnAdvancedCustomDraw ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnAdvancedCustomDraw (TTVAdvancedCustomDrawEvent Value)
    {
      base.set_OnAdvancedCustomDraw (Value);
    }

    public new event TTVAdvancedCustomDrawEvent OnAdvancedCustomDraw
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnAdvancedCustomDraw += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnAdvancedCustomDraw -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVAdvancedCustomDrawItemEvent get_OnAdvancedCustomDrawItem ()
    {
      return base.get_OnAdvancedCustomDrawItem ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnAdvancedCustomDrawItem (TTVAdvancedCustomDrawItemEvent Value)
    {
      base.set_OnAdvancedCustomDrawItem (Value);
    }

    public new event TTVAdvancedCustomDrawItemEvent OnAdvancedCustomDrawItem
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnAdvancedCustomDrawItem += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnAdvancedCustomDrawItem -= value;
      }
    }

    /// <summary>
    /// OnChanging and OnChange are forwarded independently. Nothing here requires a handler on one
    /// to have a partner on the other.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVChangedEvent get_OnChange ()
    {
      return base.get_OnChange ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnChange (TTVChangedEvent Value)
    {
      base.set_OnChange (Value);
    }

    public new event TTVChangedEvent OnChange
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnChange += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnChange -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVChangingEvent get_OnChanging ()
    {
      return base.get_OnChanging ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnChanging (TTVChangingEvent Value)
    {
      base.set_OnChanging (Value);
    }

    public new event TTVChangingEvent OnChanging
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnChanging += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnChanging -= value;
      }
    }

    /// <summary>
    /// OnClick shares TNotifyEvent with OnDblClick, OnEnter, OnExit, OnMouseEnter and OnMouseLeave,
    /// so one handler method with that signature fits any of the six.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnClick ()
    {
      return base.get_OnClick ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnClick (TNotifyEvent Value)
    {
      base.set_OnClick (Value);
    }

    /// <summary>
    /// The only event here with a stored_ method. Unlike the property stored_ methods it is also
    /// Synchronized, so it takes the same instance lock as the OnClick accessors.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new bool stored_OnClick ()
    {
      return base.stored_OnClick ();
    }

    public new event TNotifyEvent OnClick
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnClick += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnClick -= value;
      }
    }

    /// <summary>
    /// OnCollapsed uses TTVExpandedEvent, the same delegate type as OnAddition, OnDeletion,
    /// OnExpanded, OnGetImageIndex and OnGetSelectedIndex. A single handler with that signature can
    /// be wired to any of these six.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVExpandedEvent get_OnCollapsed ()
    {
      return base.get_OnCollapsed ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnCollapsed (TTVExpandedEvent Value)
    {
      base.set_OnCollapsed (Value);
    }

    public new event TTVExpandedEvent OnCollapsed
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnCollapsed += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCollapsed -= value;
      }
    }

    /// <summary>
    /// OnCollapsing has its own delegate type, distinct from OnCollapsed's, so a handler for the
    /// one does not fit the other.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVCollapsingEvent get_OnCollapsing ()
    {
      return base.get_OnCollapsing ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnCollapsing (TTVCollapsingEvent Value)
    {
      base.set_OnCollapsing (Value);
    }

    public new event TTVCollapsingEvent OnCollapsing
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnCollapsing += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCollapsing -= value;
      }
    }

    /// <summary>
    /// Handlers added here are stored in base. Whether they are consulted when sorting is decided
    /// there together with SortType.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVCompareEvent get_OnCompare ()
    {
      return base.get_OnCompare ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnCompare (TTVCompareEvent Value)
    {
      base.set_OnCompare (Value);
    }

    public new event TTVCompareEvent OnCompare
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnCompare += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCompare -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TContextPopupEvent get_OnContextPopup ()
    {
      return base.get_OnContextPopup ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnContextPopup (TContextPopupEvent Value)
    {
      base.set_OnContextPopup (Value);
    }

    public new event TContextPopupEvent OnContextPopup
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnContextPopup += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnContextPopup -= value;
      }
    }

    /// <summary>
    /// Only the accessors are wrapped. Node creation and any use of the handler's answer stay in
    /// base.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVCreateNodeClassEvent get_OnCreateNodeClass ()
    {
      return base.get_OnCreateNodeClass ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnCreateNodeClass (TTVCreateNodeClassEvent Value)
    {
      base.set_OnCreateNodeClass (Value);
    }

    public new event TTVCreateNodeClassEvent OnCreateNodeClass
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnCreateNodeClass += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCreateNodeClass -= value;
      }
    }

    /// <summary>
    /// The plain custom-draw pair, OnCustomDraw and OnCustomDrawItem, mirrors the advanced pair
    /// above with its own delegate types.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVCustomDrawEvent get_OnCustomDraw ()
    {
      return base.get_OnCustomDraw ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnCustomDraw (TTVCustomDrawEvent Value)
    {
      base.set_OnCustomDraw (Value);
    }

    public new event TTVCustomDrawEvent OnCustomDraw
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnCustomDraw += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCustomDraw -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVCustomDrawItemEvent get_OnCustomDrawItem ()
    {
      return base.get_OnCustomDrawItem ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnCustomDrawItem (TTVCustomDrawItemEvent Value)
    {
      base.set_OnCustomDrawItem (Value);
    }

    public new event TTVCustomDrawItemEvent OnCustomDrawItem
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnCustomDrawItem += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCustomDrawItem -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnDblClick ()
    {
      return base.get_OnDblClick ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnDblClick (TNotifyEvent Value)
    {
      base.set_OnDblClick (Value);
    }

    public new event TNotifyEvent OnDblClick
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnDblClick += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDblClick -= value;
      }
    }

    /// <summary>
    /// Shares TTVExpandedEvent with OnAddition, so a handler can be attached to both and tell them
    /// apart only by which event it was attached to.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVExpandedEvent get_OnDeletion ()
    {
      return base.get_OnDeletion ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnDeletion (TTVExpandedEvent Value)
    {
      base.set_OnDeletion (Value);
    }

    public new event TTVExpandedEvent OnDeletion
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnDeletion += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDeletion -= value;
      }
    }

    /// <summary>
    /// OnDragDrop and OnDragOver take different delegate types. Each forwards alone, with the same
    /// instance lock as every other event here.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TDragDropEvent get_OnDragDrop ()
    {
      return base.get_OnDragDrop ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnDragDrop (TDragDropEvent Value)
    {
      base.set_OnDragDrop (Value);
    }

    public new event TDragDropEvent OnDragDrop
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragDrop += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragDrop -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TDragOverEvent get_OnDragOver ()
    {
      return base.get_OnDragOver ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnDragOver (TDragOverEvent Value)
    {
      base.set_OnDragOver (Value);
    }

    public new event TDragOverEvent OnDragOver
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragOver += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragOver -= value;
      }
    }

    /// <summary>
    /// OnEditing and OnEdited are forwarded independently. The ReadOnly property is not consulted
    /// by either wrapper.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVEditedEvent get_OnEdited ()
    {
      return base.get_OnEdited ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnEdited (TTVEditedEvent Value)
    {
      base.set_OnEdited (Value);
    }

    public new event TTVEditedEvent OnEdited
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnEdited += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEdited -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVEditingEvent get_OnEditing ()
    {
      return base.get_OnEditing ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnEditing (TTVEditingEvent Value)
    {
      base.set_OnEditing (Value);
    }

    public new event TTVEditingEvent OnEditing
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnEditing += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEditing -= value;
      }
    }

    /// <summary>
    /// OnEndDock and OnEndDrag share TEndDragEvent, so a handler written for one matches the
    /// other's signature.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TEndDragEvent get_OnEndDock ()
    {
      return base.get_OnEndDock ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnEndDock (TEndDragEvent Value)
    {
      base.set_OnEndDock (Value);
    }

    public new event TEndDragEvent OnEndDock
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDock += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDock -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TEndDragEvent get_OnEndDrag ()
    {
      return base.get_OnEndDrag ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnEndDrag (TEndDragEvent Value)
    {
      base.set_OnEndDrag (Value);
    }

    public new event TEndDragEvent OnEndDrag
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDrag += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDrag -= value;
      }
    }

    /// <summary>
    /// OnEnter and OnExit are plain TNotifyEvent forwards with no focus logic of their own.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnEnter ()
    {
      return base.get_OnEnter ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnEnter (TNotifyEvent Value)
    {
      base.set_OnEnter (Value);
    }

    public new event TNotifyEvent OnEnter
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnEnter += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEnter -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnExit ()
    {
      return base.get_OnExit ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnExit (TNotifyEvent Value)
    {
      base.set_OnExit (Value);
    }

    public new event TNotifyEvent OnExit
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnExit += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnExit -= value;
      }
    }

    /// <summary>
    /// OnExpanding and OnExpanded are separate members with different delegate types. Their order
    /// of firing is set by base.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVExpandingEvent get_OnExpanding ()
    {
      return base.get_OnExpanding ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnExpanding (TTVExpandingEvent Value)
    {
      base.set_OnExpanding (Value);
    }

    public new event TTVExpandingEvent OnExpanding
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnExpanding += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnExpanding -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVExpandedEvent get_OnExpanded ()
    {
      return base.get_OnExpanded ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnExpanded (TTVExpandedEvent Value)
    {
      base.set_OnExpanded (Value);
    }

    public new event TTVExpandedEvent OnExpanded
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnExpanded += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnExpanded -= value;
      }
    }

    /// <summary>
    /// Uses TTVExpandedEvent, the same delegate type as OnGetSelectedIndex. The image index a
    /// handler supplies is applied by base.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVExpandedEvent get_OnGetImageIndex ()
    {
      return base.get_OnGetImageIndex ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnGetImageIndex (TTVExpandedEvent Value)
    {
      base.set_OnGetImageIndex (Value);
    }

    public new event TTVExpandedEvent OnGetImageIndex
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnGetImageIndex += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnGetImageIndex -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TTVExpandedEvent get_OnGetSelectedIndex ()
    {
      return base.get_OnGetSelectedIndex ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnGetSelectedIndex (TTVExpandedEvent Value)
    {
      base.set_OnGetSelectedIndex (Value);
    }

    public new event TTVExpandedEvent OnGetSelectedIndex
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnGetSelectedIndex += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnGetSelectedIndex -= value;
      }
    }

    /// <summary>
    /// OnKeyDown and OnKeyUp share TKeyEvent, while OnKeyPress below uses TKeyPressEvent.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TKeyEvent get_OnKeyDown ()
    {
      return base.get_OnKeyDown ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnKeyDown (TKeyEvent Value)
    {
      base.set_OnKeyDown (Value);
    }

    public new event TKeyEvent OnKeyDown
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyDown += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyDown -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TKeyPressEvent get_OnKeyPress ()
    {
      return base.get_OnKeyPress ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnKeyPress (TKeyPressEvent Value)
    {
      base.set_OnKeyPress (Value);
    }

    public new event TKeyPressEvent OnKeyPress
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyPress += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyPress -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TKeyEvent get_OnKeyUp ()
    {
      return base.get_OnKeyUp ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnKeyUp (TKeyEvent Value)
    {
      base.set_OnKeyUp (Value);
    }

    public new event TKeyEvent OnKeyUp
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyUp += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyUp -= value;
      }
    }

    /// <summary>
    /// OnMouseActivate has its own delegate type, separate from the mouse button events that
    /// follow.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TMouseActivateEvent get_OnMouseActivate ()
    {
      return base.get_OnMouseActivate ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnMouseActivate (TMouseActivateEvent Value)
    {
      base.set_OnMouseActivate (Value);
    }

    public new event TMouseActivateEvent OnMouseActivate
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseActivate += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseActivate -= value;
      }
    }

    /// <summary>
    /// OnMouseDown and OnMouseUp share TMouseEvent, and OnMouseMove uses TMouseMoveEvent.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TMouseEvent get_OnMouseDown ()
    {
      return base.get_OnMouseDown ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnMouseDown (TMouseEvent Value)
    {
      base.set_OnMouseDown (Value);
    }

    public new event TMouseEvent OnMouseDown
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseDown += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseDown -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnMouseEnter ()
    {
      return base.get_OnMouseEnter ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnMouseEnter (TNotifyEvent Value)
    {
      base.set_OnMouseEnter (Value);
    }

    public new event TNotifyEvent OnMouseEnter
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseEnter += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseEnter -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnMouseLeave ()
    {
      return base.get_OnMouseLeave ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnMouseLeave (TNotifyEvent Value)
    {
      base.set_OnMouseLeave (Value);
    }

    public new event TNotifyEvent OnMouseLeave
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseLeave += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseLeave -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TMouseMoveEvent get_OnMouseMove ()
    {
      return base.get_OnMouseMove ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnMouseMove (TMouseMoveEvent Value)
    {
      base.set_OnMouseMove (Value);
    }

    public new event TMouseMoveEvent OnMouseMove
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseMove += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseMove -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TMouseEvent get_OnMouseUp ()
    {
      return base.get_OnMouseUp ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnMouseUp (TMouseEvent Value)
    {
      base.set_OnMouseUp (Value);
    }

    public new event TMouseEvent OnMouseUp
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseUp += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseUp -= value;
      }
    }

    /// <summary>
    /// Unlike the shared TEndDragEvent pair, OnStartDock and OnStartDrag use two different delegate
    /// types.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TStartDockEvent get_OnStartDock ()
    {
      return base.get_OnStartDock ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnStartDock (TStartDockEvent Value)
    {
      base.set_OnStartDock (Value);
    }

    public new event TStartDockEvent OnStartDock
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDock += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDock -= value;
      }
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new TStartDragEvent get_OnStartDrag ()
    {
      return base.get_OnStartDrag ();
    }

    [MethodImpl (MethodImplOptions.Synchronized)]
    public new void set_OnStartDrag (TStartDragEvent Value)
    {
      base.set_OnStartDrag (Value);
    }

    public new event TStartDragEvent OnStartDrag
    {
      [MethodImpl (MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDrag += value;
      }

      [MethodImpl (MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDrag -= value;
      }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// RunClassConstructor makes sure the ComCtrls unit type's initializer has finished before any
    /// TTreeView member is used. If that initializer has already run, the call does nothing.
    /// </summary>
    static TTreeView ()
    {
      RuntimeHelpers.RunClassConstructor (typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
    }

    /// <summary>
    /// Only hands AOwner to the base constructor. Every default and all stored state come from
    /// TCustomTreeView, because this class adds no fields.
    /// </summary>
    public TTreeView (Component AOwner) : base (AOwner)
    {
    }
    #endregion

    #region Nested Types
    /// <summary>
    /// TTreeViewClass is the class reference for TTreeView; it stays hidden from COM and is marked non CLS
    /// compliant, so languages that enforce CLS rules may not be able to use it.
    /// </summary>
    [ComVisibleAttribute (false)]
    [CLSCompliant (false)]
    public class TTreeViewClass : TCustomTreeView.TCustomTreeViewClass
    {
      /// <summary>
      /// Hides the base Instance field. TTreeViewClass.Instance and TCustomTreeViewClass.Instance
      /// are separate statics, so a read through the base type does not see this object. It is
      /// assigned only by the static constructor below.
      /// </summary>
      public static new TTreeViewClass Instance;

      /// <summary>
      /// Each TTreeViewClass instance names TTreeView as the type it creates and links to the parent class
      /// reference taken from TCustomTreeView.TCustomTreeViewClass.ClassInstance, so class lookups
      /// can climb from this class to its ancestor.
      /// </summary>
      public TTreeViewClass ()
      {
        // The handle names TTreeView itself. A class reference for a further subclass would have
        // to store its own type's handle to report that type instead.
        FInstanceTypeHandle = typeof(TTreeView).TypeHandle;
        // This reads the parent's static field, which is only as current as TCustomTreeViewClass's
        // own static setup at this point.
        FClassParent = TCustomTreeView.TCustomTreeViewClass.ClassInstance;
      }

      /// <summary>
      /// The static constructor builds the single shared Instance and then runs the TTreeView
      /// class constructor, so the class reference and the unit initialization it pulls in exist
      /// before any factory call.
      /// </summary>
      static TTreeViewClass ()
      {
        // Instance has to be assigned before TTreeView's class constructor runs, so code reached from
        // there that reads TTreeViewClass.Instance finds it already set.
        Instance = new TTreeViewClass ();
        // When the TTreeView initializer has already run, this call is a no-op, so the order in
        // which the two types are first touched does not repeat the unit setup.
        RuntimeHelpers.RunClassConstructor (typeof(TTreeView).TypeHandle);
      }

      /// <summary>
      /// Overrides the base factory so that a caller holding only a class reference builds a
      /// TTreeView for the given owner. The result is typed object, so callers cast it.
      /// </summary>
      public override object Create (Component AOwner)
      {
        TTreeView result;

        // Each call builds a new control through the public constructor, so any owner handling is
        // the base constructor's.
        result = new TTreeView (AOwner);
        return result;
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Items is placed after the nested types but is an ordinary forwarded property. Like
    /// Constraints, it has no DefaultValueAttribute.
    /// </summary>
    [BrowsableAttribute (true)]
    public new TTreeNodes Items
    {
      get
      {
        return base.Items;
      }

      // Hands the TTreeNodes value to base.Items. Whatever assigning the collection does to the
      // existing nodes is done by the base setter.
      set
      {
        base.Items = value;
      }
    }
    #endregion
  }
}
