/*
 * Exposes a list box control whose properties and events all forward to the inherited
 * TCustomListBox members, adding component-model metadata and a metaclass for creating instances.
 * Most properties are plain C# properties that read and write the matching base property. Eight of
 * them (Anchors, BiDiMode, Color, Ctl3D, Enabled, Font, ShowHint, Visible) are instead exposed as
 * SpecialName get_/set_ method pairs, each with a stored_ method that asks the base. Each event
 * appears both as synchronized get_/set_ methods calling the base accessors and as a C# event
 * whose add and remove go to the base event. TListBox declares no fields of its own, and its
 * static constructors force the StdCtrls unit type to initialize before the class is used.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>
	/// TUnitName is a class-level attribute from the library that carries the unit name as a
	/// string. Nothing in this class reads it back; any code that looks it up does so through
	/// reflection on TListBox.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.StdCtrls")]
	public class TListBox : TCustomListBox
	{
		/// <summary>
		/// Style sets the shape of every plain property below. The getter copies the base value
		/// into a local and returns it, and the setter assigns straight to the base. Any
		/// validation, repainting or other side effect therefore comes from TCustomListBox.
		/// Browsable(true) makes the property appear in a component-model property browser, and
		/// DefaultValue records the value that tooling compares against when it decides whether the
		/// property differs from its default.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public TListBoxStyle Style
		{
			// Using the local result variable gives the same outcome as returning base.Style
			// directly. Each read reflects whatever the base holds at that moment, because nothing
			// is cached here.
			get
			{
				TListBoxStyle result;
				result = base.Style;
				return result;
			}
			set
			{
				base.Style = value;
			}
		}
		[System.ComponentModel.DefaultValueAttribute((short)-1), System.ComponentModel.BrowsableAttribute(true)]
		public bool AutoComplete
		{
			get
			{
				bool result;
				result = base.AutoComplete;
				return result;
			}
			set
			{
				base.AutoComplete = value;
			}
		}
		/// <summary>
		/// The property is a uint, so C# code cannot assign a negative delay without an explicit
		/// cast. The value reaches the base unchanged, and the attribute's 500 is only the recorded
		/// default; no code here enforces it.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(500), System.ComponentModel.BrowsableAttribute(true)]
		public uint AutoCompleteDelay
		{
			get
			{
				uint result;
				result = base.AutoCompleteDelay;
				return result;
			}
			set
			{
				base.AutoCompleteDelay = value;
			}
		}
		/// <summary>
		/// Align is forwarded like the others. How the control is laid out inside its parent when
		/// this changes is decided entirely by the base.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.BrowsableAttribute(true)]
		public TAlign Align
		{
			get
			{
				TAlign result;
				result = base.Align;
				return result;
			}
			set
			{
				base.Align = value;
			}
		}
		/// <summary>
		/// Anchors is a get_/set_ method pair rather than a C# property. SpecialName marks the two
		/// methods as special in metadata, but C# callers still call them as ordinary methods. The
		/// body reads this.Anchors, which resolves to the member inherited through TCustomListBox,
		/// so the value lives in the base control.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public TAnchors get_Anchors()
		{
			TAnchors result;
			result = this.Anchors;
			return result;
		}
		/// <summary>
		/// Writes through the inherited Anchors member. This class adds no check, so any anchor
		/// combination the type allows is passed on.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Anchors(TAnchors Value)
		{
			this.Anchors = Value;
		}
		/// <summary>
		/// Returns exactly what base.stored_Anchors reports. This class adds no condition of its
		/// own, so a change to when Anchors counts as stored has to be made in the base.
		/// </summary>
		public bool stored_Anchors()
		{
			bool result;
			result = base.stored_Anchors();
			return result;
		}
		/// <summary>
		/// The In attribute on the value parameter is interop marshaling metadata. It appears here
		/// and on the other bevel setters, Constraints and ScrollWidth. In managed calls these
		/// setters still only assign to the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)15)]
		public TBevelEdges BevelEdges
		{
			get
			{
				TBevelEdges result;
				result = base.BevelEdges;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelEdges = value;
			}
		}
		/// <summary>
		/// BevelInner and BevelOuter share the TBevelCut type but record different defaults.
		/// Tooling therefore judges each one against its own recorded value, not against the
		/// other's.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)2)]
		public TBevelCut BevelInner
		{
			get
			{
				TBevelCut result;
				result = base.BevelInner;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelInner = value;
			}
		}
		/// <summary>
		/// Forwarded unchanged. Whether the bevel settings take effect together is decided by the
		/// base when it draws.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.BrowsableAttribute(true)]
		public TBevelKind BevelKind
		{
			get
			{
				TBevelKind result;
				result = base.BevelKind;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelKind = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)1)]
		public TBevelCut BevelOuter
		{
			get
			{
				TBevelCut result;
				result = base.BevelOuter;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelOuter = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(1)]
		public TBevelWidth BevelWidth
		{
			get
			{
				TBevelWidth result;
				result = base.BevelWidth;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.BevelWidth = value;
			}
		}
		/// <summary>
		/// BiDiMode follows the Anchors pattern. ParentBiDiMode further down is a separate base
		/// property that this class never links to BiDiMode, so any rule tying the two together
		/// lives in the base.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public TBiDiMode get_BiDiMode()
		{
			TBiDiMode result;
			result = this.BiDiMode;
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_BiDiMode(TBiDiMode Value)
		{
			this.BiDiMode = Value;
		}
		/// <summary>
		/// Reports only the base's answer for BiDiMode. Setting ParentBiDiMode here has no effect
		/// on this method except through whatever the base computes.
		/// </summary>
		public bool stored_BiDiMode()
		{
			bool result;
			result = base.stored_BiDiMode();
			return result;
		}
		/// <summary>
		/// The border style is kept by the base. Changing it here does nothing more than the
		/// assignment.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)1)]
		public TBorderStyle BorderStyle
		{
			get
			{
				TBorderStyle result;
				result = base.BorderStyle;
				return result;
			}
			set
			{
				base.BorderStyle = value;
			}
		}
		/// <summary>
		/// Color and ParentColor are forwarded independently. Whatever relation the base keeps
		/// between them is neither enforced nor bypassed by this class.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public TColor get_Color()
		{
			TColor result;
			result = this.Color;
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Color(TColor Value)
		{
			this.Color = Value;
		}
		/// <summary>
		/// Passes the base's decision about storing Color straight through.
		/// </summary>
		public bool stored_Color()
		{
			bool result;
			result = base.stored_Color();
			return result;
		}
		/// <summary>
		/// The int is given to the base without any range check here. A zero or negative column
		/// count is accepted or rejected only by TCustomListBox.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(0), System.ComponentModel.BrowsableAttribute(true)]
		public int Columns
		{
			get
			{
				int result;
				result = base.Columns;
				return result;
			}
			set
			{
				base.Columns = value;
			}
		}
		/// <summary>
		/// No DefaultValue is recorded, so tooling has no fixed default to compare against. The
		/// setter passes the given TSizeConstraints reference to the base, and the base decides how
		/// that object is kept.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints result;
				result = base.Constraints;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Constraints = value;
			}
		}
		/// <summary>
		/// Ctl3D pairs with ParentCtl3D below in the same way Color pairs with ParentColor: both
		/// are forwarded separately and only the base relates them.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_Ctl3D()
		{
			bool result;
			result = this.Ctl3D;
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Ctl3D(bool Value)
		{
			this.Ctl3D = Value;
		}
		/// <summary>
		/// Returns the base's answer for Ctl3D unchanged.
		/// </summary>
		public bool stored_Ctl3D()
		{
			bool result;
			result = base.stored_Ctl3D();
			return result;
		}
		/// <summary>
		/// DragCursor, DragKind and DragMode are forwarded one by one. How dragging and docking
		/// behave when they are combined is handled in the base.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)-12), System.ComponentModel.BrowsableAttribute(true)]
		public TCursor DragCursor
		{
			get
			{
				TCursor result;
				result = base.DragCursor;
				return result;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public TDragKind DragKind
		{
			get
			{
				TDragKind result;
				result = base.DragKind;
				return result;
			}
			set
			{
				base.DragKind = value;
			}
		}
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.BrowsableAttribute(true)]
		public TDragMode DragMode
		{
			get
			{
				TDragMode result;
				result = base.DragMode;
				return result;
			}
			set
			{
				base.DragMode = value;
			}
		}
		/// <summary>
		/// The enabled flag lives on the base control. Calling set_Enabled is identical to setting
		/// the inherited member directly, because nothing else happens here.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_Enabled()
		{
			bool result;
			result = this.Enabled;
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Enabled(bool Value)
		{
			this.Enabled = Value;
		}
		/// <summary>
		/// Passes the base's decision about storing Enabled straight through.
		/// </summary>
		public bool stored_Enabled()
		{
			bool result;
			result = base.stored_Enabled();
			return result;
		}
		/// <summary>
		/// ExtendedSelect and MultiSelect are separate base properties. Whether one influences the
		/// other is up to TCustomListBox.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)-1), System.ComponentModel.BrowsableAttribute(true)]
		public bool ExtendedSelect
		{
			get
			{
				bool result;
				result = base.ExtendedSelect;
				return result;
			}
			set
			{
				base.ExtendedSelect = value;
			}
		}
		/// <summary>
		/// The TFont reference is read from and handed to the base unchanged. Whether assigning it
		/// shares the object or copies its settings depends on the base setter, not on this method.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public TFont get_Font()
		{
			TFont result;
			result = this.Font;
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Font(TFont Value)
		{
			this.Font = Value;
		}
		/// <summary>
		/// Returns the base's answer for Font, so any dependence on ParentFont is decided there.
		/// </summary>
		public bool stored_Font()
		{
			bool result;
			result = base.stored_Font();
			return result;
		}
		[System.ComponentModel.DefaultValueAttribute((short)3), System.ComponentModel.BrowsableAttribute(true)]
		public TImeMode ImeMode
		{
			get
			{
				TImeMode result;
				result = base.ImeMode;
				return result;
			}
			set
			{
				base.ImeMode = value;
			}
		}
		/// <summary>
		/// TImeName is applied to the property, to the getter's return value and to the setter's
		/// parameter, so metadata readers find it at all three places. A null or empty string is
		/// passed to the base as is.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), TImeName]
		public string ImeName
		{
			[return: TImeName]
			get
			{
				string result;
				result = base.ImeName;
				return result;
			}
			[param: TImeName]
			set
			{
				base.ImeName = value;
			}
		}
		/// <summary>
		/// IntegralHeight is stored only in the base. Any resizing it triggers happens there.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.BrowsableAttribute(true)]
		public bool IntegralHeight
		{
			get
			{
				bool result;
				result = base.IntegralHeight;
				return result;
			}
			set
			{
				base.IntegralHeight = value;
			}
		}
		/// <summary>
		/// ItemHeight and Items are among the few properties here with no DefaultValue. The int
		/// goes to the base without bounds checks in this class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public int ItemHeight
		{
			get
			{
				int result;
				result = base.ItemHeight;
				return result;
			}
			set
			{
				base.ItemHeight = value;
			}
		}
		/// <summary>
		/// The setter hands the TStrings reference to the base, which decides whether the list is
		/// replaced or its contents are copied. The getter returns whatever object the base
		/// exposes.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TStrings Items
		{
			get
			{
				TStrings result;
				result = base.Items;
				return result;
			}
			set
			{
				base.Items = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public bool MultiSelect
		{
			get
			{
				bool result;
				result = base.MultiSelect;
				return result;
			}
			set
			{
				base.MultiSelect = value;
			}
		}
		/// <summary>
		/// The Parent* flags in this block are all forwarded the same way. Each records its own
		/// default, and none of them is read by the matching get_/set_ methods in this class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)-1)]
		public bool ParentBiDiMode
		{
			get
			{
				bool result;
				result = base.ParentBiDiMode;
				return result;
			}
			set
			{
				base.ParentBiDiMode = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public bool ParentColor
		{
			get
			{
				bool result;
				result = base.ParentColor;
				return result;
			}
			set
			{
				base.ParentColor = value;
			}
		}
		[System.ComponentModel.DefaultValueAttribute((short)-1), System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentCtl3D
		{
			get
			{
				bool result;
				result = base.ParentCtl3D;
				return result;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)-1)]
		public bool ParentFont
		{
			get
			{
				bool result;
				result = base.ParentFont;
				return result;
			}
			set
			{
				base.ParentFont = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)-1)]
		public bool ParentShowHint
		{
			get
			{
				bool result;
				result = base.ParentShowHint;
				return result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}
		/// <summary>
		/// A null menu is passed straight to the base with no check here. The base decides what
		/// having no popup menu means.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu result;
				result = base.PopupMenu;
				return result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		/// <summary>
		/// Forwarded as an int without a range check. The In attribute on the setter does not
		/// change the assignment.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(0)]
		public int ScrollWidth
		{
			get
			{
				int result;
				result = base.ScrollWidth;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.ScrollWidth = value;
			}
		}
		/// <summary>
		/// ShowHint and ParentShowHint are forwarded separately, following the Anchors pattern for
		/// the method pair.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_ShowHint()
		{
			bool result;
			result = this.ShowHint;
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_ShowHint(bool Value)
		{
			this.ShowHint = Value;
		}
		/// <summary>
		/// Returns the base's answer for ShowHint unchanged.
		/// </summary>
		public bool stored_ShowHint()
		{
			bool result;
			result = base.stored_ShowHint();
			return result;
		}
		/// <summary>
		/// The setter only assigns the flag. Any reordering of Items that follows a change comes
		/// from the base.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.BrowsableAttribute(true)]
		public bool Sorted
		{
			get
			{
				bool result;
				result = base.Sorted;
				return result;
			}
			set
			{
				base.Sorted = value;
			}
		}
		/// <summary>
		/// Tab order and tab stop are kept by the base. This class does not renumber sibling
		/// controls or check for duplicates.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)-1), System.ComponentModel.BrowsableAttribute(true)]
		public TTabOrder TabOrder
		{
			get
			{
				TTabOrder result;
				result = base.TabOrder;
				return result;
			}
			set
			{
				base.TabOrder = value;
			}
		}
		[System.ComponentModel.DefaultValueAttribute((short)-1), System.ComponentModel.BrowsableAttribute(true)]
		public bool TabStop
		{
			get
			{
				bool result;
				result = base.TabStop;
				return result;
			}
			set
			{
				base.TabStop = value;
			}
		}
		/// <summary>
		/// TabWidth is an int with a recorded default of 0 and is passed on without checks.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(0), System.ComponentModel.BrowsableAttribute(true)]
		public int TabWidth
		{
			get
			{
				int result;
				result = base.TabWidth;
				return result;
			}
			set
			{
				base.TabWidth = value;
			}
		}
		/// <summary>
		/// The visibility flag lives on the base. Calling set_Visible is the same as assigning the
		/// inherited member.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_Visible()
		{
			bool result;
			result = this.Visible;
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Visible(bool Value)
		{
			this.Visible = Value;
		}
		/// <summary>
		/// Returns the base's answer for Visible. This is the last of the stored_ property methods,
		/// and like all of them it adds no logic.
		/// </summary>
		public bool stored_Visible()
		{
			bool result;
			result = base.stored_Visible();
			return result;
		}
		/// <summary>
		/// Each event is exposed twice. The get_/set_ methods call the base get_/set_ accessor for
		/// the handler value, and the C# event applies += and -= to the base event.
		/// MethodImplOptions.Synchronized makes each of these accessors lock on this TListBox
		/// instance for the length of the call, so two threads using them on one list box take
		/// turns. Code that reaches the base members another way does not take this lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			TNotifyEvent result;
			result = base.get_OnClick();
			return result;
		}
		/// <summary>
		/// The value, including null, is forwarded unchanged. The base decides whether this
		/// replaces an earlier handler and what a null handler means.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}
		/// <summary>
		/// OnClick is the only event here with a stored_ method. Like the property stored_ methods,
		/// it returns the base's answer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			bool result;
			result = base.stored_OnClick();
			return result;
		}
		/// <summary>
		/// += and -= on base.OnClick run the base event's own add and remove accessors. Handler
		/// order, duplicate registrations and removal of a handler that was never added therefore
		/// all behave as the base defines.
		/// </summary>
		public event TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}
		/// <summary>
		/// OnContextPopup and the events after it follow the OnClick shape without a stored_
		/// method. Only the delegate type changes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent result;
			result = base.get_OnContextPopup();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}
		public event TContextPopupEvent OnContextPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnContextPopup += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnContextPopup -= value;
			}
		}
		/// <summary>
		/// OnData, OnDataFind and OnDataObject each carry their own list-box delegate type. When
		/// the base raises them is decided by TCustomListBox, not here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TLBGetDataEvent get_OnData()
		{
			TLBGetDataEvent result;
			result = base.get_OnData();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnData(TLBGetDataEvent Value)
		{
			base.set_OnData(Value);
		}
		public event TLBGetDataEvent OnData
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnData += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnData -= value;
			}
		}
		/// <summary>
		/// Forwarded under the same instance lock as the other accessors. The result is whatever
		/// handler the base currently returns, possibly null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TLBFindDataEvent get_OnDataFind()
		{
			TLBFindDataEvent result;
			result = base.get_OnDataFind();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDataFind(TLBFindDataEvent Value)
		{
			base.set_OnDataFind(Value);
		}
		public event TLBFindDataEvent OnDataFind
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDataFind += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDataFind -= value;
			}
		}
		/// <summary>
		/// Same forwarding as OnData, using the TLBGetDataObjectEvent delegate type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TLBGetDataObjectEvent get_OnDataObject()
		{
			TLBGetDataObjectEvent result;
			result = base.get_OnDataObject();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDataObject(TLBGetDataObjectEvent Value)
		{
			base.set_OnDataObject(Value);
		}
		public event TLBGetDataObjectEvent OnDataObject
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDataObject += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDataObject -= value;
			}
		}
		/// <summary>
		/// Double-click handlers are kept apart from OnClick in the base. Registering one does not
		/// affect the other here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent result;
			result = base.get_OnDblClick();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}
		public event TNotifyEvent OnDblClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDblClick += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDblClick -= value;
			}
		}
		/// <summary>
		/// OnDragDrop and OnDragOver use different delegate types, so a handler written for one
		/// cannot be attached to the other.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent result;
			result = base.get_OnDragDrop();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}
		public event TDragDropEvent OnDragDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragDrop += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragDrop -= value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent result;
			result = base.get_OnDragOver();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}
		public event TDragOverEvent OnDragOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragOver += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragOver -= value;
			}
		}
		/// <summary>
		/// OnDrawItem and OnMeasureItem are forwarded like the rest. Whether and when the base
		/// calls them, for example depending on Style, is not decided in this class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDrawItemEvent get_OnDrawItem()
		{
			TDrawItemEvent result;
			result = base.get_OnDrawItem();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDrawItem(TDrawItemEvent Value)
		{
			base.set_OnDrawItem(Value);
		}
		public event TDrawItemEvent OnDrawItem
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDrawItem += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDrawItem -= value;
			}
		}
		/// <summary>
		/// OnEndDock is declared with the TEndDragEvent delegate type, the same type as OnEndDrag
		/// below, so one handler method can be attached to both.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent result;
			result = base.get_OnEndDock();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}
		public event TEndDragEvent OnEndDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDock += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDock -= value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent result;
			result = base.get_OnEndDrag();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}
		public event TEndDragEvent OnEndDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDrag -= value;
			}
		}
		/// <summary>
		/// OnEnter and OnExit both use TNotifyEvent and are stored separately in the base.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			TNotifyEvent result;
			result = base.get_OnEnter();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}
		public event TNotifyEvent OnEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEnter += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEnter -= value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			TNotifyEvent result;
			result = base.get_OnExit();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}
		public event TNotifyEvent OnExit
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnExit += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnExit -= value;
			}
		}
		/// <summary>
		/// OnKeyDown and OnKeyUp share the TKeyEvent type, while OnKeyPress uses TKeyPressEvent.
		/// Each forwards to its own base member.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown()
		{
			TKeyEvent result;
			result = base.get_OnKeyDown();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value)
		{
			base.set_OnKeyDown(Value);
		}
		public event TKeyEvent OnKeyDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyDown += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyDown -= value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress()
		{
			TKeyPressEvent result;
			result = base.get_OnKeyPress();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.set_OnKeyPress(Value);
		}
		public event TKeyPressEvent OnKeyPress
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyPress += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyPress -= value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp()
		{
			TKeyEvent result;
			result = base.get_OnKeyUp();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value)
		{
			base.set_OnKeyUp(Value);
		}
		public event TKeyEvent OnKeyUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyUp += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyUp -= value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMeasureItemEvent get_OnMeasureItem()
		{
			TMeasureItemEvent result;
			result = base.get_OnMeasureItem();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMeasureItem(TMeasureItemEvent Value)
		{
			base.set_OnMeasureItem(Value);
		}
		/// <summary>
		/// Same forwarding as OnDrawItem, using the TMeasureItemEvent delegate type.
		/// </summary>
		public event TMeasureItemEvent OnMeasureItem
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMeasureItem += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMeasureItem -= value;
			}
		}
		/// <summary>
		/// OnMouseActivate has its own delegate type. The other mouse events below use TMouseEvent,
		/// TMouseMoveEvent or TNotifyEvent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent result;
			result = base.get_OnMouseActivate();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}
		public event TMouseActivateEvent OnMouseActivate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseActivate += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseActivate -= value;
			}
		}
		/// <summary>
		/// OnMouseDown and OnMouseUp share TMouseEvent, so a single handler can serve both.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			TMouseEvent result;
			result = base.get_OnMouseDown();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}
		public event TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}
		/// <summary>
		/// OnMouseEnter and OnMouseLeave are plain TNotifyEvent handlers forwarded to the base.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseEnter()
		{
			TNotifyEvent result;
			result = base.get_OnMouseEnter();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}
		public event TNotifyEvent OnMouseEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseEnter += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseEnter -= value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseLeave()
		{
			TNotifyEvent result;
			result = base.get_OnMouseLeave();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}
		public event TNotifyEvent OnMouseLeave
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseLeave += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseLeave -= value;
			}
		}
		/// <summary>
		/// Move handlers use TMouseMoveEvent, which differs from the button events' type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent result;
			result = base.get_OnMouseMove();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}
		public event TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			TMouseEvent result;
			result = base.get_OnMouseUp();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}
		public event TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}
		/// <summary>
		/// OnStartDock and OnStartDrag have distinct delegate types, unlike the shared
		/// TEndDragEvent used for the two end events.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent result;
			result = base.get_OnStartDock();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}
		public event TStartDockEvent OnStartDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDock += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDock -= value;
			}
		}
		/// <summary>
		/// This is the last event pair, and it uses the same synchronized forwarding as every event
		/// above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent result;
			result = base.get_OnStartDrag();
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}
		public event TStartDragEvent OnStartDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDrag -= value;
			}
		}
		/// <summary>
		/// Runs the type initializer of Elrevia.Vcl.Units.StdCtrls before TListBox is first used.
		/// RunClassConstructor returns at once if that initializer has already run, and the runtime
		/// runs it only once even when several threads trigger it.
		/// </summary>
		static TListBox()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
		}
		/// <summary>
		/// The owner, including null, goes to the base constructor unchanged. This constructor adds
		/// no setup, so every initial value comes from TCustomListBox.
		/// </summary>
		public TListBox(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		/// <summary>
		/// Metaclass object for TListBox. A single instance holds TListBox's type handle and a link
		/// to the parent metaclass, and its Create builds TListBox objects. Code holding a
		/// TCustomListBoxClass reference to it therefore creates the concrete type.
		/// ComVisible(false) hides the class from COM, and CLSCompliant(false) marks it as outside
		/// the CLS rules.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class MetaTListBox : TCustomListBox.TCustomListBoxClass
		{
			/// <summary>
			/// The new modifier hides the base class's Instance field of the same name, so
			/// TCustomListBoxClass.Instance and this field refer to different objects. The field is
			/// assigned by the static constructor below, which the runtime runs before this field
			/// is first read.
			/// </summary>
			public static new TListBox.MetaTListBox Instance;
			public MetaTListBox()
			{
				// The type handle ties this metaclass object to TListBox for any base code that
				// reads FInstanceTypeHandle.
				this.FInstanceTypeHandle = typeof(TListBox).TypeHandle;
				// Reading TCustomListBoxClass.Instance makes the runtime run that class's type
				// initializer first if it has one, so the parent link points at the base metaclass
				// object and forms the chain from TListBox to TCustomListBox.
				this.FClassParent = TCustomListBox.TCustomListBoxClass.Instance;
			}
			static MetaTListBox()
			{
				// The singleton is created first and TListBox's static constructor is forced
				// afterwards. That constructor in turn forces the StdCtrls initializer, so once
				// Instance has been read, all three types are initialized.
				TListBox.MetaTListBox.Instance = new TListBox.MetaTListBox();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListBox).TypeHandle);
			}
			/// <summary>
			/// Overrides the base factory. It returns a new TListBox typed as object, so callers
			/// must cast the result, and it passes the owner, including null, straight to the
			/// TListBox constructor.
			/// </summary>
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result;
				result = new TListBox(AOwner);
				return result;
			}
		}
	}
}
