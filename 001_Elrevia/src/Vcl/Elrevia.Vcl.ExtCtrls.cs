/*
 * Provides a label subcomponent that redeclares most inherited properties and events with new, so
 * it can change their designer attributes (Browsable, DefaultValue) while storing everything in
 * the base label. Height and Width route writes through SetBounds. Left and Top are exposed
 * read-only. When its size is recomputed, a TCustomLabeledEdit owner is asked to re-apply its
 * label position. A nested class-reference type acts as a factory and links to the TCustomLabel
 * reference, and static constructors force unit initialization first. Event accessors forward to
 * the base events under a lock on the instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace Elrevia.Vcl
{

	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	public class TBoundLabel : TCustomLabel
	{

		#region Accessor methods

		/// <summary>
		/// Each Get accessor reads the inherited value directly; the redeclared Top, Left, Width
		/// and Height properties read through them.
		/// </summary>
		internal int GetTop()
		{
			int result = base.Top;// return value

			return result;
		}

		internal int GetLeft()
		{
			int result = base.Left;// return value

			return result;
		}

		internal int GetWidth()
		{
			int result = base.Width;// return value

			return result;
		}

		internal int GetHeight()
		{
			int result = base.Height;// return value

			return result;
		}

		/// <summary>
		/// The new size goes through SetBounds with the other three bounds unchanged; a label at
		/// (10, 20) sized 50x13 given SetHeight(20) calls SetBounds(10, 20, 50, 20).
		/// </summary>
		internal void SetHeight([In]int Value)
		{
			SetBounds(Left, Top, Width, Value);
		}

		internal void SetWidth([In]int Value)
		{
			SetBounds(Left, Top, Value, Height);
		}
		#endregion


		/// <summary>
		/// The base adjustment runs first, so the owner sees the label's new size when it is
		/// notified.
		/// </summary>
		protected internal override void AdjustBounds()
		{
			base.AdjustBounds();
			// The type test guards the casts, so a null owner or one of another type skips the
			// notification. The owner's current LabelPosition is passed back to SetLabelPosition,
			// leaving the setting unchanged while its setter runs again.
			if (TComponentHelper.get_Owner(this) is TCustomLabeledEdit)
			{
				((TCustomLabeledEdit)(TComponentHelper.get_Owner(this))).SetLabelPosition(((TCustomLabeledEdit)(TComponentHelper.get_Owner(this))).LabelPosition);
			}
		}
		/// <summary>
		/// Name is fixed to "SubLabel" and the label is marked as a subcomponent. Caption starts as
		/// the owner's name only when an owner is given; with a null owner Caption keeps the base
		/// default.
		/// </summary>
		public TBoundLabel(Component AOwner):
			base(AOwner)
		{
			Name = "SubLabel";
			SetSubComponent(true);
			if (AOwner != null)
				Caption = TComponentHelper.get_Name(AOwner);
		}

		/// <summary>
		/// For internal use only, not intended to be used directly by applications.
		/// </summary>
		static TBoundLabel()
		{
			// Running the ExtCtrls unit's class constructor ensures its initialization precedes
			// any use of TBoundLabel.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public class TBoundLabelClass: TCustomLabel.TCustomLabelClass
		{
			public static new TBoundLabelClass Instance;
			/// <summary>
			/// For internal use only, not intended to be used directly by applications.
			/// </summary>
			public TBoundLabelClass() : 
				base()
			{
				// The reference is bound to TBoundLabel's type handle, with the TCustomLabel
				// reference as its parent in the class chain.
				FInstanceTypeHandle = typeof(TBoundLabel).TypeHandle;
				FClassParent = TCustomLabel.TCustomLabelClass.Instance;
			}

			/// <summary>
			/// For internal use only, not intended to be used directly by applications.
			/// </summary>
			public override object Create(Component AOwner)
			{
				object result;
				// The factory passes the owner straight to the public constructor, so Name,
				// subcomponent flag and Caption are set the same way.
				result = new TBoundLabel(AOwner);
				return result;
			}

			/// <summary>
			/// For internal use only, not intended to be used directly by applications.
			/// </summary>
			static TBoundLabelClass()
			{
				// The singleton is assigned before TBoundLabel's static constructor is forced, so
				// it exists when that chain runs.
				Instance = new TBoundLabelClass();
				RuntimeHelpers.RunClassConstructor(typeof(TBoundLabel).TypeHandle);
			}
		}

		#region BiDiMode Property

		/// <summary>
		/// Browsable(false) hides BiDiMode from property lists; reads and writes still pass
		/// straight to the base value.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public new TBiDiMode BiDiMode
		{
			get
			{
				TBiDiMode result = base.BiDiMode;
				return result;
			}
			set
			{
				base.BiDiMode = value;
			}
		}


		/// <summary>
		/// For internal use only, not intended to be used directly by applications.
		/// </summary>
		public new bool stored_BiDiMode()
		{
			// Returns the base answer unchanged; the redeclaration only puts the method beside the
			// hidden property.
			bool result = base.stored_BiDiMode();
			return result;
		}
		#endregion


		#region Caption Property

		/// <summary>
		/// The TCaption attribute marks this property; getter and setter are plain pass-throughs.
		/// </summary>
		[TCaption]
		public new string Caption
		{
			get
			{
				string result = base.Caption;
				return result;
			}
			set
			{
				base.Caption = value;
			}
		}



		public new bool stored_Caption()
		{
			bool result = base.stored_Caption();
			return result;
		}
		#endregion


		#region Color Property

		[System.ComponentModel.Browsable(false)]
		public new TColor Color
		{
			get
			{
				TColor result = base.Color;
				return result;
			}
			set
			{
				base.Color = value;
			}
		}



		public new bool stored_Color()
		{
			bool result = base.stored_Color();
			return result;
		}
		#endregion


		#region DragCursor Property

		/// <summary>
		/// DefaultValue only records a default for tooling; neither accessor applies it.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)(-12))]
		public new TCursor DragCursor
		{
			get
			{
				TCursor result = base.DragCursor;
				return result;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		#endregion


		#region DragKind Property

		/// <summary>
		/// DragKind is made browsable with dkDrag recorded as its default.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(TDragKind.dkDrag)]
		public new TDragKind DragKind
		{
			get
			{
				TDragKind result = base.DragKind;
				return result;
			}
			set
			{
				base.DragKind = value;
			}
		}
		#endregion


		#region DragMode Property

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(TDragMode.dmManual)]
		public new TDragMode DragMode
		{
			get
			{
				TDragMode result = base.DragMode;
				return result;
			}
			set
			{
				base.DragMode = value;
			}
		}
		#endregion


		#region Font Property

		/// <summary>
		/// Font is hidden from property lists, while ParentFont stays visible.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public new TFont Font
		{
			get
			{
				TFont result = base.Font;
				return result;
			}
			set
			{
				base.Font = value;
			}
		}



		public new bool stored_Font()
		{
			bool result = base.stored_Font();
			return result;
		}
		#endregion


		#region Height Property

		/// <summary>
		/// Height is browsable and, unlike Left and Top, writable; writes go through SetHeight and
		/// so through SetBounds.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new int Height
		{
			get
			{
				int result = GetHeight();
				return result;
			}
			[param: In]set
			{
				SetHeight((int)value);
			}
		}
		#endregion


		#region Left Property

		/// <summary>
		/// Having no setter, Left cannot be assigned through a TBoundLabel reference; moving the
		/// label goes through SetBounds or the base type.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new int Left
		{
			get
			{
				int result = GetLeft();
				return result;
			}
		}
		#endregion


		#region ParentBiDiMode Property

		/// <summary>
		/// ParentBiDiMode stays visible although BiDiMode itself is hidden.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		public new bool ParentBiDiMode
		{
			get
			{
				bool result = base.ParentBiDiMode;
				return result;
			}
			set
			{
				base.ParentBiDiMode = value;
			}
		}
		#endregion


		#region ParentColor Property

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		public new bool ParentColor
		{
			get
			{
				bool result = base.ParentColor;
				return result;
			}
			set
			{
				base.ParentColor = value;
			}
		}
		#endregion


		#region ParentFont Property

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		public new bool ParentFont
		{
			get
			{
				bool result = base.ParentFont;
				return result;
			}
			set
			{
				base.ParentFont = value;
			}
		}
		#endregion


		#region ParentShowHint Property

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		public new bool ParentShowHint
		{
			get
			{
				bool result = base.ParentShowHint;
				return result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}
		#endregion


		#region PopupMenu Property

		/// <summary>
		/// PopupMenu has no DefaultValue attribute, unlike most browsable properties here.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu result = base.PopupMenu;
				return result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		#endregion


		#region ShowAccelChar Property

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		public new bool ShowAccelChar
		{
			get
			{
				bool result = base.ShowAccelChar;
				return result;
			}
			set
			{
				base.ShowAccelChar = value;
			}
		}
		#endregion


		#region ShowHint Property

		/// <summary>
		/// ShowHint is hidden while ParentShowHint stays browsable.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public new bool ShowHint
		{
			get
			{
				bool result = base.ShowHint;
				return result;
			}
			set
			{
				base.ShowHint = value;
			}
		}



		public new bool stored_ShowHint()
		{
			bool result = base.stored_ShowHint();
			return result;
		}
		#endregion


		#region Top Property

		/// <summary>
		/// Top is read-only here for the same reason as Left.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new int Top
		{
			get
			{
				int result = GetTop();
				return result;
			}
		}
		#endregion


		#region Transparent Property

		/// <summary>
		/// Transparent is hidden; stored_Transparent still reports the base answer.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public new bool Transparent
		{
			get
			{
				bool result = base.Transparent;
				return result;
			}
			set
			{
				base.Transparent = value;
			}
		}



		public new bool stored_Transparent()
		{
			bool result = base.stored_Transparent();
			return result;
		}
		#endregion


		#region Layout Property

		/// <summary>
		/// Layout defaults to tlTop for designer purposes only.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(TTextLayout.tlTop)]
		public new TTextLayout Layout
		{
			get
			{
				TTextLayout result = base.Layout;
				return result;
			}
			set
			{
				base.Layout = value;
			}
		}
		#endregion


		#region WordWrap Property

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public new bool WordWrap
		{
			get
			{
				bool result = base.WordWrap;
				return result;
			}
			set
			{
				base.WordWrap = value;
			}
		}
		#endregion


		#region Width Property

		/// <summary>
		/// Width writes go through SetWidth, keeping Left, Top and Height as they are.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new int Width
		{

			get
			{
				int result = GetWidth();
				return result;
			}
			[param: In]
			set
			{
				SetWidth((int)value);
			}
		}
		#endregion


		#region Events

		#region OnClick Event

		/// <summary>
		/// Synchronized on an instance method locks the label instance for the call, so these
		/// accessors are serialized per label.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnClick()
		{
			TNotifyEvent result = base.get_OnClick();
			return result;
		}

		/// <summary>
		/// The handler is handed to the base setter unchanged; null is passed on as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick((TNotifyEvent)Value);
		}

		/// <summary>
		/// For internal use only, not intended to be used directly by applications.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			bool result = base.stored_OnClick();
			return result;
		}
		#endregion

		/// <summary>
		/// Add and remove go through the base event, so handlers attached here and through a
		/// base-typed reference share one store.
		/// </summary>
		public new event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}



		#region OnContextPopup Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent result = base.get_OnContextPopup();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup((TContextPopupEvent)Value);
		}
		#endregion

		/// <summary>
		/// Context-popup handlers are forwarded to the base event in the same way.
		/// </summary>
		public new event TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnContextPopup += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnContextPopup -= value;
			}
		}



		#region OnDblClick Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent result = base.get_OnDblClick();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick((TNotifyEvent)Value);
		}
		#endregion

		/// <summary>
		/// Double-click handlers are forwarded to the base event.
		/// </summary>
		public new event TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDblClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDblClick -= value;
			}
		}



		#region OnDragDrop Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent result = base.get_OnDragDrop();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop((TDragDropEvent)Value);
		}
		#endregion

		/// <summary>
		/// Drag-drop handlers are forwarded to the base event under the same lock.
		/// </summary>
		public new event TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragDrop += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragDrop -= value;
			}
		}



		#region OnDragOver Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent result = base.get_OnDragOver();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver((TDragOverEvent)Value);
		}
		#endregion

		public new event TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragOver += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragOver -= value;
			}
		}



		#region OnEndDock Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent result = base.get_OnEndDock();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock((TEndDragEvent)Value);
		}
		#endregion

		/// <summary>
		/// OnEndDock uses TEndDragEvent, the same delegate type as OnEndDrag.
		/// </summary>
		public new event TEndDragEvent OnEndDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDock -= value;
			}
		}



		#region OnEndDrag Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent result = base.get_OnEndDrag();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag((TEndDragEvent)Value);
		}
		#endregion

		public new event TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDrag += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDrag -= value;
			}
		}



		#region OnMouseActivate Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent result = base.get_OnMouseActivate();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate((TMouseActivateEvent)Value);
		}
		#endregion

		/// <summary>
		/// Mouse-activate handlers are forwarded to the base event.
		/// </summary>
		public new event TMouseActivateEvent OnMouseActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseActivate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseActivate -= value;
			}
		}



		#region OnMouseDown Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseDown()
		{
			TMouseEvent result = base.get_OnMouseDown();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown((TMouseEvent)Value);
		}
		#endregion

		/// <summary>
		/// OnMouseDown and OnMouseUp share the TMouseEvent delegate type and both forward to the
		/// base.
		/// </summary>
		public new event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}



		#region OnMouseMove Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent result = base.get_OnMouseMove();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove((TMouseMoveEvent)Value);
		}
		#endregion

		public new event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}



		#region OnMouseUp Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseUp()
		{
			TMouseEvent result = base.get_OnMouseUp();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp((TMouseEvent)Value);
		}
		#endregion

		public new event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}



		#region OnStartDock Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent result = base.get_OnStartDock();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock((TStartDockEvent)Value);
		}
		#endregion

		/// <summary>
		/// Start-dock handlers are forwarded to the base event.
		/// </summary>
		public new event TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDock -= value;
			}
		}



		#region OnStartDrag Event

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent result = base.get_OnStartDrag();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag((TStartDragEvent)Value);
		}
		#endregion

		/// <summary>
		/// Start-drag handlers are forwarded to the base event, like every other event in this
		/// class.
		/// </summary>
		public new event TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDrag += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDrag -= value;
			}
		}
		#endregion
	}
}
