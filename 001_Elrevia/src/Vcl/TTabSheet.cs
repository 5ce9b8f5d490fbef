/*
 * Represents a single page of a page control: a child window that fills its parent's client area
 * and whose tab is added, moved, refreshed and removed through the owning TPageControl. Page
 * membership is recorded in two places, the FPageControl field and that control's FPages list, and
 * SetPageControl, ReadState and Dispose keep them matched through RemovePage and InsertPage.
 * Whether a tab exists is tracked by FTabShowing, which UpdateTabShowing derives from having a
 * page control and from TabVisible. TabIndex counts only the earlier pages whose tabs show, so it
 * can differ from PageIndex. Message handlers refresh the tab, raise OnShow and OnHide, and paint
 * the themed border and background, while the remaining members republish inherited properties and
 * events.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Keeps page-level state (image index, highlight, tab visibility, show and hide handlers) and
    /// passes every change that affects the tab strip to FPageControl. A sheet with no page control
    /// still keeps its state but has no tab.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public class TTabSheet : TWinControl
    {
        /// <summary>
        /// Class-reference object for TTabSheet. Code that holds only this object can create sheets
        /// through Create(AOwner), and the object is linked to the TWinControl class object as its
        /// parent.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTTabSheet : TWinControl.TWinControlClass
        {
            /// <summary>
            /// The one shared class object, created by the static constructor below.
            /// </summary>
            public static MetaTTabSheet Instance;
            
            public MetaTTabSheet()
            {
                // Records which type this class object describes and which class object sits above
                // it.
                FInstanceTypeHandle = typeof(TTabSheet).TypeHandle;
                FClassParent = TWinControl.TWinControlClass.ClassInstance;
            }
            static MetaTTabSheet()
            {
                // Instance is assigned before TTabSheet's static constructor is forced to run, so
                // the class object already exists when that constructor and the ComCtrls
                // initialisation it triggers are executed.
                Instance = new MetaTTabSheet();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTabSheet).TypeHandle);
            }
            
            /// <summary>
            /// Creates a sheet with the given owner. The new sheet has no page control, so it has
            /// no tab until PageControl is set.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object result = new TTabSheet(AOwner);
                return result;
            }
        }
        /// <summary>
        /// Image index shown on the tab, defaulting to 0. A new value reaches the tab only while
        /// the tab is showing (see SetImageIndex).
        /// </summary>
        internal int FImageIndex;
        /// <summary>
        /// Owning page control, or null when the sheet is detached. GetPageIndex, GetTabIndex and
        /// the tab setters read it directly. While it is null, PageIndex is -1 and UpdateTabShowing
        /// keeps the tab hidden.
        /// </summary>
        internal TPageControl FPageControl;
        /// <summary>
        /// The requested tab visibility. The actual state is FTabShowing, which UpdateTabShowing
        /// sets to true only when this flag is true and FPageControl is set.
        /// </summary>
        internal bool FTabVisible;
        /// <summary>
        /// Whether a tab currently exists in the strip. Once this is false, TabIndex returns -1, so
        /// any code that needs the old tab position must read TabIndex before clearing the flag.
        /// </summary>
        internal bool FTabShowing;
        /// <summary>
        /// Last value given to Highlighted. It is stored even while the component is being read
        /// from a stream, when no message is sent.
        /// </summary>
        internal bool FHighlighted;
        /// <summary>
        /// Each of these holds one handler, not a multicast list. The OnHide and OnShow event
        /// accessors replace or clear the field instead of combining delegates.
        /// </summary>
        internal TNotifyEvent FOnHide;
        internal TNotifyEvent FOnShow;
        
        /// <summary>
        /// Returns the sheet's position in the page control's FPages list, counting pages whose
        /// tabs are hidden. It returns -1 when there is no page control.
        /// </summary>
        internal int GetPageIndex()
        {
            int result;
            if (FPageControl != null)
            {
                result = FPageControl.FPages.IndexOf(this);
            }
            else
            {
                result = -1;
            }
            return result;
        }
        /// <summary>
        /// Returns the position of this sheet's tab among the tabs actually shown by counting
        /// earlier pages (indices 0 to PageIndex-1) whose FTabShowing is set. Example: pages A
        /// (showing), B (hidden), C (showing) and this sheet D at PageIndex 3; the loop visits
        /// 0..2, counts A and C, and returns 2. A sheet without a tab gets -1.
        /// </summary>
        internal int GetTabIndex()
        {
            int last, index;
            int result = 0;
            if (!FTabShowing)
            {
                // result starts at 0, so a sheet whose tab is not showing returns -1.
                result--;
            }
            else
            {
                int first = 0;
                // last is first checked as an inclusive bound and then raised by one to become the
                // do-while's exclusive end. At PageIndex 0 it is -1, the check fails, the loop is
                // skipped and the result stays 0.
                last = get_PageIndex() - 1;
                index = first;
                if (last >= index)
                {
                    last++;
                    do
                    {
                        // Every entry in FPages is treated as a TTabSheet, and its FTabShowing
                        // field is read directly.
                        if ((FPageControl.FPages[index] as TTabSheet).FTabShowing)
                        {
                            result++;
                        }
                        index++;
                    } while (index != last);
                }
            }
            return result;
        }
        /// <summary>
        /// Sends the highlight state to the native tab control unless the component is being read
        /// from a stream; in that case only the field is updated. Outside reading, a missing
        /// PageControl raises EInvalidOperation, and FHighlighted keeps its old value because the
        /// assignment comes after the check.
        /// </summary>
        internal void SetHighlighted(bool Value)
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
            {
                if (PageControl != null)
                {
                    // The message addresses this sheet's tab by TabIndex, not PageIndex, and
                    // carries the flag as 1 or 0.
                    Elrevia.Vcl.Units.ComCtrls.SendMessage(PageControl.Handle, 4915u, TabIndex, (ushort)(Value ? 1 : 0) | 0);
                }
                else
                {
                    throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SPageControlNotSet"));
                }
            }
            FHighlighted = Value;
        }
        /// <summary>
        /// Does nothing when the index is unchanged. Otherwise it stores the new index and asks the
        /// page control to update the tab, but only while the tab is showing.
        /// </summary>
        internal void SetImageIndex([TImageIndex] int Value)
        {
            if (FImageIndex != Value)
            {
                FImageIndex = Value;
                if (FTabShowing)
                {
                    FPageControl.UpdateTab(this);
                }
            }
        }
        /// <summary>
        /// Detaches from the old control first so its FPages no longer lists this sheet, then
        /// reparents the window, then inserts into the new control. Passing null detaches the sheet
        /// and clears Parent. Assigning the same control again does nothing.
        /// </summary>
        internal void SetPageControl(TPageControl APageControl)
        {
            if (!object.Equals((object)FPageControl, (object)APageControl))
            {
                if (FPageControl != null)
                {
                    FPageControl.RemovePage(this);
                }
                Parent = APageControl;
                APageControl?.InsertPage(this);
            }
        }
        /// <summary>
        /// Moves the sheet within FPages and moves its tab to match. Nothing happens while the
        /// sheet is detached. A Value above the last index raises EListError formatted with the
        /// requested and maximum index; for example, with 4 pages and Value 5 the message gets 5
        /// and 3.
        /// </summary>
        internal void SetPageIndex(int Value)
        {
            if (FPageControl != null)
            {
                int oldTabIndex;
                int maxIndex = FPageControl.FPages.Count - 1;
                if (Value > maxIndex)
                {
                    EListError.MetaClass errorKind = EListError.MetaClass.Instance;
                    string message = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sPageIndexError");
                    object[] args = new object[2];
                    args[0] = (object)Value;
                    args[1] = (object)maxIndex;
                    throw EListError.CreateFmt(errorKind, message, args);
                }
                // The tab index is read before Move because TabIndex is recomputed from the
                // sheet's place in FPages. Example: tabs A, B and C all showing, with A moved from
                // 0 to 2: oldTabIndex is 0, TabIndex afterwards is 2, so MoveTab(0, 2) is called.
                oldTabIndex = TabIndex;
                FPageControl.FPages.Move(get_PageIndex(), Value);
                // A sheet without a tab (-1) changes place only in the page list.
                if (oldTabIndex >= 0)
                {
                    FPageControl.MoveTab(oldTabIndex, TabIndex);
                }
            }
        }
        /// <summary>
        /// Calls the page control only when the state actually changes. When showing, the flag is
        /// set before InsertTab so TabIndex gives a real position from then on instead of -1. When
        /// hiding, the index is captured first, because clearing the flag makes TabIndex return -1,
        /// and DeleteTab receives that earlier index.
        /// </summary>
        internal void SetTabShowing(bool Value)
        {
            if (FTabShowing != Value)
            {
                if (Value)
                {
                    FTabShowing = true;
                    FPageControl.InsertTab(this);
                }
                else
                {
                    int oldTabIndex = TabIndex;
                    FTabShowing = false;
                    FPageControl.DeleteTab(this, oldTabIndex);
                }
            }
        }
        /// <summary>
        /// Stores the requested visibility and recomputes the real tab state. Setting TabVisible to
        /// true on a detached sheet still leaves it without a tab.
        /// </summary>
        internal void SetTabVisible(bool Value)
        {
            if (FTabVisible != Value)
            {
                FTabVisible = Value;
                UpdateTabShowing();
            }
        }
        /// <summary>
        /// The tab shows only when the sheet is attached and TabVisible is true; for example,
        /// TabVisible true with no page control gives false. SetTabShowing ignores a value equal to
        /// the current one, so calling this again has no effect when nothing has changed.
        /// </summary>
        internal void UpdateTabShowing()
        {
            int showTab;
            if (FPageControl == null || !FTabVisible)
            {
                showTab = 0;
            }
            else
            {
                showTab = 1;
            }
            SetTabShowing(showTab != 0);
        }
        
        /// <summary>
        /// Refreshes the tab label when the text changes. A sheet without a tab has nothing to
        /// refresh.
        /// </summary>
        [MessageMethod(45074)]
        public virtual void CMTextChanged(ref TMessage Message)
        {
            if (FTabShowing)
            {
                FPageControl.UpdateTab(this);
            }
        }
        
        /// <summary>
        /// Show and hide handlers run inside the showing-change message. Their exceptions go to
        /// Application.HandleException and are not passed on, so a failing handler cannot break the
        /// showing change. The exception object is stored in ExceptObject for the duration of the call and
        /// cleared afterwards.
        /// </summary>
        [MessageMethod(45081)]
        public virtual new void CMShowingChanged(ref TMessage Message)
        {
            // The base handler runs first, so Showing already reflects the new state when DoShow
            // or DoHide is chosen.
            base.CMShowingChanged(ref Message);
            if (Showing)
            {
                try
                {
                    DoShow();
                }
                catch (System.Exception ex)
                {
                    // Objects thrown that are not System.Exception arrive wrapped in
                    // RuntimeWrappedException. They are unwrapped so ExceptObject holds the thrown
                    // object itself while HandleException runs.
                    object exceptObject = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    Elrevia.Delphi.Units.System.ExceptObject = exceptObject;
                    Elrevia.Vcl.Units.Forms.Application.HandleException(this);
                    Elrevia.Delphi.Units.System.ExceptObject = null;
                }
            }
            else if (!Showing)
            {
                try
                {
                    DoHide();
                }
                catch (System.Exception ex)
                {
                    // The same unwrapping is applied to failures from DoHide.
                    object exceptObject = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    Elrevia.Delphi.Units.System.ExceptObject = exceptObject;
                    Elrevia.Vcl.Units.Forms.Application.HandleException(this);
                    Elrevia.Delphi.Units.System.ExceptObject = null;
                }
            }
        }
        
        /// <summary>
        /// With themes enabled and a nonzero BorderWidth, the border is painted here and the
        /// message is marked handled with Result 0. Otherwise the inherited painting runs.
        /// </summary>
        [MessageMethod(133)]
        public virtual new void WMNCPaint(ref TWMNCPaint Message)
        {
            TThemeServices themeServices = Elrevia.Vcl.Units.Themes.ThemeServices();
            if (themeServices.ThemesEnabled && (uint)BorderWidth > 0u)
            {
                // The window DC covers the whole window, border included. It is released in the
                // finally block even if drawing throws.
                uint dc = Elrevia.Vcl.Units.Windows.GetWindowDC(Handle);
                try
                {
                    TRect rect = ClientRect;
                    // ClientRect starts at (0,0) in client coordinates. Shifting it by BorderWidth
                    // gives its place in the window DC; for example, BorderWidth 4 and client
                    // 0,0,200,100 become 4,4,204,104, and excluding that area leaves only the
                    // border ring to be drawn.
                    Elrevia.Vcl.Units.Types.OffsetRect(ref rect, (int)(uint)BorderWidth, (int)(uint)BorderWidth);
                    Elrevia.Vcl.Units.Windows.ExcludeClipRect(dc, rect.Left, rect.Top, rect.Right, rect.Bottom);
                    // Moves the DC origin by -BorderWidth on both axes, so logical (0,0) falls at
                    // the client area's corner and the background drawn next lines up with the
                    // page interior.
                    Elrevia.Vcl.Units.Windows.SetWindowOrgEx(dc, -(int)(uint)BorderWidth, -(int)(uint)BorderWidth, System.IntPtr.Zero);
                    // Uses the tab-body element so the border matches the themed page background.
                    TThemedElementDetails details = themeServices.GetElementDetails(TThemedTab.ttBody);
                    themeServices.DrawParentBackground(Handle, dc, details, false);
                }
                finally
                {
                    Elrevia.Vcl.Units.Windows.ReleaseDC(Handle, dc);
                }
                Message.Result = 0;
            }
            else
            {
                base.WMNCPaint(ref Message);
            }
        }
        
        [MessageMethod(792)]
        public virtual new void WMPrintClient(ref TWMPrint Message)
        {
            // With themes enabled, the parent background is drawn into the DC passed with the
            // message and Result is set to 1. Otherwise the inherited handler runs.
            TThemeServices themeServices = Elrevia.Vcl.Units.Themes.ThemeServices();
            if (themeServices.ThemesEnabled)
            {
                themeServices.DrawParentBackground(Handle, Message.DC, System.IntPtr.Zero, false);
                Message.Result = 1;
            }
            else
            {
                base.WMPrintClient(ref Message);
            }
        }
        
        /// <summary>
        /// Raises OnHide with the sheet as sender if a handler is assigned. CMShowingChanged calls
        /// it and catches anything it throws.
        /// </summary>
        protected internal virtual void DoHide()
        {
            if (FOnHide != null)
            {
                FOnHide((object)this);
            }
        }
        /// <summary>
        /// Raises OnShow with the sheet as sender if a handler is assigned, under the same
        /// exception handling as DoHide.
        /// </summary>
        protected internal virtual void DoShow()
        {
            if (FOnShow != null)
            {
                FOnShow((object)this);
            }
        }
        
        /// <summary>
        /// After the base class has read the properties, a sheet whose reader parent is a
        /// TPageControl is attached through the PageControl setter, which inserts it into FPages
        /// and reparents it. Under any other parent the sheet stays detached.
        /// </summary>
        protected internal override void ReadState(TReader Reader)
        {
            base.ReadState(Reader);
            if ((object)Reader.Parent is TPageControl)
            {
                PageControl = (object)Reader.Parent as TPageControl;
            }
        }
        /// <summary>
        /// When the sheet is not being read and its window handle does not exist yet, the recorded
        /// parent width is reduced by the border on both sides; for example, BorderWidth 5 lowers X
        /// by 10. Y is left unchanged.
        /// </summary>
        protected internal override void UpdateControlOriginalParentSize(TControl AControl, ref TPoint AOriginalParentSize)
        {
            base.UpdateControlOriginalParentSize(AControl, ref AOriginalParentSize);
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 && !HandleAllocated())
            {
                AOriginalParentSize.X = AOriginalParentSize.X - ((int)(uint)BorderWidth << 1);
            }
        }
        
        public TTabSheet(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // New sheets fill their parent, start hidden, have TabVisible true and no page
            // control, so FTabShowing stays false until the sheet is attached.
            Align = TAlign.alClient;
            // Control style flags are adjusted through SetExtract around a fixed mask. The values are
            // kept as written.
            ControlStyle = (TControlStyle)(uint)Elrevia.Delphi.Units.System.SetExtract(Elrevia.Delphi.Units.System.SetExtract((uint)ControlStyle, 8, 0, 4, 0) | 787457UL, 4, 0, 8, 0);
            Visible = false;
            FTabVisible = true;
            FHighlighted = false;
        }
        public override void Dispose()
        {
            // Disposed_ makes a second call do nothing. Before removal, the page control's
            // undocking reference is cleared if it points at this sheet, so the control keeps no
            // reference to a disposed page. RemovePage runs before base.Dispose while the sheet is
            // still intact.
            if (!Disposed_)
            {
                if (FPageControl != null)
                {
                    if (object.Equals(FPageControl.FUndockingPage, (object)this))
                    {
                        FPageControl.FUndockingPage = null;
                    }
                    FPageControl.RemovePage(this);
                }
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Hidden from the property browser. Setting it moves the sheet between page controls
        /// through SetPageControl.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TPageControl PageControl
        {
            get
            {
                TPageControl result = FPageControl;
                return result;
            }
            set
            {
                SetPageControl(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int TabIndex
        {
            get
            {
                int result = GetTabIndex();
                return result;
            }
        }
        
        /// <summary>
        /// Republished from TWinControl. A nonzero value turns on the themed border painting in
        /// WMNCPaint and the width adjustment in UpdateControlOriginalParentSize.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public new Elrevia.Vcl.TBorderWidth BorderWidth
        {
            get
            {
                TBorderWidth result = base.BorderWidth;
                return result;
            }
            set
            {
                base.BorderWidth = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        [return: TCaption]
        public string get_Caption()
        {
            string result = base.Caption;
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Caption([System.Runtime.InteropServices.In] [TCaption] string Value)
        {
            base.Caption = Value;
        }
        
        /// <summary>
        /// Defers to the base class. The stored_ methods for Caption, Enabled, Font and ShowHint
        /// behave this way, while those for Height, Left, PageIndex, Top, Visible and Width return
        /// false unconditionally.
        /// </summary>
        public bool stored_Caption()
        {
            bool result = base.stored_Caption();
            return result;
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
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
        
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Enabled()
        {
            bool result = base.Enabled;
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }
        
        public bool stored_Enabled()
        {
            bool result = base.stored_Enabled();
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public Elrevia.Vcl.TFont get_Font()
        {
            TFont result = base.Font;
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }
        
        public bool stored_Font()
        {
            bool result = base.stored_Font();
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public int get_Height()
        {
            int result = base.Height;
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Height(int Value)
        {
            base.Height = Value;
        }
        
        public bool stored_Height()
        {
            // Height, like Left, Top and Width, reports false. The constructor aligns the sheet to
            // its parent's client area.
            bool result = false;
            return result;
        }
        
        /// <summary>
        /// The setter goes through SetHighlighted, so assigning a value outside stream reading on a
        /// detached sheet throws.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public bool Highlighted
        {
            get
            {
                bool result = FHighlighted;
                return result;
            }
            set
            {
                SetHighlighted(value);
            }
        }
        
        /// <summary>
        /// The setter goes through SetImageIndex, which updates the tab only when the value changes
        /// and the tab is showing.
        /// </summary>
        [TImageIndex]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public int ImageIndex
        {
            [return: TImageIndex]
            get
            {
                int result = FImageIndex;
                return result;
            }
            [param: TImageIndex]
            set
            {
                SetImageIndex(value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public int get_Left()
        {
            int result = base.Left;
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Left(int Value)
        {
            base.Left = Value;
        }
        
        public bool stored_Left()
        {
            bool result = false;
            return result;
        }
        
        [System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints result = base.Constraints;
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Constraints = value;
            }
        }
        
        /// <summary>
        /// Returns -1 when the sheet is detached.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int get_PageIndex()
        {
            int result = GetPageIndex();
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_PageIndex(int Value)
        {
            // Ignored while the sheet is detached, and throws EListError above the last page
            // index.
            SetPageIndex(Value);
        }
        
        public bool stored_PageIndex()
        {
            // PageIndex always reports false here.
            bool result = false;
            return result;
        }
        
        [System.ComponentModel.DefaultValue((short)-1)]
        [System.ComponentModel.Browsable(true)]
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
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)-1)]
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
        
        [System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TPopupMenu PopupMenu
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
        
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_ShowHint()
        {
            bool result = base.ShowHint;
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }
        
        public bool stored_ShowHint()
        {
            bool result = base.stored_ShowHint();
            return result;
        }
        
        /// <summary>
        /// The setter goes through SetTabVisible, so the tab appears only when a page control is
        /// also set.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)-1)]
        [System.ComponentModel.Browsable(true)]
        public bool TabVisible
        {
            get
            {
                bool result = FTabVisible;
                return result;
            }
            set
            {
                SetTabVisible(value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public int get_Top()
        {
            int result = base.Top;
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Top(int Value)
        {
            base.Top = Value;
        }
        
        public bool stored_Top()
        {
            bool result = false;
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Visible()
        {
            bool result = base.Visible;
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }
        
        public bool stored_Visible()
        {
            // Visible always reports false here. The constructor starts the sheet hidden.
            bool result = false;
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public int get_Width()
        {
            int result = base.Width;
            return result;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Width(int Value)
        {
            base.Width = Value;
        }
        
        public bool stored_Width()
        {
            bool result = false;
            return result;
        }
        
        /// <summary>
        /// Synchronized on an instance method locks the sheet object for the call, so these
        /// accessors are serialised against each other on the same sheet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent result = base.get_OnContextPopup();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }
        /// <summary>
        /// Inherited events are forwarded to the base class unchanged, so subscribers are stored
        /// and raised there.
        /// </summary>
        public event Elrevia.Vcl.TContextPopupEvent OnContextPopup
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent result = base.get_OnDragDrop();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }
        public event Elrevia.Vcl.TDragDropEvent OnDragDrop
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
        public Elrevia.Vcl.TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent result = base.get_OnDragOver();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }
        public event Elrevia.Vcl.TDragOverEvent OnDragOver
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent result = base.get_OnEndDrag();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }
        public event Elrevia.Vcl.TEndDragEvent OnEndDrag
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnEnter()
        {
            TNotifyEvent result = base.get_OnEnter();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }
        public event Elrevia.Vcl.TNotifyEvent OnEnter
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
        public Elrevia.Vcl.TNotifyEvent get_OnExit()
        {
            TNotifyEvent result = base.get_OnExit();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }
        public event Elrevia.Vcl.TNotifyEvent OnExit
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnHide()
        {
            TNotifyEvent result = FOnHide;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnHide(TNotifyEvent Value)
        {
            FOnHide = Value;
        }
        /// <summary>
        /// Single-slot event over FOnHide: add replaces any handler already set, and remove clears
        /// the field only when given the same delegate object. Multiple subscribers are not kept.
        /// </summary>
        public event Elrevia.Vcl.TNotifyEvent OnHide
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnHide(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Uses reference comparison, so an equal but distinct delegate instance does not
                // clear the handler.
                if ((object)get_OnHide() == (object)value)
                {
                    set_OnHide(null);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TMouseActivateEvent get_OnMouseActivate()
        {
            TMouseActivateEvent result = base.get_OnMouseActivate();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.set_OnMouseActivate(Value);
        }
        public event Elrevia.Vcl.TMouseActivateEvent OnMouseActivate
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TMouseEvent get_OnMouseDown()
        {
            TMouseEvent result = base.get_OnMouseDown();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }
        public event Elrevia.Vcl.TMouseEvent OnMouseDown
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnMouseEnter()
        {
            TNotifyEvent result = base.get_OnMouseEnter();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseEnter(TNotifyEvent Value)
        {
            base.set_OnMouseEnter(Value);
        }
        public event Elrevia.Vcl.TNotifyEvent OnMouseEnter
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
        public Elrevia.Vcl.TNotifyEvent get_OnMouseLeave()
        {
            TNotifyEvent result = base.get_OnMouseLeave();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseLeave(TNotifyEvent Value)
        {
            base.set_OnMouseLeave(Value);
        }
        public event Elrevia.Vcl.TNotifyEvent OnMouseLeave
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent result = base.get_OnMouseMove();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }
        public event Elrevia.Vcl.TMouseMoveEvent OnMouseMove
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
        public Elrevia.Vcl.TMouseEvent get_OnMouseUp()
        {
            TMouseEvent result = base.get_OnMouseUp();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }
        public event Elrevia.Vcl.TMouseEvent OnMouseUp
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnResize()
        {
            TNotifyEvent result = base.get_OnResize();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnResize(TNotifyEvent Value)
        {
            base.set_OnResize(Value);
        }
        public event Elrevia.Vcl.TNotifyEvent OnResize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnResize += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnResize -= value;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnShow()
        {
            TNotifyEvent result = FOnShow;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnShow(TNotifyEvent Value)
        {
            FOnShow = Value;
        }
        /// <summary>
        /// Same single-slot rule as OnHide, applied to FOnShow, which DoShow raises.
        /// </summary>
        public event Elrevia.Vcl.TNotifyEvent OnShow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnShow(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnShow() == (object)value)
                {
                    set_OnShow(null);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent result = base.get_OnStartDrag();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }
        /// <summary>
        /// Forwards to the base class like the other inherited drag events.
        /// </summary>
        public event Elrevia.Vcl.TStartDragEvent OnStartDrag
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
        static TTabSheet() 
        {
            // Forces the ComCtrls unit's class constructor to run before TTabSheet is used, since
            // members here rely on resources and helpers from that unit.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
        }
    }
}
