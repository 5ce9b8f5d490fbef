/*
 * Defines the drag-and-drop and docking support types for the Elrevia.Vcl controls unit, along
 * with a padding variant of the margins type and a list that tracks dock sites. A drag starts in
 * TDragObject, which can open a hidden capture window whose messages go through MainWndProc and
 * then WndProc. WndProc turns mouse and key messages into calls to the unit-level DragTo and
 * DragDone. TBaseDragControlObject adds the control being dragged, and TDragDockObject adds the
 * dock rectangle, alignment, brush and floating state. TCMDrag carries a TDragRec inside a
 * message. Every type has a nested factory that links to its parent type's factory and can create
 * instances, and every static constructor first runs the Controls unit's class constructor.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    /// <summary>
    /// Margins type whose four sides are redeclared with designer attributes; all storage and
    /// behavior stay in TMargins.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
    public class TPadding : Elrevia.Vcl.TMargins
    {
        /// <summary>
        /// Declared without override, so this property hides the base one. The Browsable and
        /// DefaultValue(0) attributes only apply when the object is reached through a TPadding
        /// reference, and both accessors forward to the TMargins member.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public Elrevia.Vcl.TMarginSize Left
        {
            get
            {
                Elrevia.Vcl.TMarginSize Result = base.Left;
                return Result;
            }
            set
            {
                base.Left = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public Elrevia.Vcl.TMarginSize Top
        {
            get
            {
                Elrevia.Vcl.TMarginSize Result = base.Top;
                return Result;
            }
            set
            {
                base.Top = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public Elrevia.Vcl.TMarginSize Right
        {
            get
            {
                Elrevia.Vcl.TMarginSize Result = base.Right;
                return Result;
            }
            set
            {
                base.Right = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public Elrevia.Vcl.TMarginSize Bottom
        {
            get
            {
                Elrevia.Vcl.TMarginSize Result = base.Bottom;
                return Result;
            }
            set
            {
                base.Bottom = value;
            }
        }

        /// <summary>
        /// Runs the Controls unit's class constructor so its static state exists before any
        /// TPadding is used. The same pattern appears in every type below.
        /// </summary>
        static TPadding()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }

        public TPadding(Elrevia.Vcl.TControl Control) :
            base(Control)
        {
        }

        #region Nested type: PaddingFactory

        /// <summary>
        /// Metaclass object for TPadding. It records the instance type handle, points FClassParent
        /// at the TMargins factory so the chain TPadding to TMargins can be walked, and creates
        /// instances for a given control.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class PaddingFactory : Elrevia.Vcl.TMargins.TMarginsClass
        {

            public static PaddingFactory PaddingPrototype;
            public PaddingFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TPadding).TypeHandle;
                FClassParent = Elrevia.Vcl.TMargins.TMarginsClass.Instance;
            }

            /// <summary>
            /// The shared prototype is created before TPadding's class constructor runs.
            /// PaddingPrototype is therefore set by the time TPadding's static setup triggers the
            /// unit initialization.
            /// </summary>
            static PaddingFactory()
            {
                PaddingPrototype = new Elrevia.Vcl.TPadding.PaddingFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TPadding).TypeHandle);
            }

            /// <summary>
            /// Overridden with an empty body, so a padding instance created through this factory
            /// gets no default values set from here.
            /// </summary>
            protected internal override void InitDefaults(Elrevia.Vcl.TMargins Margins)
            {
            }

            /// <summary>
            /// Returns the object typed as Object, so callers cast it to TPadding or TMargins
            /// themselves.
            /// </summary>
            public override System.Object CreateInstance(Elrevia.Vcl.TControl Control)
            {
                System.Object Result = new Elrevia.Vcl.TPadding(Control);
                return Result;
            }
        }

        #endregion

    }
    /// <summary>
    /// Value type with an auto layout, so the runtime may reorder its fields and it is not meant
    /// for marshalling by position.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TAlignInfo
    {
        public Elrevia.Vcl.TList AlignList;
        public int ControlIndex;
        public Elrevia.Vcl.TAlign Align;
        public int Scratch;

        static TAlignInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }
    }
    /// <summary>
    /// Drag object used when a control is dragged for docking rather than for a plain drop. Besides
    /// the base drag state, it keeps the dock rectangle the control would take, the rectangle last
    /// drawn for erasing, the alignment and control on the drop site, whether the control would
    /// float, and a patterned brush used to draw the image.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
    public class TDragDockObject : Elrevia.Vcl.TBaseDragControlObject, System.IDisposable
    {
        /// <summary>
        /// Created in the constructor and freed in Dispose. The Brush setter and Assign change its
        /// contents through Assign and never replace the reference, so this object always frees the
        /// brush it created.
        /// </summary>
        internal Elrevia.Vcl.TBrush FBrush;
        /// <summary>
        /// Dock rectangle in the coordinates used with FDragPos. AdjustDockRect moves it, and the
        /// DockRect property can replace it outright.
        /// </summary>
        internal Elrevia.Vcl.TRect FDockRect;
        internal Elrevia.Vcl.TAlign FDropAlign;
        internal Elrevia.Vcl.TControl FDropOnControl;
        /// <summary>
        /// Rectangle kept for erasing a dock image. It is copied by Assign and is otherwise read
        /// and written only through the EraseDockRect property.
        /// </summary>
        internal Elrevia.Vcl.TRect FEraseDockRect;
        internal bool FFloating;
        /// <summary>
        /// Guards Dispose so the brush is freed at most once, even if Dispose is called several
        /// times.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Copies the value into the owned brush through Assign and does not store the passed
        /// brush.
        /// </summary>
        internal void SetBrush(Elrevia.Vcl.TBrush Value)
        {
            FBrush.Assign(Value);
        }

        /// <summary>
        /// Shifts FDockRect so that the drag point lies inside ARect shifted by the same amount. On
        /// each axis, if the point is outside ARect, the delta is the signed distance to the nearer
        /// edge. Example: ARect.Left=100, ARect.Right=200, drag X=50 gives MinAbs(50, 150)=50, and
        /// FDockRect moves 50 to the left. A point inside the range on both axes leaves FDockRect
        /// unchanged. Only FDockRect is modified; ARect is used just for measuring.
        /// </summary>
        protected internal virtual void AdjustDockRect(Elrevia.Vcl.TRect ARect)
        {
            int DeltaX;

            if (((ARect.Left > FDragPos.X)
                        || (ARect.Right < FDragPos.X)))
            {
                // Both differences have the same sign here, because the point lies wholly left of
                // or wholly right of the rectangle. MinAbs picks the nearer edge, and on a tie it
                // picks the right edge.
                DeltaX = MinAbs((ARect.Left - FDragPos.X), (ARect.Right - FDragPos.X));
            }
            else
            {
                DeltaX = 0;
            }

            int DeltaY;

            if (((ARect.Top > FDragPos.Y)
                        || (ARect.Bottom < FDragPos.Y)))
            {
                DeltaY = MinAbs((ARect.Top - FDragPos.Y), (ARect.Bottom - FDragPos.Y));
            }
            else
            {
                DeltaY = 0;
            }

            // The offset is skipped when both deltas are zero, so a drag point already inside
            // ARect never moves the dock rectangle.
            if (((DeltaX != 0)
                        || (DeltaY != 0)))
            {
                Elrevia.Vcl.Units.Types.OffsetRect(ref FDockRect, -(DeltaX), -(DeltaY));
            }
        }

        /// <summary>
        /// Hands the drawing to the dragged control, passing this object so the control can read
        /// DockRect, Brush and FrameWidth. FControl is not checked for null here.
        /// </summary>
        protected internal virtual void DrawDragDockImage()
        {
            FControl.DrawDragDockImage(this);
        }

        /// <summary>
        /// Replaces the base behavior, which calls DoEndDrag only when FControl is set. A docking
        /// drag ends through the control's DoEndDock instead, without a null check.
        /// </summary>
        protected internal override void EndDrag(System.Object Target, int X, int Y)
        {
            FControl.DoEndDock(Target, X, Y);
        }

        protected internal virtual void EraseDragDockImage()
        {
            FControl.EraseDragDockImage(this);
        }

        /// <summary>
        /// Returns cursor value 0 for every position and acceptance state, so a docking drag does
        /// not switch between the two cursors the base class uses.
        /// </summary>
        protected internal override Elrevia.Vcl.TCursor GetDragCursor(bool Accepted, int X, int Y)
        {
            Elrevia.Vcl.TCursor Result = ((Elrevia.Vcl.TCursor)(0));
            return Result;
        }

        /// <summary>
        /// Default frame width of 4, read through the FrameWidth property. Subclasses may override
        /// it.
        /// </summary>
        protected internal virtual int GetFrameWidth()
        {
            int Result = 4;
            return Result;
        }

        /// <summary>
        /// Returns true by default. Subclasses override it to change EraseWhenMoving.
        /// </summary>
        protected internal virtual bool GetEraseWhenMoving()
        {
            bool Result = true;
            return Result;
        }

        /// <summary>
        /// Right clicks cancel a docking drag by default. WndProc reads this flag when a
        /// right-button release arrives and calls DragDone(false).
        /// </summary>
        public TDragDockObject(Elrevia.Vcl.TControl AControl) :
            base(AControl)
        {
            RightClickCancels = true;

            FBrush = ((Elrevia.Vcl.TBrush)(new Elrevia.Vcl.TBrush()));
            // Gives the brush a pattern bitmap built from two colors.
            FBrush.Bitmap = Elrevia.Vcl.Units.Graphics.AllocPatternBitmap(((Elrevia.Vcl.TColor)(0)),
                                                                           ((Elrevia.Vcl.TColor)(
                                                                               0x00FFFFFF)));
        }

        /// <summary>
        /// Frees the owned brush once and then sets the flag. It does not call GC.SuppressFinalize,
        /// unlike TCMDrag.Dispose.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FBrush.Free();

                Disposed_ = true;
            }
        }

        /// <summary>
        /// The base part copies the positions, target and handle; this part adds the dock fields.
        /// FDropAlign and FDropOnControl have no setters, so Assign is the only place in this code
        /// that writes them. When Source is not a TDragDockObject, only the base fields change.
        /// </summary>
        public override void Assign(Elrevia.Vcl.TDragObject Source)
        {
            base.Assign(Source);
            if (Source is Elrevia.Vcl.TDragDockObject)
            {
                FDropAlign = (Source as Elrevia.Vcl.TDragDockObject).FDropAlign;
                FDropOnControl = (Source as Elrevia.Vcl.TDragDockObject).FDropOnControl;
                FFloating = (Source as Elrevia.Vcl.TDragDockObject).FFloating;
                FDockRect = (Source as Elrevia.Vcl.TDragDockObject).FDockRect;
                FEraseDockRect = (Source as Elrevia.Vcl.TDragDockObject).FEraseDockRect;
                // The brush contents are taken over through Assign, so this object keeps and later
                // frees its own brush instance.
                FBrush.Assign((Source as Elrevia.Vcl.TDragDockObject).FBrush);
            }
        }

        /// <summary>
        /// The setter goes through SetBrush, so assigning a brush copies into the existing one and
        /// does not transfer ownership.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.TBrush Brush
        {
            get
            {
                Elrevia.Vcl.TBrush Result = FBrush;
                return Result;
            }
            set
            {
                SetBrush(value);
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.TRect DockRect
        {
            get
            {
                Elrevia.Vcl.TRect Result = FDockRect;
                return Result;
            }
            set
            {
                FDockRect = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.TAlign DropAlign
        {
            get
            {
                Elrevia.Vcl.TAlign Result = FDropAlign;
                return Result;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.TControl DropOnControl
        {
            get
            {
                Elrevia.Vcl.TControl Result = FDropOnControl;
                return Result;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.TRect EraseDockRect
        {
            get
            {
                Elrevia.Vcl.TRect Result = FEraseDockRect;
                return Result;
            }
            set
            {
                FEraseDockRect = value;
            }
        }
        /// <summary>
        /// Read-only and recomputed on every read from the virtual GetEraseWhenMoving, so
        /// subclasses control it without a stored field.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool EraseWhenMoving
        {
            get
            {
                bool Result = GetEraseWhenMoving();
                return Result;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool Floating
        {
            get
            {
                bool Result = FFloating;
                return Result;
            }
            set
            {
                FFloating = value;
            }
        }
        /// <summary>
        /// Read-only and taken from the virtual GetFrameWidth on every read.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int FrameWidth
        {
            get
            {
                int Result = GetFrameWidth();
                return Result;
            }
        }

        static TDragDockObject()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }

        /// <summary>
        /// Returns whichever argument has the smaller absolute value, keeping its sign. On a tie it
        /// returns Value2. Example: MinAbs(-3, 5) is -3, and MinAbs(4, -4) is -4.
        /// </summary>
        private static int MinAbs(int Value1, int Value2)
        {
            int Result;
            if ((System.Math.Abs(Value1) < System.Math.Abs(Value2)))
            {
                Result = Value1;
            }
            else
            {
                Result = Value2;
            }
            return Result;
        }

        #region Nested type: DragDockObjectFactory

        /// <summary>
        /// Metaclass for TDragDockObject. Its parent link is the BaseDragControlFactory prototype,
        /// which gives the chain TDragDockObject to TBaseDragControlObject to TDragObject.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class DragDockObjectFactory : Elrevia.Vcl.TBaseDragControlObject.BaseDragControlFactory
        {

            public static DragDockObjectFactory DragDockObjectPrototype;
            public DragDockObjectFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TDragDockObject).TypeHandle;
                FClassParent = Elrevia.Vcl.TBaseDragControlObject.BaseDragControlFactory.BaseDragControlPrototype;
            }

            /// <summary>
            /// Reading BaseDragControlPrototype in the instance constructor starts that factory's
            /// static constructor first, so the parent link is not null when this prototype is
            /// built.
            /// </summary>
            static DragDockObjectFactory()
            {
                DragDockObjectPrototype = new Elrevia.Vcl.TDragDockObject.DragDockObjectFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TDragDockObject).TypeHandle);
            }

            public override System.Object CreateInstance(Elrevia.Vcl.TControl AControl)
            {
                System.Object Result = new Elrevia.Vcl.TDragDockObject(AControl);
                return Result;
            }
        }

        #endregion

    }
    /// <summary>
    /// Drag object tied to a specific control. It adds the FControl reference and sends the end of
    /// a drag back to that control.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
    public class TBaseDragControlObject : Elrevia.Vcl.TDragObject
    {
        /// <summary>
        /// The control being dragged. It may be null for EndDrag, but Finished dereferences it when
        /// a drop is not accepted.
        /// </summary>
        internal Elrevia.Vcl.TControl FControl;

        /// <summary>
        /// Virtual hook that Finished calls as its last step. The base version notifies the control
        /// only when one is set, and TDragDockObject redirects it to DoEndDock.
        /// </summary>
        protected internal virtual void EndDrag(System.Object Target, int X, int Y)
        {
            if (FControl != null)
            {
                FControl.DoEndDrag(Target, X, Y);
            }
        }

        /// <summary>
        /// Reports a refused drop to the control through DragCanceled before ending the drag. The
        /// target is then cleared, so EndDrag receives null and the control is never told about a
        /// target that refused the drop.
        /// </summary>
        protected internal override void Finished(System.Object Target, int X, int Y, bool Accepted)
        {
            if (!Accepted)
            {
                FControl.DragCanceled();
                // Only the local parameter is cleared, and FDragTarget is left as it was.
                Target = null;
            }

            EndDrag(Target, X, Y);
        }

        /// <summary>
        /// Stores the control and leaves every other drag field at its default.
        /// </summary>
        public TBaseDragControlObject(Elrevia.Vcl.TControl AControl)
            :
                base()
        {
            FControl = AControl;
        }

        /// <summary>
        /// Also shares the Source's control reference. A Source of another TDragObject type keeps
        /// this object's own control.
        /// </summary>
        public override void Assign(Elrevia.Vcl.TDragObject Source)
        {
            base.Assign(Source);
            if (Source is Elrevia.Vcl.TBaseDragControlObject)
            {
                FControl = (Source as Elrevia.Vcl.TBaseDragControlObject).FControl;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.TControl Control
        {
            get
            {
                Elrevia.Vcl.TControl Result = FControl;
                return Result;
            }
            set
            {
                FControl = value;
            }
        }

        static TBaseDragControlObject()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }

        #region Nested type: BaseDragControlFactory

        /// <summary>
        /// Metaclass for TBaseDragControlObject, chained to the DragObjectFactory prototype.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class BaseDragControlFactory : Elrevia.Vcl.TDragObject.DragObjectFactory
        {

            public static BaseDragControlFactory BaseDragControlPrototype;
            public BaseDragControlFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TBaseDragControlObject).TypeHandle;
                FClassParent = Elrevia.Vcl.TDragObject.DragObjectFactory.DragObjectPrototype;
            }

            static BaseDragControlFactory()
            {
                BaseDragControlPrototype = new Elrevia.Vcl.TBaseDragControlObject.BaseDragControlFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TBaseDragControlObject).TypeHandle);
            }

            /// <summary>
            /// Declared virtual rather than override, so this method hides the base factory's
            /// parameterless CreateInstance and adds a control argument.
            /// </summary>
            public virtual System.Object CreateInstance(Elrevia.Vcl.TControl AControl)
            {
                System.Object Result = new Elrevia.Vcl.TBaseDragControlObject(AControl);
                return Result;
            }
        }

        #endregion

    }
    /// <summary>
    /// Root drag object. It holds the position, target, capture handle and flags of a drag in
    /// progress, translates captured window messages into calls to the unit's DragTo and DragDone,
    /// and offers class-level helpers that take a DragObjectFactory in place of a class reference.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
    public class TDragObject
    {
        internal bool FAlwaysShowDragImages;
        internal bool FCancelling;
        internal System.Object FDragTarget;
        /// <summary>
        /// Window handle stored as uint and marked with the HWND attribute. Capture returns such a
        /// handle and ReleaseCapture destroys it, but neither one writes this field.
        /// </summary>
        internal uint FDragHandle;
        internal Elrevia.Vcl.TPoint FDragPos;
        internal Elrevia.Vcl.TPoint FDragTargetPos;
        internal bool FDropped;
        internal double FMouseDeltaX;
        internal double FMouseDeltaY;
        internal bool FRightClickCancels;

        /// <summary>
        /// Allocates a hidden window whose messages go to MainWndProc and gives it the mouse
        /// capture, so mouse and key input during the drag reaches WndProc. The returned handle
        /// must be passed back to ReleaseCapture to undo both steps.
        /// </summary>
        [return: HWND]
        internal uint Capture()
        {
            uint Result = Elrevia.Vcl.Units.WinUtils.AllocateHWnd(MainWndProc);
            Elrevia.Vcl.Units.Windows.SetCapture(Result);

            return Result;
        }

        /// <summary>
        /// Releases the capture first and only then destroys the window, so the capture is never
        /// left pointing at a window that no longer exists.
        /// </summary>
        internal void ReleaseCapture([HWND] uint Handle)
        {
            Elrevia.Vcl.Units.Windows.ReleaseCapture();
            Elrevia.Vcl.Units.WinUtils.DeallocateHWnd(Handle);
        }

        /// <summary>
        /// Empty hook called when a drag ends, with the final target, position and whether the drop
        /// was accepted. TBaseDragControlObject overrides it.
        /// </summary>
        protected internal virtual void Finished(System.Object Target, int X, int Y, bool Accepted)
        {
        }

        /// <summary>
        /// Chooses between two fixed cursor values depending on whether the current target accepts
        /// the drop. TDragDockObject overrides it to return a single value.
        /// </summary>
        protected internal virtual Elrevia.Vcl.TCursor GetDragCursor(bool Accepted, int X, int Y)
        {
            Elrevia.Vcl.TCursor Result;
            if (Accepted)
            {
                Result = ((Elrevia.Vcl.TCursor)(-12));
            }
            else
            {
                Result = ((Elrevia.Vcl.TCursor)(-13));
            }
            return Result;
        }

        /// <summary>
        /// No drag image list by default. Subclasses return one to show an image while dragging.
        /// </summary>
        protected internal virtual Elrevia.Vcl.TDragImageList GetDragImages()
        {
            Elrevia.Vcl.TDragImageList Result = null;
            return Result;
        }

        /// <summary>
        /// Message handler for the capture window. Mouse movement moves the drag; button releases,
        /// key messages and a loss of capture finish or refresh it. Any exception cancels a drag
        /// that is still running and is then reported through Application.HandleException, so it
        /// does not leave this handler.
        /// </summary>
        protected internal virtual void WndProc(ref Elrevia.Vcl.TMessage Msg)
        {
            try
            {
                switch (Msg.Msg)
                {
                    // Mouse movement. The message carries client coordinates relative to the
                    // capture window, so they are widened from the small point, converted to
                    // screen coordinates and passed to DragTo.
                    case 512:
                    {
                        Elrevia.Vcl.TPoint Pos;
                        Elrevia.Vcl.TSmallPoint SmallPos = new Elrevia.Vcl.TWMMouse(Msg).Pos;
                        Pos.X = SmallPos.X;
                        Pos.Y = SmallPos.Y;
                        // Uses the unit's DragCapture handle as the origin window. It is assumed
                        // to be the window that holds the capture at this point.
                        Elrevia.Vcl.Units.Windows.ClientToScreen(Elrevia.Vcl.Units.Controls.DragCapture, ref Pos);
                        Elrevia.Vcl.Units.Controls.DragTo(Pos);
                        break;
                    }
                    // The capture window lost the capture, so the drag ends without a drop.
                    case 533:
                        Elrevia.Vcl.Units.Controls.DragDone(false);
                        break;
                    // Left button released: the drag ends as a drop.
                    case 514:
                        Elrevia.Vcl.Units.Controls.DragDone(true);
                        break;
                    // Right button released: RightClickCancels decides between cancelling and
                    // dropping. TDragDockObject sets it to true.
                    case 517:
                        if (FRightClickCancels)
                        {
                            Elrevia.Vcl.Units.Controls.DragDone(false);
                        }
                        else
                        {
                            Elrevia.Vcl.Units.Controls.DragDone(true);
                        }
                        break;
                    // Key message with WParam 17. The drag is repeated at the unchanged DragPos,
                    // so the target is consulted again without any mouse movement. Other keys are
                    // ignored.
                    case 48385:
                        if ((Msg.WParam == 17))
                        {
                            Elrevia.Vcl.Units.Controls.DragTo(Elrevia.Vcl.Units.Controls.DragObject.DragPos);
                        }
                        break;
                    // Key message with WParam 17 is handled the same way as in the case above.
                    // With WParam 27, the drag is cancelled.
                    case 48384:
                        switch (Msg.WParam)
                        {
                            case 17:
                                Elrevia.Vcl.Units.Controls.DragTo(Elrevia.Vcl.Units.Controls.DragObject.DragPos);
                                break;
                            case 27:
                                // Result is set to 1 before the drag is cancelled, and it stays in
                                // Msg because the message is passed by ref.
                                Msg.Result = 1;
                                Elrevia.Vcl.Units.Controls.DragDone(false);
                                break;
                        }
                        break;
                }
            }
            catch (System.Exception e)
            {
                // A thrown object that is not an Exception arrives wrapped in
                // RuntimeWrappedException. It is unwrapped so that the original object is what
                // gets stored in ExceptObject.
                System.Object ExceptObject = e is System.Runtime.CompilerServices.RuntimeWrappedException
                                            ?
                                                ((System.Runtime.CompilerServices.RuntimeWrappedException)
                                                 e).WrappedException
                                            : e;
                // ExceptObject holds the exception object only for the duration of HandleException and is
                // set back to null afterwards.
                Elrevia.Delphi.Units.System.ExceptObject = ExceptObject;
                // Only a drag that is still registered is cancelled. This is done before the
                // exception is reported.
                if ((Elrevia.Vcl.Units.Controls.DragControl != null))
                {
                    Elrevia.Vcl.Units.Controls.DragDone(false);
                }
                Elrevia.Vcl.Units.Forms.Application.HandleException(this);
                Elrevia.Delphi.Units.System.ExceptObject = null;
            }
        }

        /// <summary>
        /// Entry point registered with AllocateHWnd in Capture. It adds a second catch around the
        /// virtual WndProc, for overrides that throw outside the base handler's own try. This layer
        /// reports the error but does not cancel the drag.
        /// </summary>
        protected internal void MainWndProc(ref Elrevia.Vcl.TMessage Message)
        {
            try
            {
                WndProc(ref Message);
            }
            catch (System.Exception e)
            {
                System.Object ExceptObject = e is System.Runtime.CompilerServices.RuntimeWrappedException
                                            ?
                                                ((System.Runtime.CompilerServices.RuntimeWrappedException)
                                                 e).WrappedException
                                            : e;
                Elrevia.Delphi.Units.System.ExceptObject = ExceptObject;
                Elrevia.Vcl.Units.Forms.Application.HandleException(this);
                Elrevia.Delphi.Units.System.ExceptObject = null;
            }
        }

        /// <summary>
        /// Copies target, handle, position, target position and mouse deltas. The
        /// AlwaysShowDragImages, Cancelling, Dropped and RightClickCancels flags keep this object's
        /// own values. Subclasses call this first and then copy their own fields.
        /// </summary>
        public virtual void Assign(Elrevia.Vcl.TDragObject Source)
        {
            FDragTarget = Source.FDragTarget;
            FDragHandle = Source.FDragHandle;
            FDragPos = Source.FDragPos;
            FDragTargetPos = Source.FDragTargetPos;
            FMouseDeltaX = Source.FMouseDeltaX;
            FMouseDeltaY = Source.FMouseDeltaY;
        }

        /// <summary>
        /// Looks up the runtime class info of this instance as a DragObjectFactory and returns its
        /// class name, so subclasses report their own names without overriding.
        /// </summary>
        public virtual System.String GetName()
        {
            System.String Result = ClassName(Elrevia.Delphi.Units.System.ClassTypeInfo(this) as TDragObject.DragObjectFactory);
            return Result;
        }

        /// <summary>
        /// Empty default for hiding a drag image. Subclasses that provide images override it
        /// together with ShowDragImage.
        /// </summary>
        public virtual void HideDragImage()
        {
        }

        /// <summary>
        /// Returns the module instance handle from WinUtils.HInstance and ignores the object's
        /// state.
        /// </summary>
        public virtual int Instance()
        {
            int Result = Elrevia.Vcl.Units.WinUtils.HInstance();
            return Result;
        }

        public virtual void ShowDragImage()
        {
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public bool AlwaysShowDragImages
        {
            get
            {
                bool Result = FAlwaysShowDragImages;
                return Result;
            }
            set
            {
                FAlwaysShowDragImages = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool Cancelling
        {
            get
            {
                bool Result = FCancelling;
                return Result;
            }
            set
            {
                FCancelling = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        [HWND]
        public uint DragHandle
        {
            [return: HWND]
            get
            {
                uint Result = FDragHandle;
                return Result;
            }
            [param: HWND]
            set
            {
                FDragHandle = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.TPoint DragPos
        {
            get
            {
                Elrevia.Vcl.TPoint Result = FDragPos;
                return Result;
            }
            set
            {
                FDragPos = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.TPoint DragTargetPos
        {
            get
            {
                Elrevia.Vcl.TPoint Result = FDragTargetPos;
                return Result;
            }
            set
            {
                FDragTargetPos = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Object DragTarget
        {
            get
            {
                System.Object Result = FDragTarget;
                return Result;
            }
            set
            {
                FDragTarget = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool Dropped
        {
            get
            {
                bool Result = FDropped;
                return Result;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public double MouseDeltaX
        {
            get
            {
                double Result = FMouseDeltaX;
                return Result;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public double MouseDeltaY
        {
            get
            {
                double Result = FMouseDeltaY;
                return Result;
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool RightClickCancels
        {
            get
            {
                bool Result = FRightClickCancels;
                return Result;
            }
            set
            {
                FRightClickCancels = value;
            }
        }

        /// <summary>
        /// Releases the object through the shared TObjectHelper, which the types in this file use
        /// in place of a destructor.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return:
        Elrevia.Delphi.TAliasType(typeof (Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level helpers that take a factory as Self and do not use an instance. Each one
        /// forwards to the TObjectHelper method of the same name.
        /// </summary>
        [TMethod(4u)]
        public static System.String ClassName(Elrevia.Vcl.TDragObject.DragObjectFactory Self)
        {
            System.String Result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return Result;
        }

        [TMethod(4u)]
        public static System.Boolean ClassNameIs(Elrevia.Vcl.TDragObject.DragObjectFactory Self,
                                                 [In] System.String Name)
        {
            System.Boolean Result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }

        [TMethod(4u)]
        [return: TAliasType(typeof (Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Vcl.TDragObject.DragObjectFactory Self)
        {
            Elrevia.Delphi.ClassReference Result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
            return Result;
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(Elrevia.Vcl.TDragObject.DragObjectFactory Self)
        {
            System.Type Result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
            return Result;
        }

        [TMethod(4u)]
        public static Boolean InheritsFrom(Elrevia.Vcl.TDragObject.DragObjectFactory Self, Elrevia.Delphi.ClassReference AClass)
        {
            Boolean Result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(Elrevia.Vcl.TDragObject.DragObjectFactory Self,
                                               [In] String AName)
        {
            MemberInfo Result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }

        [TMethod(4u)]
        public static String MethodName(Elrevia.Vcl.TDragObject.DragObjectFactory Self, MemberInfo ACode)
        {
            String Result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
            return Result;
        }

        /// <summary>
        /// Instance-level reflection helpers that pass this object to TObjectHelper, by field name
        /// or by message.
        /// </summary>
        public object FieldAddress([In] String AName)
        {
            object Result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
            return Result;
        }

        public void Dispatch(ref System.Object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Touching the unit's type runs its class constructor before any drag object exists.
        /// </summary>
        static TDragObject()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }

        public TDragObject()
            :
                base()
        {
        }

        #region Nested type: DragObjectFactory

        /// <summary>
        /// Metaclass for TDragObject. It is the root of the drag factory chain and sets no
        /// FClassParent.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class DragObjectFactory : Elrevia.Delphi.ClassReference
        {

            public static DragObjectFactory DragObjectPrototype;
            public DragObjectFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TDragObject).TypeHandle;
            }

            /// <summary>
            /// The static constructor creates the shared prototype and then forces TDragObject's
            /// own static setup.
            /// </summary>
            static DragObjectFactory()
            {
                DragObjectPrototype = new Elrevia.Vcl.TDragObject.DragObjectFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TDragObject).TypeHandle);
            }

            public virtual System.Object CreateInstance()
            {
                System.Object Result = new Elrevia.Vcl.TDragObject();
                return Result;
            }
        }

        #endregion

    }
    /// <summary>
    /// Data passed along with a drag message: the position, the source drag object, the current
    /// target, and whether this is a docking drag. TCMDrag carries it as its object parameter.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
    public class TDragRec
    {
        public Elrevia.Vcl.TPoint Pos;
        public Elrevia.Vcl.TDragObject Source;
        public System.Object Target;
        public bool Docking;

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return:
        Elrevia.Delphi.TAliasType(typeof (Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static System.String ClassName(Elrevia.Vcl.TDragRec.DragRecFactory Self)
        {
            System.String Result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return Result;
        }

        [TMethod(4u)]
        public static System.Boolean ClassNameIs(Elrevia.Vcl.TDragRec.DragRecFactory Self,
                                                 [In] System.String Name)
        {
            System.Boolean Result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }

        [TMethod(4u)]
        [return: TAliasType(typeof (Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Vcl.TDragRec.DragRecFactory Self)
        {
            Elrevia.Delphi.ClassReference Result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
            return Result;
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(Elrevia.Vcl.TDragRec.DragRecFactory Self)
        {
            System.Type Result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
            return Result;
        }

        [TMethod(4u)]
        public static Boolean InheritsFrom(Elrevia.Vcl.TDragRec.DragRecFactory Self, Elrevia.Delphi.ClassReference AClass)
        {
            Boolean Result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(Elrevia.Vcl.TDragRec.DragRecFactory Self,
                                               [In] String AName)
        {
            MemberInfo Result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }

        [TMethod(4u)]
        public static String MethodName(Elrevia.Vcl.TDragRec.DragRecFactory Self, MemberInfo ACode)
        {
            String Result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
            return Result;
        }

        public object FieldAddress([In] String AName)
        {
            object Result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
            return Result;
        }

        public void Dispatch(ref System.Object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TDragRec()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }

        public TDragRec()
            :
                base()
        {
        }

        #region Nested type: DragRecFactory

        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class DragRecFactory : Elrevia.Delphi.ClassReference
        {

            public static DragRecFactory DragRecPrototype;
            public DragRecFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TDragRec).TypeHandle;
            }

            static DragRecFactory()
            {
                DragRecPrototype = new Elrevia.Vcl.TDragRec.DragRecFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TDragRec).TypeHandle);
            }

            public virtual System.Object CreateInstance()
            {
                System.Object Result = new Elrevia.Vcl.TDragRec();
                return Result;
            }
        }

        #endregion

    }
    /// <summary>
    /// Message wrapper for drag notifications. The kind of drag message sits in the low part of
    /// WParam, and the TDragRec travels as the object parameter.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
    public class TCMDrag : Elrevia.Vcl.TCMObjectMsg, System.IDisposable
    {
        protected internal bool Disposed_;

        /// <summary>
        /// Reads the drag message kind back from the low WParam part that SetDragMessage writes.
        /// </summary>
        internal Elrevia.Vcl.TDragMessage GetDragMessage()
        {
            Elrevia.Vcl.TDragMessage Result = ((Elrevia.Vcl.TDragMessage)(GetWParamLo()));
            return Result;
        }

        internal Elrevia.Vcl.TDragRec GetLParamDragRec()
        {
            // Returns null when the object parameter is missing or is not a TDragRec, because of
            // the as cast.
            Elrevia.Vcl.TDragRec Result = GetLObject() as Elrevia.Vcl.TDragRec;
            return Result;
        }

        internal void SetDragMessage(Elrevia.Vcl.TDragMessage Value)
        {
            // The value is narrowed to a byte before it is stored, so only values from 0 to 255
            // survive a round trip through GetDragMessage.
            SetWParamLo(((byte)(Value)));
        }

        internal void SetLParamDragRec(Elrevia.Vcl.TDragRec Value)
        {
            SetLObject(Value);
        }

        /// <summary>
        /// Frees the message's handles once and suppresses finalization, so a disposed message is
        /// not finalized again.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FreeHandles();
                System.GC.SuppressFinalize(this);

                Disposed_ = true;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.TDragMessage DragMessage
        {
            get
            {
                Elrevia.Vcl.TDragMessage Result = GetDragMessage();
                return Result;
            }
            set
            {
                SetDragMessage(value);
            }
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.TDragRec DragRec
        {
            get
            {
                Elrevia.Vcl.TDragRec Result = GetLParamDragRec();
                return Result;
            }
            set
            {
                SetLParamDragRec(value);
            }
        }

        static TCMDrag()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }

        public TCMDrag()
            :
                base()
        {
        }

        public TCMDrag(Elrevia.Vcl.TMessage Message) :
            base(Message)
        {
        }

        #region Nested type: CMDragFactory

        /// <summary>
        /// Metaclass for TCMDrag, chained to the TCMObjectMsg factory. It builds either an empty
        /// message or one wrapping an existing TMessage.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class CMDragFactory : Elrevia.Vcl.TCMObjectMsg.TCMObjectMsgClass
        {
            public static CMDragFactory CMDragPrototype;

            public CMDragFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TCMDrag).TypeHandle;
                FClassParent = Elrevia.Vcl.TCMObjectMsg.TCMObjectMsgClass.Instance;
            }

            static CMDragFactory()
            {
                CMDragPrototype = new Elrevia.Vcl.TCMDrag.CMDragFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCMDrag).TypeHandle);
            }

            public virtual System.Object CreateInstance()
            {
                System.Object Result = new Elrevia.Vcl.TCMDrag();
                return Result;
            }

            /// <summary>
            /// Wraps an existing message so DragMessage and DragRec can be read from its
            /// parameters.
            /// </summary>
            public virtual System.Object CreateInstanceFromMessage(Elrevia.Vcl.TMessage Message)
            {
                System.Object Result = new Elrevia.Vcl.TCMDrag(Message);
                return Result;
            }
        }

        #endregion

    }
    /// <summary>
    /// List of DockSiteEntry values, one per docking site. Entries with the same top-level parent
    /// window are kept next to each other. GetTopSite uses the list to find the site whose
    /// top-level window is highest among the top-level windows.
    /// </summary>
    internal class DockSiteList : Elrevia.Vcl.TList
    {
        /// <summary>
        /// Computes the site's top-level ancestor window. If a site with that ancestor is already
        /// listed, the new entry is inserted at the first such entry, or just after it when that
        /// entry's window is a descendant of the new site, so the new site follows a site nested
        /// inside it. Otherwise the entry is appended.
        /// </summary>
        public void AddSite(Elrevia.Vcl.TWinControl ASite)
        {
            SiteHolder Holder;
            Holder.ASite = ASite;

            DockSiteEntry Value;
            Value.Site = Holder.ASite;
            // GetTopParent takes the holder by reference and only reads it.
            Value.TopParent = GetTopParent(ref Holder);

            DockSiteEntry Item;
            int Index = 0;
            // Find returns the first matching index, so the nesting test compares against that
            // first entry only.
            if (Find(Value.TopParent, ref Index))
            {
                Item = ((DockSiteEntry)(this[Index]));
                if ((Elrevia.Vcl.Units.Windows.IsChild(Value.Site.Handle, Item.Site.Handle) != 0))
                {
                    ++Index;
                }

                // The index is at most Count, so the insertion point is always valid.
                Insert(Index, Value);
            }
            else
            {
                Add(Value);
            }
        }

        /// <summary>
        /// Linear search for the first entry whose TopParent equals ParentWnd. On success Index
        /// holds its position; on failure it ends at Count and the result is false. An empty list
        /// returns false with Index 0.
        /// </summary>
        public bool Find([HWND] uint ParentWnd, ref int Index)
        {
            Index = 0;

            bool Result = false;
            while ((Index < Count))
            {
                Result = ((DockSiteEntry)(this[Index])).TopParent == ParentWnd;
                if (Result)
                {
                    break;
                }

                ++Index;
            }

            return Result;
        }

        /// <summary>
        /// Returns null for an empty list and the only entry's site for a single entry, without
        /// checking any windows. With more entries, it walks the top-level windows from the top
        /// down and returns the site of the first window found as a TopParent in the list. It
        /// returns null if no window matches.
        /// </summary>
        public Elrevia.Vcl.TWinControl GetTopSite()
        {
            uint Wnd;
            Elrevia.Vcl.TWinControl Result = null;
            int Index = 0;
            if ((Count != 0))
            {
                if ((Count == 1))
                {
                    DockSiteEntry Entry = ((DockSiteEntry)(this[0]));
                    Result = Entry.Site;
                }
                else
                {
                    // GetTopWindow of the desktop gives the first top-level window, and the loop
                    // goes on from there through the windows that follow it.
                    uint DesktopWnd = Elrevia.Vcl.Units.Windows.GetDesktopWindow();
                    Wnd = Elrevia.Vcl.Units.Windows.GetTopWindow(DesktopWnd);
                    while (((Result == null) && (Wnd != 0)))
                    {
                        if (Find(Wnd, ref Index))
                        {
                            // Reads the entry through the List storage at the index Find returned,
                            // which is the first entry for that top-level window.
                            Result = ((DockSiteEntry)(List[Index])).Site;
                            break;
                        }
                        else
                        {
                            // Moves on to the next window. Wnd becomes 0 after the last one, which
                            // ends the loop.
                            Wnd = Elrevia.Vcl.Units.Windows.GetNextWindow(Wnd, 2);
                        }
                    }
                }
            }

            return Result;
        }

        static DockSiteList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }

        public DockSiteList()
            :
                base()
        {
        }

        /// <summary>
        /// Climbs GetParent from the site's window until it returns 0 and returns the last non-zero
        /// handle. Example: with site window A, parent B, and B having no parent, the result is B.
        /// A site whose handle is 0 yields 0.
        /// </summary>
        [return: HWND]
        private static uint GetTopParent([In] ref SiteHolder Holder)
        {
            uint Wnd;
            uint Result;
            Result = Holder.ASite.Handle;
            Wnd = Result;
            // The zero check stops the loop from calling GetParent on a null handle, and the
            // result then stays 0.
            if ((Wnd != 0))
            {
                do
                {
                    Result = Wnd;
                    Wnd = Elrevia.Vcl.Units.Windows.GetParent(Wnd);
                }
                while ((Wnd != 0));
            }
            return Result;
        }

        #region Nested type: DockSiteListFactory

        /// <summary>
        /// Metaclass for the internal DockSiteList, chained to the TList metaclass.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class DockSiteListFactory : Elrevia.Vcl.TList.MetaClass
        {
            public static DockSiteListFactory DockSiteListPrototype;

            public DockSiteListFactory()
            {
                FInstanceTypeHandle = typeof(DockSiteList).TypeHandle;
                FClassParent = Elrevia.Vcl.TList.MetaClass.Instance;
            }

            static DockSiteListFactory()
            {
                DockSiteListPrototype = new DockSiteList.DockSiteListFactory();
                RuntimeHelpers.RunClassConstructor(typeof(DockSiteList).TypeHandle);
            }

            public virtual System.Object CreateInstance()
            {
                System.Object Result = new DockSiteList();
                return Result;
            }
        }

        #endregion

    }
    /// <summary>
    /// One entry per dock site: the site control and its top-level ancestor window, as computed
    /// when the site was added.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct DockSiteEntry
    {
        public Elrevia.Vcl.TWinControl Site;
        /// <summary>
        /// Window handle cached when AddSite runs. It is not updated if the site is later moved to
        /// another parent.
        /// </summary>
        public uint TopParent;

        static DockSiteEntry()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }
    }
}
