/*
 * Implements a tabbed page container whose pages are tab sheets kept in FPages, with a separate
 * tab strip (Tabs) that lists only sheets whose tab is showing, so tab indexes and page indexes
 * differ whenever a tab is hidden. Selecting a page runs through SetActivePage and
 * ChangeActivePage, which keep FActivePage, TabIndex and the parent form's focused control in
 * step, while SetTabIndex and Change feed tab-strip selections back into the same path. The
 * control can also act as a dock site: DockClient creates a sheet and stores it in FNewDockSheet
 * so DoAddDockClient can reparent the incoming control into it, and UndockClient records a sheet
 * in FUndockingPage for DoRemoveDockClient to free later. Window messages for keyboard paging,
 * design-time hit testing, dock notifications, mouse-driven undocking and background erasing are
 * handled by the message methods. Most of the remaining members re-expose inherited properties and
 * events unchanged.
 */
namespace Elrevia.Vcl {
	/// <summary>
	/// Tab-page container; it owns the list of its sheets and the back-reference each sheet holds
	/// to it, which Dispose and RemovePage clear.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
	public class TPageControl : Elrevia.Vcl.TCustomTabControl {
		/// <summary>
		/// Replaces the inherited style flags with exactly the three set here and starts with an
		/// empty page list; sheets join it later through InsertPage.
		/// </summary>
		public TPageControl( System.ComponentModel.Component AOwner ) : base( AOwner ) {
			this.ControlStyle = Elrevia.Vcl.TControlStyle.csOpaque | Elrevia.Vcl.TControlStyle.csDoubleClicks | Elrevia.Vcl.TControlStyle.csPannable;
			this.FPages = new Elrevia.Vcl.TList( );
		}
		
		/// <summary>
		/// Class-reference object for TPageControl: it records the instance type and the parent
		/// class reference, and creates new controls through Create.
		/// </summary>
		[System.CLSCompliantAttribute( false )]
		[System.Runtime.InteropServices.ComVisibleAttribute( false )]
		public class MetaClass : Elrevia.Vcl.TCustomTabControl.TCustomTabControlClass {
			/// <summary>
			/// Links this class reference to its parent's shared Instance, which chains
			/// TPageControl's class reference to TCustomTabControl's.
			/// </summary>
			public MetaClass( ) {
				this.FInstanceTypeHandle = typeof( Elrevia.Vcl.TPageControl ).TypeHandle;
				this.FClassParent = Elrevia.Vcl.TCustomTabControl.TCustomTabControlClass.Instance;
			}
			
			/// <summary>
			/// Builds the single shared Instance first, then forces TPageControl's own static
			/// constructor to run so its unit setup is done before any instance is created through
			/// this class reference.
			/// </summary>
			static MetaClass( ) {
				Elrevia.Vcl.TPageControl.MetaClass.Instance = new Elrevia.Vcl.TPageControl.MetaClass( );
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.TPageControl ).TypeHandle );
			}
			
			public static new Elrevia.Vcl.TPageControl.MetaClass Instance;
			
			/// <summary>
			/// Factory used in place of a direct constructor call; the new control is owned by
			/// AOwner.
			/// </summary>
			public override object Create( System.ComponentModel.Component AOwner ) {
				return new Elrevia.Vcl.TPageControl( AOwner );
			}
		}
		
		/// <summary>
		/// Guarded by Disposed_, so a second call does nothing.
		/// </summary>
		public override void Dispose( ) {
			if (!this.Disposed_) {
				// Each sheet's FPageControl is nulled before the list is freed, so no surviving
				// sheet still points at this disposed control; entries that are not tab sheets are
				// skipped.
				for (int i = 0, last = this.FPages.Count - 1; i <= last; i++) {
					if (this.FPages[i] is Elrevia.Vcl.TTabSheet) {
						((Elrevia.Vcl.TTabSheet)(this.FPages[i]) ).FPageControl = null;
					}
				}
				this.FPages.Free( );
				// The base is disposed only after the pages are detached, and Disposed_ is set
				// last.
				base.Dispose( );
				this.Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Walks FPages cyclically from CurPage and returns the first page after it (or before it,
		/// when GoForward is false) whose tab is visible, or any page when CheckTabVisible is
		/// false. With three pages and CurPage at index 2 going forward, i becomes 3, wraps to 0,
		/// and page 0 is returned if it qualifies. The loop stops when it comes back to the start
		/// index, so CurPage itself can be the result when it is the only page that qualifies, and
		/// null comes back for an empty list or when nothing qualifies.
		/// </summary>
		public Elrevia.Vcl.TTabSheet FindNextPage( Elrevia.Vcl.TTabSheet CurPage, bool GoForward, bool CheckTabVisible ) {
			int i;
			Elrevia.Vcl.TTabSheet Page;
			if (this.FPages.Count != 0) {
				int index = this.FPages.IndexOf( CurPage );
				// A CurPage not in the list (including null) starts at the far end, so the first
				// step lands on page 0 going forward or on the last page going backward.
				if (index == -1) {
					if (GoForward) {
						index = this.FPages.Count - 1;
					}
					else {
						index = 0;
					}
				}
				i = index;
				do {
					if (GoForward) {
						i = i + 1;
						if (i == this.FPages.Count) {
							i = 0;
						}
					}
					else {
						// Going backward from 0 first jumps to Count so that the decrement lands
						// on the last index.
						if (i == 0) {
							i = this.FPages.Count;
						}
						i = i - 1;
					}
					Page = this.FPages[i] as Elrevia.Vcl.TTabSheet;
					if (!(CheckTabVisible) || Page.TabVisible) {
						return Page;
					}
				} while (!(i == index));
			}
			return null;
		}
		
		/// <summary>
		/// Reports every page, in FPages order and including pages with hidden tabs, to the
		/// streaming callback as this control's children.
		/// </summary>
		protected internal override void GetChildren( Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root ) {
			for (int i = 0, last = this.FPages.Count - 1; i <= last; i++) {
				Proc.Invoke( this.FPages[i] as System.ComponentModel.Component );
			}
		}
		
		/// <summary>
		/// Moves to the neighbouring page only if one is found, it differs from the current one,
		/// and CanChange allows the switch; Change then runs afterwards so the change is reported
		/// once the new page is active.
		/// </summary>
		public void SelectNextPage( bool GoForward, [System.Runtime.InteropServices.DefaultParameterValueAttribute( true )] bool CheckTabVisible ) {
			Elrevia.Vcl.TTabSheet Page = this.FindNextPage( this.ActivePage, GoForward, CheckTabVisible );
			if ((Page != null) && !(object.Equals( Page, this.ActivePage )) && this.CanChange( )) {
				this.SetActivePage( Page );
				this.Change( );
			}
		}
		
		/// <summary>
		/// Index of the active page within FPages (not within the visible tabs), or -1 when no page
		/// is active; setting an out-of-range value clears the active page.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute( false )]
		public int ActivePageIndex {
			get { 
				return this.GetActivePageIndex( );
			}
			[param: System.Runtime.InteropServices.In]
			set { 
				this.SetActivePageIndex( value );
			}
		}
		
		/// <summary>
		/// Counts all pages, including those whose tab is hidden.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute( false )]
		public int PageCount {
			get { 
				return this.GetPageCount( );
			}
		}
		
		/// <summary>
		/// Indexes FPages directly, so the index is a page index, not a tab index; the attribute
		/// exposes the indexer under the name Pages.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerNameAttribute( @"Pages" )]
		[System.ComponentModel.BrowsableAttribute( false )]
		public Elrevia.Vcl.TTabSheet this[int Index] {
			get { 
				return this.GetPage( Index );
			}
		}

		/// <summary>
		/// Reads the stored field directly, but writing goes through SetActivePage, which ignores
		/// sheets that belong to another control.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute( true )]
		public Elrevia.Vcl.TTabSheet ActivePage {
			get { 
				return this.FActivePage;
			}
			set { 
				this.SetActivePage( value );
			}
		}
		
		/// <summary>
		/// From here on, inherited members are re-declared with Browsable and DefaultValue
		/// attributes for designers, while reading and writing still go straight to the base class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public Elrevia.Vcl.TAlign Align {
			get { 
				return base.Align;
			}
			set { 
				base.Align = value;
			}
		}
		
		/// <summary>
		/// The get_/set_ methods marked SpecialName expose inherited members as plain accessor
		/// methods, and each stored_ method passes the base class's answer through unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public Elrevia.Vcl.TAnchors get_Anchors() {
			return base.Anchors;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Anchors( Elrevia.Vcl.TAnchors Value ) {
			base.Anchors = Value;
		}

		public bool stored_Anchors() {
			return base.stored_Anchors( );
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public Elrevia.Vcl.TBiDiMode get_BiDiMode() {
			return base.BiDiMode;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_BiDiMode( Elrevia.Vcl.TBiDiMode Value ) {
			base.BiDiMode = Value;
		}

		public bool stored_BiDiMode() {
			return base.stored_BiDiMode( );
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		public Elrevia.Vcl.TSizeConstraints Constraints {
			get { 
				return base.Constraints;
			}
			[param: System.Runtime.InteropServices.In]
			set { 
				base.Constraints = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public bool DockSite {
			get { 
				return base.DockSite;
			}
			set { 
				base.DockSite = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(-12) )]
		public Elrevia.Vcl.TCursor DragCursor {
			get { 
				return base.DragCursor;
			}
			set { 
				base.DragCursor = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public Elrevia.Vcl.TDragKind DragKind {
			get { 
				return base.DragKind;
			}
			set { 
				base.DragKind = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public Elrevia.Vcl.TDragMode DragMode {
			get { 
				return base.DragMode;
			}
			set { 
				base.DragMode = value;
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_Enabled() {
			return base.Enabled;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Enabled( bool Value ) {
			base.Enabled = Value;
		}

		public bool stored_Enabled() {
			return base.stored_Enabled( );
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public Elrevia.Vcl.TFont get_Font() {
			return base.Font;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Font( Elrevia.Vcl.TFont Value ) {
			base.Font = Value;
		}

		public bool stored_Font() {
			return base.stored_Font( );
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public bool HotTrack {
			get { 
				return base.HotTrack;
			}
			set { 
				base.HotTrack = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		public Elrevia.Vcl.TCustomImageList Images {
			get { 
				return base.Images;
			}
			set { 
				base.Images = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public bool MultiLine {
			get { 
				return base.MultiLine;
			}
			set { 
				base.MultiLine = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public bool OwnerDraw {
			get { 
				return base.OwnerDraw;
			}
			set { 
				base.OwnerDraw = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(-1) )]
		public bool ParentBiDiMode {
			get { 
				return base.ParentBiDiMode;
			}
			set { 
				base.ParentBiDiMode = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(-1) )]
		public bool ParentFont {
			get { 
				return base.ParentFont;
			}
			set { 
				base.ParentFont = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(-1) )]
		public bool ParentShowHint {
			get { 
				return base.ParentShowHint;
			}
			set { 
				base.ParentShowHint = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		public Elrevia.Vcl.TPopupMenu PopupMenu {
			get { 
				return base.PopupMenu;
			}
			set { 
				base.PopupMenu = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public bool RaggedRight {
			get { 
				return base.RaggedRight;
			}
			set { 
				base.RaggedRight = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public bool ScrollOpposite {
			get { 
				return base.ScrollOpposite;
			}
			set { 
				base.ScrollOpposite = value;
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_ShowHint() {
			return base.ShowHint;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_ShowHint( bool Value ) {
			base.ShowHint = Value;
		}

		public bool stored_ShowHint() {
			return base.stored_ShowHint( );
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public Elrevia.Vcl.TTabStyle Style {
			get { 
				return base.Style;
			}
			set { 
				base.Style = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public short TabHeight {
			get { 
				return base.TabHeight;
			}
			set { 
				base.TabHeight = value;
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public int get_TabIndex() {
			return base.TabIndex;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_TabIndex( int Value ) {
			base.TabIndex = Value;
		}

		/// <summary>
		/// Returns false unconditionally, unlike the other stored_ methods that defer to the base;
		/// the selection is carried by ActivePage instead.
		/// </summary>
		public bool stored_TabIndex() {
			return false;
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(-1) )]
		public Elrevia.Vcl.TTabOrder TabOrder {
			get { 
				return base.TabOrder;
			}
			set { 
				base.TabOrder = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public Elrevia.Vcl.TTabPosition TabPosition {
			get { 
				return base.TabPosition;
			}
			set { 
				base.TabPosition = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(-1) )]
		public bool TabStop {
			get { 
				return base.TabStop;
			}
			set { 
				base.TabStop = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute( true )]
		[System.ComponentModel.DefaultValueAttribute( (short)(0) )]
		public short TabWidth {
			get { 
				return base.TabWidth;
			}
			set { 
				base.TabWidth = value;
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_Visible() {
			return base.Visible;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Visible( bool Value ) {
			base.Visible = Value;
		}

		public bool stored_Visible() {
			return base.stored_Visible( );
		}
		
		/// <summary>
		/// The Synchronized attribute makes each of these instance accessors lock on the control
		/// while it runs, and each one only hands the handler to or from the base class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TNotifyEvent get_OnChange() {
			return base.get_OnChange( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnChange( Elrevia.Vcl.TNotifyEvent Value ) {
			base.set_OnChange( Value );
		}

		/// <summary>
		/// Event form of the same handler: add and remove combine into or remove from the base
		/// event, also under the instance lock.
		/// </summary>
		public event Elrevia.Vcl.TNotifyEvent OnChange {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnChange += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnChange -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TTabChangingEvent get_OnChanging() {
			return base.get_OnChanging( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnChanging( Elrevia.Vcl.TTabChangingEvent Value ) {
			base.set_OnChanging( Value );
		}

		public event Elrevia.Vcl.TTabChangingEvent OnChanging {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnChanging += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnChanging -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TContextPopupEvent get_OnContextPopup() {
			return base.get_OnContextPopup( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnContextPopup( Elrevia.Vcl.TContextPopupEvent Value ) {
			base.set_OnContextPopup( Value );
		}

		public event Elrevia.Vcl.TContextPopupEvent OnContextPopup {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnContextPopup += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnContextPopup -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TDockDropEvent get_OnDockDrop() {
			return base.get_OnDockDrop( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnDockDrop( Elrevia.Vcl.TDockDropEvent Value ) {
			base.set_OnDockDrop( Value );
		}

		public event Elrevia.Vcl.TDockDropEvent OnDockDrop {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnDockDrop += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnDockDrop -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TDockOverEvent get_OnDockOver() {
			return base.get_OnDockOver( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnDockOver( Elrevia.Vcl.TDockOverEvent Value ) {
			base.set_OnDockOver( Value );
		}

		public event Elrevia.Vcl.TDockOverEvent OnDockOver {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnDockOver += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnDockOver -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TDragDropEvent get_OnDragDrop() {
			return base.get_OnDragDrop( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnDragDrop( Elrevia.Vcl.TDragDropEvent Value ) {
			base.set_OnDragDrop( Value );
		}

		public event Elrevia.Vcl.TDragDropEvent OnDragDrop {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnDragDrop += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnDragDrop -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TDragOverEvent get_OnDragOver() {
			return base.get_OnDragOver( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnDragOver( Elrevia.Vcl.TDragOverEvent Value ) {
			base.set_OnDragOver( Value );
		}

		public event Elrevia.Vcl.TDragOverEvent OnDragOver {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnDragOver += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnDragOver -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TDrawTabEvent get_OnDrawTab() {
			return base.get_OnDrawTab( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnDrawTab( Elrevia.Vcl.TDrawTabEvent Value ) {
			base.set_OnDrawTab( Value );
		}

		public event Elrevia.Vcl.TDrawTabEvent OnDrawTab {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnDrawTab += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnDrawTab -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TEndDragEvent get_OnEndDock() {
			return base.get_OnEndDock( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnEndDock( Elrevia.Vcl.TEndDragEvent Value ) {
			base.set_OnEndDock( Value );
		}

		public event Elrevia.Vcl.TEndDragEvent OnEndDock {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnEndDock += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnEndDock -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TEndDragEvent get_OnEndDrag() {
			return base.get_OnEndDrag( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnEndDrag( Elrevia.Vcl.TEndDragEvent Value ) {
			base.set_OnEndDrag( Value );
		}

		public event Elrevia.Vcl.TEndDragEvent OnEndDrag {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnEndDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnEndDrag -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TNotifyEvent get_OnEnter() {
			return base.get_OnEnter( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnEnter( Elrevia.Vcl.TNotifyEvent Value ) {
			base.set_OnEnter( Value );
		}

		public event Elrevia.Vcl.TNotifyEvent OnEnter {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnEnter += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnEnter -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TNotifyEvent get_OnExit() {
			return base.get_OnExit( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnExit( Elrevia.Vcl.TNotifyEvent Value ) {
			base.set_OnExit( Value );
		}

		public event Elrevia.Vcl.TNotifyEvent OnExit {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnExit += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnExit -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TTabGetImageEvent get_OnGetImageIndex() {
			return base.get_OnGetImageIndex( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnGetImageIndex( Elrevia.Vcl.TTabGetImageEvent Value ) {
			base.set_OnGetImageIndex( Value );
		}

		public event Elrevia.Vcl.TTabGetImageEvent OnGetImageIndex {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnGetImageIndex += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnGetImageIndex -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TGetSiteInfoEvent get_OnGetSiteInfo() {
			return base.get_OnGetSiteInfo( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnGetSiteInfo( Elrevia.Vcl.TGetSiteInfoEvent Value ) {
			base.set_OnGetSiteInfo( Value );
		}

		public event Elrevia.Vcl.TGetSiteInfoEvent OnGetSiteInfo {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnGetSiteInfo += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnGetSiteInfo -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TMouseActivateEvent get_OnMouseActivate() {
			return base.get_OnMouseActivate( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnMouseActivate( Elrevia.Vcl.TMouseActivateEvent Value ) {
			base.set_OnMouseActivate( Value );
		}

		public event Elrevia.Vcl.TMouseActivateEvent OnMouseActivate {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnMouseActivate += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnMouseActivate -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TMouseEvent get_OnMouseDown() {
			return base.get_OnMouseDown( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnMouseDown( Elrevia.Vcl.TMouseEvent Value ) {
			base.set_OnMouseDown( Value );
		}

		public event Elrevia.Vcl.TMouseEvent OnMouseDown {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnMouseDown += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnMouseDown -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TNotifyEvent get_OnMouseEnter() {
			return base.get_OnMouseEnter( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnMouseEnter( Elrevia.Vcl.TNotifyEvent Value ) {
			base.set_OnMouseEnter( Value );
		}

		public event Elrevia.Vcl.TNotifyEvent OnMouseEnter {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnMouseEnter += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnMouseEnter -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TNotifyEvent get_OnMouseLeave() {
			return base.get_OnMouseLeave( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnMouseLeave( Elrevia.Vcl.TNotifyEvent Value ) {
			base.set_OnMouseLeave( Value );
		}

		public event Elrevia.Vcl.TNotifyEvent OnMouseLeave {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnMouseLeave += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnMouseLeave -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TMouseMoveEvent get_OnMouseMove() {
			return base.get_OnMouseMove( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnMouseMove( Elrevia.Vcl.TMouseMoveEvent Value ) {
			base.set_OnMouseMove( Value );
		}

		public event Elrevia.Vcl.TMouseMoveEvent OnMouseMove {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnMouseMove += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnMouseMove -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TMouseEvent get_OnMouseUp() {
			return base.get_OnMouseUp( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnMouseUp( Elrevia.Vcl.TMouseEvent Value ) {
			base.set_OnMouseUp( Value );
		}

		public event Elrevia.Vcl.TMouseEvent OnMouseUp {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnMouseUp += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnMouseUp -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TNotifyEvent get_OnResize() {
			return base.get_OnResize( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnResize( Elrevia.Vcl.TNotifyEvent Value ) {
			base.set_OnResize( Value );
		}

		public event Elrevia.Vcl.TNotifyEvent OnResize {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnResize += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnResize -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TStartDockEvent get_OnStartDock() {
			return base.get_OnStartDock( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnStartDock( Elrevia.Vcl.TStartDockEvent Value ) {
			base.set_OnStartDock( Value );
		}

		public event Elrevia.Vcl.TStartDockEvent OnStartDock {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnStartDock += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnStartDock -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TStartDragEvent get_OnStartDrag() {
			return base.get_OnStartDrag( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnStartDrag( Elrevia.Vcl.TStartDragEvent Value ) {
			base.set_OnStartDrag( Value );
		}

		public event Elrevia.Vcl.TStartDragEvent OnStartDrag {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnStartDrag += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnStartDrag -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public Elrevia.Vcl.TUnDockEvent get_OnUnDock() {
			return base.get_OnUnDock( );
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
		public void set_OnUnDock( Elrevia.Vcl.TUnDockEvent Value ) {
			base.set_OnUnDock( Value );
		}

		public event Elrevia.Vcl.TUnDockEvent OnUnDock {
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add {
				base.OnUnDock += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove {
				base.OnUnDock -= value;
			}
		}
		
		/// <summary>
		/// Hit-tests the message's mouse position against the tab strip by sending a structure
		/// message to the window. Result becomes 1 only when the point is over a tab (non-negative
		/// item) other than the current TabIndex; otherwise Message.Result is left as it arrived.
		/// </summary>
		[Elrevia.Delphi.MessageMethod( 45084 )]
		public virtual void CMDesignHitTest( ref Elrevia.Vcl.TWMMouse Message ) {
			int Result;
			Elrevia.Vcl.tagTCHITTESTINFO info = new Elrevia.Vcl.tagTCHITTESTINFO( );
			info.pt.X = Message.Pos.X;
			info.pt.Y = Message.Pos.Y;
			Result = Elrevia.Vcl.Units.Messages.SendStructMessage( this.Handle, 4877, 0, (System.Object)info );
			if ((Result >= 0) && !(Result == this.TabIndex)) {
				Message.Result = 1;
			}
		}
		
		/// <summary>
		/// Handled only when this control or one of its child windows has focus, the character code
		/// is 9 and the key read by GetKeyState(17) is down (a negative state). The direction is
		/// forward unless the key read by GetKeyState(16) is also down, and Result 1 marks the
		/// message as handled; every other case goes to the base handler.
		/// </summary>
		[Elrevia.Delphi.MessageMethod( 45061 )]
		public virtual void CMDialogKey( ref Elrevia.Vcl.TWMKey Message ) {
			if ((this.Focused( ) || (Elrevia.Vcl.Units.Windows.IsChild( this.Handle, Elrevia.Vcl.Units.Windows.GetFocus( ) ) != 0)) && (Message.CharCode == 9) && (Elrevia.Vcl.Units.Windows.GetKeyState( 17 ) < 0)) {
				this.SelectNextPage( Elrevia.Vcl.Units.Windows.GetKeyState( 16 ) >= 0, true );
				Message.Result = 1;
			}
			else {
				base.CMDialogKey( ref Message );
			}
		}
		
		/// <summary>
		/// Applies notifications from a docked client to the sheet hosting it, so a text change
		/// renames the tab and a visibility change shows or hides the tab. The message is always
		/// passed on to DefaultHandler afterwards, whether or not a page was found.
		/// </summary>
		[Elrevia.Delphi.MessageMethod( 45378 )]
		public virtual void CMDockNotification( ref Elrevia.Vcl.TCMDockNotification Message ) {
			Elrevia.Vcl.TTabSheet Page = this.GetPageFromDockClient( (Elrevia.Vcl.TControl)Message.Client );
			if (Page != null) {
				int ClientMsg = (int)Message.NotifyRec.ClientMsg;
				if (ClientMsg == Elrevia.Vcl.Units.Messages.WM_SETTEXT) {
					// The new text is read from the pointer in the notification's LParam, and the
					// caption keeps only the part before the first CR or LF: "Tools\r\nMore"
					// becomes "Tools", and text without line breaks is used whole.
					string St = System.Runtime.InteropServices.Marshal.PtrToStringAuto( (System.IntPtr)Message.NotifyRec.MsgLParam );
					for (int i = 1, Len = St == null ? 0 : St.Length; i <= Len; i++) {
						char c = St[i-1];
						if ((c == '\n') || (c == '\r')) {
							int UseLength = i - 1;
							if (St == null) {
								St = string.Empty;
							}
							if (UseLength > St.Length) {
								St = (UseLength==0)?string.Empty:St.PadRight( UseLength );
							}
							else {
								St = (UseLength==0)?string.Empty:St.Substring( 0, UseLength );
							}
							break;
						}
					}
					Page.Caption = St;
				}
				else if (ClientMsg == Elrevia.Vcl.Units.Messages.CM_VISIBLECHANGED) {
					// Any non-zero WParam makes the tab visible; zero hides it.
					Page.TabVisible = Message.NotifyRec.MsgWParam != 0;
				}
			}
			// DefaultHandler takes its message by reference as an object, so it is passed through
			// a local and whatever the handler leaves there is assigned back to the caller's
			// message.
			System.Object Msg = Message;
			this.DefaultHandler( ref Msg );
			Message = Msg as Elrevia.Vcl.TCMDockNotification;
		}
		
		/// <summary>
		/// The base handler runs first so the normal tab selection happens, then a press on a tab
		/// whose sheet hosts a control docked here starts dragging that control, but only in tsTabs
		/// style.
		/// </summary>
		[Elrevia.Delphi.MessageMethod( 513 )]
		public virtual void WMLButtonDown( ref Elrevia.Vcl.TWMMouse Message ) {
			Elrevia.Vcl.TControl DockClient;
			Elrevia.Vcl.TPoint MousePos;
			base.WMLButtonDown( ref Message );
			MousePos.X = Message.Pos.X;
			MousePos.Y = Message.Pos.Y;
			DockClient = this.GetDockClientFromMousePos( MousePos );
			if ((DockClient != null) && (this.Style == Elrevia.Vcl.TTabStyle.tsTabs)) {
				DockClient.BeginDrag( false, -1 );
			}
		}
		
		/// <summary>
		/// Double-clicking a tab that hosts a docked client calls ManualDock with no target and
		/// alNone for that client; the base handler has already run.
		/// </summary>
		[Elrevia.Delphi.MessageMethod( 515 )]
		public virtual void WMLButtonDblClk( ref Elrevia.Vcl.TWMMouse Message ) {
			Elrevia.Vcl.TControl DockClient;
			Elrevia.Vcl.TPoint MousePos;
			base.WMLButtonDblClk( ref Message );
			MousePos.X = Message.Pos.X;
			MousePos.Y = Message.Pos.Y;
			DockClient = this.GetDockClientFromMousePos( MousePos );
			if (DockClient != null) {
				DockClient.ManualDock( null, null, Elrevia.Vcl.TAlign.alNone );
			}
		}
		
		/// <summary>
		/// With themes enabled and ParentBackground set, Result 1 reports the background as erased
		/// without painting it; in any other case the base handler erases it.
		/// </summary>
		[Elrevia.Delphi.MessageMethod( 20 )]
		public virtual void WMEraseBkGnd( ref Elrevia.Vcl.TWMEraseBkgnd Message ) {
			if (!(Elrevia.Vcl.Units.Themes.ThemeServices( ).ThemesEnabled) || !(this.ParentBackground)) {
				base.WMEraseBkgnd( ref Message );
			}
			else {
				Message.Result = 1;
			}
		}
		
		/// <summary>
		/// Returns the page that is the client's direct parent, provided the client is also docked
		/// into this control; the first match is returned, and null when there is none.
		/// </summary>
		protected internal Elrevia.Vcl.TTabSheet GetPageFromDockClient( Elrevia.Vcl.TControl Client ) {
			Elrevia.Vcl.TTabSheet Result;
			Result = null;
			for (int i = 0, last = this.PageCount - 1; i <= last; i++) {
				if (object.Equals( Client.Parent, this[i] ) && object.Equals( Client.HostDockSite, this )) {
					Result = this[i];
					break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Docks a control into a new sheet, or, if the control already sits on one of this
		/// control's pages, just moves that page to the last position. The result is 0 in both
		/// cases.
		/// </summary>
		protected internal override int DockClient( Elrevia.Vcl.TDragDockObject DockSource, Elrevia.Vcl.TPoint MousePos ) {
			int Result;
			Elrevia.Vcl.TControl Control;
			bool B;
			Result = 0;
			Control = DockSource.Control;
			for (int i = 0, last = this.PageCount - 1; i <= last; i++) {
				if (object.Equals( Control.Parent, this[i] )) {
					this[i].set_PageIndex( this.PageCount - 1 );
					return Result;
				}
			}
			// FNewDockSheet must be set before Control.Dock runs, because DoAddDockClient
			// reparents the incoming client into whatever sheet this field holds.
			this.FNewDockSheet = new Elrevia.Vcl.TTabSheet( (System.ComponentModel.Component)this );
			try {
				try {
					// A docked form lends its caption to the new tab; other controls leave the
					// sheet caption as it was created.
					if (Control is Elrevia.Vcl.TCustomForm) {
						this.FNewDockSheet.Caption = ((Elrevia.Vcl.TCustomForm)(Control) ).Caption;
					}
					this.FNewDockSheet.PageControl = this;
					Control.Dock( this, DockSource.DockRect );
				}
				catch (System.Exception Exception_) {
					// A thrown object that is not an Exception arrives wrapped in
					// RuntimeWrappedException, so the inner object is unwrapped before it is
					// recorded as the current exception object. The half-built sheet is freed and
					// the original exception is rethrown.
					if (Exception_ is System.Runtime.CompilerServices.RuntimeWrappedException) {
						Elrevia.Delphi.Units.System.ExceptObject = ((System.Runtime.CompilerServices.RuntimeWrappedException)Exception_).WrappedException;
					}
					else {
						Elrevia.Delphi.Units.System.ExceptObject = Exception_;
					}
					this.FNewDockSheet.Free( );
					throw;
				}
				// The tab's visibility follows the docked control's visibility, and only a visible
				// control's sheet becomes the active page.
				B = Control.Visible;
				this.FNewDockSheet.TabVisible = B;
				if (B) {
					this.ActivePage = this.FNewDockSheet;
				}
				Control.Align = Elrevia.Vcl.TAlign.alClient;
			}
			finally {
				// The field is cleared in every outcome, so DoAddDockClient does nothing outside a
				// DockClient call.
				this.FNewDockSheet = null;
			}
			return Result;
		}

		/// <summary>
		/// Never refuses the undock. When the client sits on one of these pages, that sheet is
		/// remembered in FUndockingPage for DoRemoveDockClient to free, and the client's alignment
		/// is reset to alNone.
		/// </summary>
		protected internal override bool UndockClient( Elrevia.Vcl.TControl NewTarget, Elrevia.Vcl.TControl Client ) {
			bool Result;
			Elrevia.Vcl.TTabSheet UndockSheet;
			Result = true;
			UndockSheet = this.GetPageFromDockClient( Client );
			if (UndockSheet != null) {
				this.FUndockingPage = UndockSheet;
				Client.Align = Elrevia.Vcl.TAlign.alNone;
			}
			return Result;
		}
		
		/// <summary>
		/// The tab index is first mapped to a page index, because FPages also holds pages whose
		/// tabs are hidden; the tab can be shown only when that page is enabled.
		/// </summary>
		protected internal override bool CanShowTab( int TabIndex ) {
			bool Result;
			Result = ( this.FPages[this.PageIndexFromTabIndex( TabIndex )] as Elrevia.Vcl.TTabSheet ).Enabled;
			return Result;
		}
		
		/// <summary>
		/// Makes the active page match the selected tab before the base Change runs. At design time
		/// it also tells the parent form's designer that the form was modified.
		/// </summary>
		protected internal override void Change( ) {
			Elrevia.Vcl.TCustomForm ParentForm;
			if (this.TabIndex >= 0) {
				this.UpdateActivePage( );
			}
			if ((Elrevia.Vcl.TComponentHelper.get_ComponentState( this ) & Elrevia.Vcl.TComponentState.csDesigning) != 0) {
				ParentForm = Elrevia.Vcl.Units.Forms.GetParentForm( this, true );
				if ((ParentForm != null) && (ParentForm.Designer != null)) {
					( (Elrevia.Vcl.IDesignerNotify)ParentForm.Designer ).Modified( );
				}
			}
			base.Change( );
		}
		
		/// <summary>
		/// Does something only during DockClient, while FNewDockSheet is set; at any other time the
		/// client's parent is left unchanged.
		/// </summary>
		protected internal override void DoAddDockClient( Elrevia.Vcl.TControl Client, [System.Runtime.InteropServices.In] Elrevia.Vcl.TRect ARect ) {
			if (this.FNewDockSheet != null) {
				Client.Parent = this.FNewDockSheet;
			}
		}
		
		/// <summary>
		/// The proposed dock rectangle is always the whole control's window rectangle
		/// (GetWindowRect gives screen coordinates); DoDockOver then decides Accept.
		/// </summary>
		protected internal override void DockOver( Elrevia.Vcl.TDragDockObject Source, int X, int Y, Elrevia.Vcl.TDragState State, ref bool Accept ) {
			Elrevia.Vcl.TRect R;
			Elrevia.Vcl.Units.Windows.GetWindowRect( this.Handle, out R );
			Source.DockRect = R;
			this.DoDockOver( Source, X, Y, State, ref Accept );
		}
		
		/// <summary>
		/// Skipped while this control is being destroyed. Otherwise the next visible page is
		/// selected first so the active page moves off the sheet, and then the sheet recorded by
		/// UndockClient is freed and the field cleared.
		/// </summary>
		protected internal override void DoRemoveDockClient( Elrevia.Vcl.TControl Client ) {
			if ((this.FUndockingPage != null) && ((Elrevia.Vcl.TComponentHelper.get_ComponentState( this ) & Elrevia.Vcl.TComponentState.csDestroying) == 0)) {
				this.SelectNextPage( true, true );
				this.FUndockingPage.Free( );
				this.FUndockingPage = null;
			}
		}
		
		/// <summary>
		/// With an OnGetImageIndex handler assigned, the base decides. Otherwise the pages are
		/// walked, counting hidden tabs, until TabIndex+1 visible tabs have been seen, and the
		/// image of page TabIndex+Skipped is returned. Example: with pages [hidden, visible,
		/// visible] and TabIndex 1, the walk gives Skipped 1, Index 1, then Index 2 and stops, so
		/// page 2's ImageIndex is used.
		/// </summary>
		protected internal override int GetImageIndex( int TabIndex ) {
			int Result;
			int Index;
			int Skipped;
			if (this.FOnGetImageIndex != null) {
				Result = base.GetImageIndex( TabIndex );
			}
			else {
				Index = 0;
				Skipped = 0;
				for (int i = 0, last = this.FPages.Count - 1; i <= last; i++) {
					if (!( this.GetPage( i ).TabVisible )) {
						Skipped++;
					}
					else {
						Index++;
					}
					if (Index==TabIndex + 1) {
						break;
					}
				}
				Result = this.GetPage( TabIndex + Skipped ).ImageIndex;
			}
			return Result;
		}
		
		/// <summary>
		/// A client already docked on one of these pages cannot dock again; otherwise the base
		/// class may still change CanDock and the influence rectangle.
		/// </summary>
		protected internal override void GetSiteInfo( Elrevia.Vcl.TControl Client, ref Elrevia.Vcl.TRect InfluenceRect, Elrevia.Vcl.TPoint MousePos, ref bool CanDock ) {
			CanDock = this.GetPageFromDockClient( Client ) == null;
			base.GetSiteInfo( Client, ref InfluenceRect, MousePos, ref CanDock );
		}
		
		/// <summary>
		/// After the base load finishes, each sheet's stored highlight flag is applied again.
		/// </summary>
		protected internal override void Loaded( ) {
			base.Loaded( );
			this.UpdateTabHighlights( );
		}
		
		/// <summary>
		/// A sheet owned by another page control is ignored completely, while null means no page is
		/// active.
		/// </summary>
		protected internal void SetActivePage( Elrevia.Vcl.TTabSheet Page ) {
			if ((Page == null) || object.Equals( Page.PageControl, this )) {
				// While this flag is set, SetTabIndex does not call back into this method, which
				// keeps the TabIndex writes below from recursing.
				this.FInSetActivePage = true;
				try {
					this.ChangeActivePage( Page );
					// TabIndex is synced only if ChangeActivePage actually switched to Page; if it
					// refused, FActivePage still holds the old sheet and ChangeActivePage has
					// already reset TabIndex.
					if (Page == null) {
						this.TabIndex = -1;
					}
					else if (object.Equals( Page, this.FActivePage )) {
						this.TabIndex = Page.TabIndex;
					}
				}
				finally {
					this.FInSetActivePage = false;
				}
			}
		}
		
		/// <summary>
		/// Designer child ordering is applied by setting the sheet's page index.
		/// </summary>
		protected internal override void SetChildOrder( System.ComponentModel.Component Child, int Order ) {
			( Child as Elrevia.Vcl.TTabSheet ).set_PageIndex( Order );
		}
		
		/// <summary>
		/// The base updates the tab strip first. Outside SetActivePage, a valid, visible selection
		/// then activates the page found by mapping the tab index to a page index.
		/// </summary>
		protected internal override void SetTabIndex( int Value ) {
			base.SetTabIndex( Value );
			if (!(this.FInSetActivePage) && (Value >= 0) && (Value < this.FPages.Count) && this[Value].TabVisible) {
				this.SetActivePage( this[this.PageIndexFromTabIndex( Value )] );
			}
		}
		
		/// <summary>
		/// A request to show one of this control's own sheets makes that sheet active before the
		/// base shows it.
		/// </summary>
		protected internal override void ShowControl( Elrevia.Vcl.TControl AControl ) {
			if (AControl is Elrevia.Vcl.TTabSheet && object.Equals( ( AControl as Elrevia.Vcl.TTabSheet ).PageControl, this )) {
				this.SetActivePage( AControl as Elrevia.Vcl.TTabSheet );
			}
			base.ShowControl( AControl );
		}
		
		/// <summary>
		/// The page is read from the object stored with the selected tab (InsertTab stores the
		/// sheet there); with no tab selected, the active page is cleared.
		/// </summary>
		protected internal virtual void UpdateActivePage( ) {
			if (this.TabIndex >= 0) {
				this.SetActivePage( this.Tabs.get_Objects( this.TabIndex ) as Elrevia.Vcl.TTabSheet );
			}
			else {
				this.SetActivePage( null );
			}
		}
		
		/// <summary>
		/// Runs the ComCtrls unit's static constructor before this type is used, so that unit's
		/// setup has happened first.
		/// </summary>
		static TPageControl( ) {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.ComCtrls ).TypeHandle );
		}
		
		/// <summary>
		/// Every sheet of this control in page order, including sheets whose tab is hidden; page
		/// indexes refer to this list.
		/// </summary>
		internal Elrevia.Vcl.TList FPages;
		
		/// <summary>
		/// Currently shown sheet; in this class only ChangeActivePage assigns it.
		/// </summary>
		internal Elrevia.Vcl.TTabSheet FActivePage;
		
		/// <summary>
		/// Non-null only while DockClient is running; it tells DoAddDockClient which sheet receives
		/// the client.
		/// </summary>
		internal Elrevia.Vcl.TTabSheet FNewDockSheet;
		
		/// <summary>
		/// Sheet recorded by UndockClient; DoRemoveDockClient frees it and resets this field to
		/// null.
		/// </summary>
		internal Elrevia.Vcl.TTabSheet FUndockingPage;
		
		/// <summary>
		/// True only while SetActivePage runs; SetTabIndex checks it.
		/// </summary>
		internal bool FInSetActivePage;
		
		/// <summary>
		/// Switches the shown sheet and moves keyboard focus along with it. If focus is inside the
		/// old sheet, focus is first pulled onto that sheet; when the form does not accept the
		/// move, TabIndex is set back to the old sheet's tab and nothing else changes.
		/// </summary>
		internal void ChangeActivePage( Elrevia.Vcl.TTabSheet Page ) {
			if (!(object.Equals( this.FActivePage, Page ))) {
				Elrevia.Vcl.TCustomForm ParentForm;
				ParentForm = Elrevia.Vcl.Units.Forms.GetParentForm( this, true );
				if ((ParentForm != null) && (this.FActivePage != null) && this.FActivePage.ContainsControl( ParentForm.ActiveControl )) {
					ParentForm.ActiveControl = this.FActivePage;
					if (!(object.Equals( ParentForm.ActiveControl, this.FActivePage ))) {
						this.TabIndex = this.FActivePage.TabIndex;
						return;
					}
				}
				if (Page != null) {
					// The new sheet is raised and shown before the old one is hidden, so at no
					// point does neither page show.
					Page.BringToFront( );
					Page.Visible = true;
					// Focus that sat on the old sheet moves to the new sheet, or to the page
					// control itself when the new sheet cannot take focus.
					if ((ParentForm != null) && (this.FActivePage != null) && object.Equals( ParentForm.ActiveControl, this.FActivePage )) {
						if ((Page.CanFocus( ))) {
							ParentForm.ActiveControl = Page;
						}
						else {
							ParentForm.ActiveControl = this;
						}
					}
				}
				if (this.FActivePage != null) {
					this.FActivePage.Visible = false;
				}
				this.FActivePage = Page;
				// When focus ended up on the new sheet, it is passed on to the sheet's first
				// focusable child.
				if ((ParentForm != null) && (this.FActivePage != null) && object.Equals( ParentForm.ActiveControl, this.FActivePage )) {
					this.FActivePage.SelectFirst( );
				}
			}
		}
		
		/// <summary>
		/// Active is captured before the deletion because the tab list changes next. If the deleted
		/// tab was selected, the selection moves to the tab now at the same index, or to the last
		/// one when it was at the end: deleting index 3 of 4 tabs gives Count 3, so index 2 is
		/// selected, and removing the only tab gives -1.
		/// </summary>
		internal void DeleteTab( Elrevia.Vcl.TTabSheet Page, int Index ) {
			bool Active;
			Active = object.Equals( Page, this.ActivePage );
			this.Tabs.Delete( Index );
			if (Active) {
				if (Index >= this.Tabs.Count) {
					Index = this.Tabs.Count - 1;
				}
				this.TabIndex = Index;
			}
			this.UpdateActivePage( );
		}
		
		/// <summary>
		/// The position is taken from the active sheet itself, so it is a page index, not a tab
		/// index.
		/// </summary>
		internal int GetActivePageIndex( ) {
			int Result;
			if (this.ActivePage != null) {
				Result = this.ActivePage.GetPageIndex( );
			}
			else {
				Result = -1;
			}
			return Result;
		}
		
		/// <summary>
		/// Finds the control docked on the tab under MousePos, returning null when this control is
		/// not a dock site, no tab is hit, the sheet has no children, or its first child is not
		/// docked here.
		/// </summary>
		internal Elrevia.Vcl.TControl GetDockClientFromMousePos( Elrevia.Vcl.TPoint MousePos ) {
			Elrevia.Vcl.TTabSheet TabSheet;
			Elrevia.Vcl.TControl Result;
			int Item;
			Elrevia.Vcl.tagTCHITTESTINFO HitTestInfo = new Elrevia.Vcl.tagTCHITTESTINFO( );
			Result = null;
			if (this.DockSite) {
				HitTestInfo.pt = MousePos;
				Item = Elrevia.Vcl.Units.Messages.SendStructMessage( this.Handle, 4877, 0, (System.Object)HitTestInfo );
				if (Item >= 0) {
					TabSheet = null;
					// The hit-test result counts visible tabs, so FindNextPage is stepped Item+1
					// times from null with the visible check: the first step gives the first
					// visible page, and Item 2 gives the third visible page.
					for (int i = 0; i <= Item; i++) {
						TabSheet = this.FindNextPage( TabSheet, true, true );
					}
					if ((TabSheet != null) && TabSheet.ControlCount > 0) {
						// Only the sheet's first child is treated as the docked client.
						Result = TabSheet.get_Controls( 0 );
						if (!(object.Equals( Result.HostDockSite, this ))) {
							Result = null;
						}
					}
				}
			}
			return Result;
		}
		
		internal Elrevia.Vcl.TTabSheet GetPage( int Index ) {
			Elrevia.Vcl.TTabSheet Result;
			Result = ( this.FPages[Index] as Elrevia.Vcl.TTabSheet );
			return Result;
		}
		
		internal int GetPageCount( ) {
			int Result;
			Result = this.FPages.Count;
			return Result;
		}
		
		/// <summary>
		/// Appends to FPages and sets the sheet's back-reference before UpdateTabShowing, so the
		/// sheet already belongs to this control when its tab is decided.
		/// </summary>
		internal void InsertPage( Elrevia.Vcl.TTabSheet Page ) {
			this.FPages.Add( Page );
			Page.FPageControl = this;
			Page.UpdateTabShowing( );
		}
		
		/// <summary>
		/// The tab is inserted at the sheet's own tab index with the sheet as its object, which is
		/// how UpdateActivePage finds it again; the active page is then re-synced with the
		/// selection.
		/// </summary>
		internal void InsertTab( Elrevia.Vcl.TTabSheet Page ) {
			this.Tabs.InsertObject( Page.TabIndex, Page.Caption, Page );
			this.UpdateActivePage( );
		}
		
		internal void MoveTab( int CurIndex, int NewIndex ) {
			this.Tabs.Move( CurIndex, NewIndex );
		}
		
		/// <summary>
		/// Adds one for each hidden page among the first TabIndex+1 pages. Example: with pages
		/// [visible, hidden, visible] and TabIndex 1, page 1 is hidden, so the result is 2.
		/// </summary>
		internal int PageIndexFromTabIndex( int TabIndex ) {
			int Result;
			Result = TabIndex;
			for (int i = 0; i <= TabIndex; i++) {
				if (!( this[i].TabVisible )) {
					Result++;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// The next page is chosen before anything is removed. At design time hidden tabs are also
		/// eligible, while at run time only visible ones are. If the only choice is the page
		/// itself, no page becomes active.
		/// </summary>
		internal void RemovePage( Elrevia.Vcl.TTabSheet Page ) {
			Elrevia.Vcl.TTabSheet NextTabSheet;
			NextTabSheet = this.FindNextPage( Page, true, (Elrevia.Vcl.TComponentHelper.get_ComponentState( this ) & Elrevia.Vcl.TComponentState.csDesigning) == 0 );
			if (object.Equals( NextTabSheet, Page )) {
				NextTabSheet = null;
			}
			// The tab is taken down and the back-reference cleared before the sheet leaves FPages,
			// and only then is the replacement activated.
			Page.SetTabShowing( false );
			Page.FPageControl = null;
			this.FPages.Remove( Page );
			this.SetActivePage( NextTabSheet );
		}
		
		/// <summary>
		/// Valid values are 0 to PageCount-1; any other value, including -1, clears the active
		/// page.
		/// </summary>
		internal void SetActivePageIndex( [System.Runtime.InteropServices.In] int Value ) {
			if ((Value > -1) && (Value < this.PageCount)) {
				this.ActivePage = this[Value];
			}
			else {
				this.ActivePage = null;
			}
		}
		
		/// <summary>
		/// Rewrites the tab text at the sheet's tab index.
		/// </summary>
		internal void UpdateTab( Elrevia.Vcl.TTabSheet Page ) {
			this.Tabs.set_Strings( Page.TabIndex, Page.Caption );
		}
		
		/// <summary>
		/// Applies each sheet's stored FHighlighted flag again through SetHighlighted, in page
		/// order.
		/// </summary>
		internal void UpdateTabHighlights( ) {
			for (int i = 0, last = this.PageCount - 1; i <= last; i++) {
				this[i].SetHighlighted( this[i].FHighlighted );
			}
		}
	}
}
