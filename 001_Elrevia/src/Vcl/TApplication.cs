/*
 * Runs a desktop program's message loop and its top-level application window. It also coordinates
 * hints, help, actions, top-most and popup windows, modal nesting and exception display for the
 * forms on Screen. Run shows the main form when ShowMainForm is set and then repeats HandleMessage
 * until a quit message sets FTerminate. HandleMessage either pulls one message through
 * ProcessMessage, whose filters may consume it before TranslateMessage and DispatchMessage, or
 * calls Idle, which updates the mouse control, hint, actions and queued synchronized calls before
 * waiting. Messages sent to the application window reach WndProc, which offers them to the hooks
 * in FWindowHooks first and then handles a fixed set of message numbers, often by posting a
 * follow-up message to itself. Nesting counters (FTopMostLevel, FPopupLevel, FModalLevel) make
 * only the outermost begin and end calls change window state or raise events.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;

    [System.ComponentModel.Design.Serialization.RootDesignerSerializerAttribute("", "", false)]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Forms")]
    public partial class TApplication : Component, IDisposable, IComponentHost, IPersistentObject
    {
        /// <summary>
        /// Class reference for TApplication: it records TApplication's type handle and builds new
        /// instances for a given owner through CreateInstance.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class ApplicationMetaclass : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// The one shared class reference, created by the static constructor below.
            /// </summary>
            public static TApplication.ApplicationMetaclass Instance;

            public ApplicationMetaclass()
            {
                this.FInstanceTypeHandle = typeof(TApplication).TypeHandle;
            }

            /// <summary>
            /// Instance is created first and then TApplication's class constructor is forced to
            /// run. That class constructor in turn runs the Forms class constructor, so that static
            /// setup is done before the reference is used.
            /// </summary>
            static ApplicationMetaclass()
            {
                Instance = new ApplicationMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TApplication).TypeHandle);
            }

            /// <summary>
            /// Returns a new TApplication owned by AOwner, typed as object, so callers cast the
            /// result.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                object result = new TApplication(AOwner);
                return result;
            }

            /// <summary>
            /// Hands the registration request to TComponentHelper with this class reference,
            /// passing Register, ClassID and ProgID through unchanged.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }

        // Fields
        internal TApplicationResources FResources;
        /// <summary>
        /// Read by IsRightToLeft and the UseRightToLeft methods; it changes only through
        /// SetBiDiMode, which notifies every form.
        /// </summary>
        internal TBiDiMode FBiDiMode;
        internal string FBiDiKeyboard;
        internal string FNonBiDiKeyboard;
        internal TForm FMainForm;
        /// <summary>
        /// Control last found under the mouse cursor by DoMouseIdle; ControlDestroyed clears it
        /// when that control is destroyed.
        /// </summary>
        internal TControl FMouseControl;
        /// <summary>
        /// Help system fetched lazily by ValidateHelpSystem; it stays null until the first help
        /// request that needs it.
        /// </summary>
        internal IHelpSystem FHelpSystem;
        internal string FHelpFile;
        internal string FHint;
        /// <summary>
        /// True while a hint is shown for the current control; HintMouseMessage uses it to choose
        /// the short pause rather than the normal pause for the next control.
        /// </summary>
        internal bool FHintActive;
        internal bool FUpdateFormatSettings;
        internal bool FUpdateMetricSettings;
        /// <summary>
        /// Read by Run to decide whether to show the main form, and by Minimize and Restore as one
        /// reason to treat the main form as shown.
        /// </summary>
        internal bool FShowMainForm;
        internal TColor FHintColor;
        /// <summary>
        /// Control whose hint is pending or showing; CancelHint does nothing while this is null.
        /// </summary>
        internal TControl FHintControl;
        /// <summary>
        /// Screen rectangle in which the current hint stays valid; once the cursor leaves it,
        /// HintMouseMessage treats the hint as changed.
        /// </summary>
        internal TRect FHintCursorRect;
        /// <summary>
        /// Passed as HideTimeout in ActivateHint, so a shown hint is hidden by a tmHide timer of
        /// this length.
        /// </summary>
        internal int FHintHidePause;
        /// <summary>
        /// Pause offered to a control in HintMouseMessage when no hint was active.
        /// </summary>
        internal int FHintPause;
        internal bool FHintShortCuts;
        /// <summary>
        /// Pause offered instead of FHintPause when a hint was already active, so moving between
        /// controls can reshow faster.
        /// </summary>
        internal int FHintShortPause;
        /// <summary>
        /// Hint window created by SetShowHint or ValidateHintWindow and freed when ShowHint is
        /// turned off.
        /// </summary>
        internal THintWindow FHintWindow;
        internal bool FShowHint;
        /// <summary>
        /// Decides what HintTimerExpired does when the timer fires: tmShow displays the hint and
        /// tmHide hides it.
        /// </summary>
        internal TTimerMode FTimerMode;
        /// <summary>
        /// Identifier of the running hint timer, or 0 when none runs; StopHintTimer relies on 0
        /// meaning no timer.
        /// </summary>
        internal ushort FTimerHandle;
        /// <summary>
        /// Holds the title only until CreateHandle builds the window. After that the title lives in
        /// the window text and this field stays an empty string.
        /// </summary>
        internal string FTitle;
        /// <summary>
        /// Windows collected while top-most windows are normalized; RestoreTopMosts repositions
        /// them and clears the list.
        /// </summary>
        internal TList FTopMostList;
        /// <summary>
        /// Nesting depth of NormalizeTopMosts calls. Only the call that raises it from 0 changes
        /// window order, and only the RestoreTopMosts call that brings it back to 0 undoes that.
        /// </summary>
        internal int FTopMostLevel;
        /// <summary>
        /// Owner windows whose popups DoShowOwnedPopups hid; the list is created on first use and
        /// cleared when the popups are shown again.
        /// </summary>
        internal TList FPopupOwners;
        /// <summary>
        /// Nesting depth for hiding owned popups, counted the same way as FTopMostLevel.
        /// </summary>
        internal int FPopupLevel;
        internal TIcon FIcon;
        /// <summary>
        /// Set when ProcessMessage reads the quit message; Run's loop ends once it is true.
        /// </summary>
        internal bool FTerminate;
        internal bool FActive;
        internal bool FAllowTesting;
        internal int FTestLib;
        /// <summary>
        /// True only after CreateHandle has made this object's own window. While it is false, a
        /// Handle assigned through SetHandle may be in use, and the dialog handle and help requests
        /// are exchanged with that window by message instead of read from fields.
        /// </summary>
        internal bool FHandleCreated;
        internal bool FRunning;
        /// <summary>
        /// Hooks offered every message in WndProc in the order they were added, before any built-in
        /// handling.
        /// </summary>
        internal TList FWindowHooks;
        /// <summary>
        /// List returned by DisableTaskWindows when the application window was disabled; a non-null
        /// value means those windows still wait to be enabled again.
        /// </summary>
        internal object FWindowList;
        /// <summary>
        /// Window given to IsDialogMessage in IsDlgMsg; 0 turns that filter off.
        /// </summary>
        internal uint FDialogHandle;
        internal bool FAutoDragDocking;
        /// <summary>
        /// Delay for action updates in Idle; zero or less updates actions on every idle pass
        /// instead of through the shared idle timer.
        /// </summary>
        internal int FActionUpdateDelay;
        /// <summary>
        /// Depth of nested modal sections counted by ModalStarted and ModalFinished.
        /// </summary>
        internal int FModalLevel;
        /// <summary>
        /// Next identifier handed out by AddPopupForm. It only grows, so an identifier is not
        /// handed out again even when its slot is reused.
        /// </summary>
        internal int FCurrentPopupID;
        /// <summary>
        /// Popup form slots; a slot whose FormID is -1 is free and AddPopupForm may reuse it.
        /// </summary>
        internal TPopupForm[] FPopupForms;
        internal TPopupMode FModalPopupMode;
        internal TActionEvent FOnActionExecute;
        internal TActionEvent FOnActionUpdate;
        internal TExceptionEvent FOnException;
        internal TGetHandleEvent FOnGetActiveFormHandle;
        internal TGetHandleEvent FOnGetMainFormHandle;
        internal TMessageEvent FOnMessage;
        internal TNotifyEvent FOnModalBegin;
        internal TNotifyEvent FOnModalEnd;
        internal THelpEvent FOnHelp;
        internal TNotifyEvent FOnHint;
        internal TIdleEvent FOnIdle;
        internal TNotifyEvent FOnDeactivate;
        internal TNotifyEvent FOnActivate;
        internal TNotifyEvent FOnMinimize;
        internal TNotifyEvent FOnRestore;
        internal TShortCutEvent FOnShortCut;
        internal TShowHintEvent FOnShowHint;
        internal TSettingChangeEvent FOnSettingChange;
        internal TNotifyEvent FOnShutDown;
        /// <summary>
        /// Set at the end of Dispose so that a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;

        // Properties
        [Browsable(false)]
        public bool Active { get { return FActive; } }
        [Browsable(false)]
        public int ActionUpdateDelay { get { return this.FActionUpdateDelay; } set { this.FActionUpdateDelay = value; } }
        /// <summary>
        /// Resolved on every read by GetActiveFormHandle, with no caching.
        /// </summary>
        [HWND]
        [Browsable(false)]
        public uint ActiveFormHandle
        {
            [return: HWND]
            get { return GetActiveFormHandle(); }
        }
        [Browsable(false)]
        public bool AllowTesting { get { return this.FAllowTesting; } set { this.FAllowTesting = value; } }
        [Browsable(false)]
        public bool AutoDragDocking { get { return this.FAutoDragDocking; } set { this.FAutoDragDocking = value; } }
        [Browsable(false)]
        public IHelpSystem HelpSystem { get { return this.FHelpSystem; } }
        [Browsable(false)]
        public string CurrentHelpFile
        {
            get
            {
                string result = GetCurrentHelpFile();
                return result;
            }
        }
        /// <summary>
        /// Reads and writes go through GetDialogHandle and SetDialogHandle, which exchange the
        /// value with the window when this object did not create it.
        /// </summary>
        [HWND]
        [Browsable(false)]
        public uint DialogHandle
        {
            [return: HWND]
            get { return GetDialogHandle(); }
            [param: HWND]
            set { SetDialogHandle(value); }
        }
        [Browsable(false)]
        public string ExeName
        {
            get
            {
                string result = GetExeName();
                return result;
            }
        }
        /// <summary>
        /// The getter returns 0 until FResources holds a handle. Setting it only has an effect
        /// before CreateHandle has run.
        /// </summary>
        [HWND]
        [Browsable(false)]
        public uint Handle
        {
            [return: HWND]
            get { return GetHandle(); }
            [param: HWND]
            set { SetHandle(value); }
        }
        [Browsable(false)]
        public string HelpFile
        {
            get { return this.FHelpFile; }
            set { this.FHelpFile = value; }
        }
        [Browsable(false)]
        public string Hint
        {
            get { return this.FHint; }
            [param: In]
            set { SetHint(value); }
        }
        [Browsable(false)]
        public TColor HintColor
        {
            get { return this.FHintColor; }
            set { SetHintColor(value); }
        }
        [Browsable(false)]
        public int HintHidePause { get { return this.FHintHidePause; } set { this.FHintHidePause = value; } }
        [Browsable(false)]
        public int HintPause { get { return this.FHintPause; } set { this.FHintPause = value; } }
        [Browsable(false)]
        public bool HintShortCuts { get { return this.FHintShortCuts; } set { this.FHintShortCuts = value; } }
        [Browsable(false)]
        public int HintShortPause { get { return this.FHintShortPause; } set { this.FHintShortPause = value; } }
        /// <summary>
        /// Setting goes through SetIcon, which assigns into the Icon object already held, so the
        /// getter keeps returning the same object.
        /// </summary>
        [Browsable(false)]
        public TIcon Icon { get { return this.FIcon; } set { SetIcon(value); } }
        /// <summary>
        /// Read-only here: CreateForm sets it to the first TForm created, and ControlDestroyed
        /// clears it.
        /// </summary>
        [Browsable(false)]
        public TForm MainForm { get { return this.FMainForm; } }
        [Browsable(false)]
        [HWND]
        public uint MainFormHandle
        {
            [return: HWND]
            get { return GetMainFormHandle(); }
        }
        [Browsable(false)]
        public int ModalLevel { get { return this.FModalLevel; } }
        [Browsable(false)]
        public TPopupMode ModalPopupMode { get { return this.FModalPopupMode; } set { this.FModalPopupMode = value; } }
        [Browsable(false)]
        public TBiDiMode BiDiMode
        {
            get { return FBiDiMode; }
            set { SetBiDiMode(value); }
        }
        [Browsable(false)]
        public string BiDiKeyboard
        {
            get { return this.FBiDiKeyboard; }
            set { this.FBiDiKeyboard = value; }
        }
        [Browsable(false)]
        public string NonBiDiKeyboard
        {
            get { return this.FNonBiDiKeyboard; }
            set { this.FNonBiDiKeyboard = value; }
        }
        [HWND]
        [Browsable(false)]
        public uint PopupControlWnd
        {
            [return: HWND]
            get { return GetPopupControlWnd(); }
        }
        [Browsable(false)]
        public bool ShowHint
        {
            get { return FShowHint; }
            set { SetShowHint(value); }
        }
        [Browsable(false)]
        public bool ShowMainForm { get { return this.FShowMainForm; } set { this.FShowMainForm = value; } }
        /// <summary>
        /// Becomes true only once the quit message has been processed; Terminate itself just posts
        /// that message.
        /// </summary>
        [Browsable(false)]
        public bool Terminated { get { return this.FTerminate; } }
        /// <summary>
        /// Read back from the window text once the window exists, otherwise taken from FTitle.
        /// </summary>
        [Browsable(false)]
        public string Title
        {
            get
            {
                string result = GetTitle();
                return result;
            }
            [param: In]
            set { SetTitle(value); }
        }
        [Browsable(false)]
        public bool UpdateFormatSettings { get { return this.FUpdateFormatSettings; } set { this.FUpdateFormatSettings = value; } }
        [Browsable(false)]
        public bool UpdateMetricSettings { get { return this.FUpdateMetricSettings; } set { this.FUpdateMetricSettings = value; } }

        // Events
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TActionEvent get_OnActionExecute() { return FOnActionExecute; }
        /// <summary>
        /// Accessors marked Synchronized lock on this instance, so reads and writes of the handler
        /// field from different threads do not interleave.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnActionExecute(TActionEvent Value) { FOnActionExecute = Value; }
        /// <summary>
        /// Each event holds at most one handler: add replaces whatever was set, and remove clears
        /// the field only when the given delegate is the one stored. Removing a different handler
        /// therefore leaves the current one in place. Every event below follows the same pattern.
        /// </summary>
        [Browsable(false)]
        public event TActionEvent OnActionExecute
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnActionExecute(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnActionExecute() == (object)value) set_OnActionExecute(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TActionEvent get_OnActionUpdate() { return FOnActionUpdate; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnActionUpdate(TActionEvent Value) { FOnActionUpdate = Value; }
        [Browsable(false)]
        public event TActionEvent OnActionUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnActionUpdate(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnActionUpdate() == (object)value) set_OnActionUpdate(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnActivate() { return FOnActivate; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnActivate(TNotifyEvent Value) { FOnActivate = Value; }
        [Browsable(false)]
        public event TNotifyEvent OnActivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnActivate(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnActivate() == (object)value) set_OnActivate(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDeactivate() { return FOnDeactivate; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDeactivate(TNotifyEvent Value) { FOnDeactivate = Value; }
        [Browsable(false)]
        public event TNotifyEvent OnDeactivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnDeactivate(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnDeactivate() == (object)value) set_OnDeactivate(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TExceptionEvent get_OnException() { return FOnException; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnException(TExceptionEvent Value) { FOnException = Value; }
        [Browsable(false)]
        public event TExceptionEvent OnException
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnException(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnException() == (object)value) set_OnException(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetHandleEvent get_OnGetActiveFormHandle() { return FOnGetActiveFormHandle; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetActiveFormHandle(TGetHandleEvent Value) { FOnGetActiveFormHandle = Value; }
        [Browsable(false)]
        public event TGetHandleEvent OnGetActiveFormHandle
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnGetActiveFormHandle(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnGetActiveFormHandle() == (object)value) set_OnGetActiveFormHandle(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetHandleEvent get_OnGetMainFormHandle() { return FOnGetMainFormHandle; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetMainFormHandle(TGetHandleEvent Value) { FOnGetMainFormHandle = Value; }
        [Browsable(false)]
        public event TGetHandleEvent OnGetMainFormHandle
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnGetMainFormHandle(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnGetMainFormHandle() == (object)value) set_OnGetMainFormHandle(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIdleEvent get_OnIdle() { return FOnIdle; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnIdle(TIdleEvent Value) { FOnIdle = Value; }
        [Browsable(false)]
        public event TIdleEvent OnIdle
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnIdle(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnIdle() == (object)value) set_OnIdle(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public THelpEvent get_OnHelp() { return FOnHelp; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnHelp(THelpEvent Value) { FOnHelp = Value; }
        [Browsable(false)]
        public event THelpEvent OnHelp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnHelp(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnHelp() == (object)value) set_OnHelp(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnHint() { return FOnHint; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnHint(TNotifyEvent Value) { FOnHint = Value; }
        [Browsable(false)]
        public event TNotifyEvent OnHint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnHint(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnHint() == (object)value) set_OnHint(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMessageEvent get_OnMessage() { return FOnMessage; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMessage(TMessageEvent Value) { FOnMessage = Value; }
        [Browsable(false)]
        public event TMessageEvent OnMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnMessage(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnMessage() == (object)value) set_OnMessage(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMinimize() { return FOnMinimize; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMinimize(TNotifyEvent Value) { FOnMinimize = Value; }
        [Browsable(false)]
        public event TNotifyEvent OnMinimize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnMinimize(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnMinimize() == (object)value) set_OnMinimize(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnModalBegin() { return FOnModalBegin; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnModalBegin(TNotifyEvent Value) { FOnModalBegin = Value; }
        [Browsable(false)]
        public event TNotifyEvent OnModalBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnModalBegin(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnModalBegin() == (object)value) set_OnModalBegin(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnModalEnd() { return FOnModalEnd; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnModalEnd(TNotifyEvent Value) { FOnModalEnd = Value; }
        [Browsable(false)]
        public event TNotifyEvent OnModalEnd
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnModalEnd(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnModalEnd() == (object)value) set_OnModalEnd(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnRestore() { return FOnRestore; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRestore(TNotifyEvent Value) { FOnRestore = Value; }
        [Browsable(false)]
        public event TNotifyEvent OnRestore
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnRestore(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnRestore() == (object)value) set_OnRestore(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TShowHintEvent get_OnShowHint() { return FOnShowHint; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnShowHint(TShowHintEvent Value) { FOnShowHint = Value; }
        [Browsable(false)]
        public event TShowHintEvent OnShowHint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnShowHint(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnShowHint() == (object)value) set_OnShowHint(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TShortCutEvent get_OnShortCut() { return FOnShortCut; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnShortCut(TShortCutEvent Value) { FOnShortCut = Value; }
        [Browsable(false)]
        public event TShortCutEvent OnShortCut
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnShortCut(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnShortCut() == (object)value) set_OnShortCut(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnShutDown() { return FOnShutDown; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnShutDown(TNotifyEvent Value) { FOnShutDown = Value; }
        [Browsable(false)]
        public event TNotifyEvent OnShutDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnShutDown(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnShutDown() == (object)value) set_OnShutDown(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TSettingChangeEvent get_OnSettingChange() { return FOnSettingChange; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSettingChange(TSettingChangeEvent Value) { FOnSettingChange = Value; }
        [Browsable(false)]
        public event TSettingChangeEvent OnSettingChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnSettingChange(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnSettingChange() == (object)value) set_OnSettingChange(null); }
        }

        // Methods
        internal bool CheckIniChange(ref TMessage Message)
        {
            // Returns false in every case, so as a window hook it never stops WndProc from
            // handling the message. It reacts to message 26 and to RM_TaskbarCreated.
            bool result = false;
            if (Message.Msg == Elrevia.Vcl.Units.Forms.RM_TaskbarCreated || Message.Msg == 26)
            {
                // Format settings are reloaded, after setting the thread locale from the fixed
                // value 1024, only when UpdateFormatSettings is on.
                if (UpdateFormatSettings)
                {
                    Elrevia.Vcl.Units.Windows.SetThreadLocale(1024u);
                    Elrevia.Vcl.Units.SysUtils.GetFormatSettings();
                }
                if (UpdateMetricSettings)
                {
                    Elrevia.Vcl.Units.Forms.Screen.GetMetricSettings();
                }
                // Only the RM_TaskbarCreated case also resets Screen's fonts; message 26 does not.
                if (Message.Msg == Elrevia.Vcl.Units.Forms.RM_TaskbarCreated)
                {
                    Elrevia.Vcl.Units.Forms.Screen.ResetFonts();
                }
            }
            return result;
        }

        /// <summary>
        /// Offers the action first to Screen.ActiveForm and then to MainForm, executing or updating
        /// it depending on Execute. The main form is skipped when it is the active form, so it is
        /// not asked twice. With no active form the result is false even when a main form exists.
        /// Example: a dialog is active and ignores the action, the main form takes it, Dispatched
        /// becomes 1 and the result is true.
        /// </summary>
        internal bool DispatchActionCall(bool Execute, TBasicAction Action)
        {
            TCustomForm form;
            bool result = false;
            form = Elrevia.Vcl.Units.Forms.Screen.ActiveForm;
            if (form != null)
            {
                if (Execute)
                {
                    int Dispatched;
                    if (!form.ActionExecute(Action))
                    {
                        TForm main = this.MainForm;
                        if (object.Equals(main, form) || main == null || !main.ActionExecute(Action))
                            Dispatched = 0;
                        else
                            Dispatched = 1;
                    }
                    else
                        Dispatched = 1;
                    result = 0 < Dispatched;
                }
                else
                {
                    int Dispatched;
                    if (!form.ActionUpdate(Action))
                    {
                        TForm main = this.MainForm;
                        if (object.Equals(main, form) || main == null || !main.ActionUpdate(Action))
                            Dispatched = 0;
                        else
                            Dispatched = 1;
                    }
                    else
                        Dispatched = 1;
                    result = 0 < Dispatched;
                }
            }
            return result;
        }

        /// <summary>
        /// Asks each custom form on Screen to update its actions, but only forms that have a handle
        /// and whose window is visible and enabled. HandleAllocated is tested first, so Handle is
        /// read only for forms that already have one.
        /// </summary>
        internal void DoActionIdle()
        {
            int i;
            for (i = 0; i <= Elrevia.Vcl.Units.Forms.Screen.CustomFormCount - 1; i++)
            {
                TCustomForm f = Elrevia.Vcl.Units.Forms.Screen[i];
                if (f.HandleAllocated() && (int)Elrevia.Vcl.Units.Windows.IsWindowVisible(f.Handle) != 0 && (int)Elrevia.Vcl.Units.Windows.IsWindowEnabled(f.Handle) != 0)
                    f.UpdateActions();
            }
        }

        /// <summary>
        /// Finds the control under the cursor with FindDragTarget and stores it in FMouseControl.
        /// After the call the field always equals the returned control, null included.
        /// </summary>
        internal TControl DoMouseIdle()
        {
            TControl result;
            TPoint pt;
            Elrevia.Vcl.Units.Windows.GetCursorPos(out pt);
            result = Elrevia.Vcl.Units.Controls.FindDragTarget(pt, true);
            if (!object.Equals((object)FMouseControl, (object)result))
                FMouseControl = result;
            return result;
        }

        /// <summary>
        /// Shared body of NormalizeTopMosts and NormalizeAllTopMosts, with IncludeMain passed to
        /// the enumerator. Only when FTopMostLevel is 0 does it enumerate windows and reposition
        /// those in FTopMostList. Every call made while the shared application has a handle
        /// increments the level, so each needs a matching RestoreTopMosts. Example: two normalize
        /// calls leave the level at 2, and the first restore only lowers it to 1.
        /// </summary>
        internal void DoNormalizeTopMosts(bool IncludeMain)
        {
            if (Elrevia.Vcl.Units.Forms.Application.Handle != 0u)
            {
                if (FTopMostLevel == 0)
                {
                    TopMostEnumerator topMost = new TopMostEnumerator();
                    topMost.TopWindow = this.Handle;
                    topMost.IncludeMain = IncludeMain;
                    {
                        TFNWndEnumProc proc = new TFNWndEnumProc(topMost.GetTopMostWindows);
                        Elrevia.Vcl.Units.Windows.EnumWindows(proc, 0);
                    }
                    if (FTopMostList.Count != 0)
                    {
                        // The insert-after window is the one GetWindow returns for relation 3 from
                        // the application window. When that window's extended style has the bit of
                        // value 8 set, the fixed value 4294967294 is used instead.
                        topMost.TopWindow = Elrevia.Vcl.Units.Windows.GetWindow(topMost.TopWindow, 3u);
                        if ((Elrevia.Vcl.Units.Windows.GetWindowLong(topMost.TopWindow, -20) & 8) != 0)
                            topMost.TopWindow = 4294967294u;

                        // Windows are repositioned from the end of the list back to its start,
                        // with flags 531 and no size or position change requested.
                        for (int i = FTopMostList.Count - 1; 0 <= i; i--)
                        {
                            Elrevia.Vcl.Units.Windows.SetWindowPos((uint)FTopMostList[i], topMost.TopWindow, 0, 0, 0, 0, 531u);
                        }
                    }
                }
                FTopMostLevel++;
            }
        }

        /// <summary>
        /// Asks up to three help handlers in turn until one returns true. First the OnHelp of the
        /// form that owns Screen.ActiveControl, then the OnHelp of Screen.ActiveCustomForm when
        /// that is another form, then the application's OnHelp. CallHelp is forced to true first,
        /// whatever the caller passed, and any handler may clear it to stop the built-in help call.
        /// With no handlers the result stays false and CallHelp stays true.
        /// </summary>
        internal bool DoOnHelp(ushort Command, object Data, ref bool CallHelp)
        {
            TCustomForm activeForm;
            bool result = false;
            CallHelp = true;
            activeForm = null;
            if (Elrevia.Vcl.Units.Forms.Screen.ActiveControl != null)
            {
                activeForm = Elrevia.Vcl.Units.Forms.GetParentForm(Elrevia.Vcl.Units.Forms.Screen.ActiveControl, false);
                if (activeForm != null && activeForm.FOnHelp != null)
                    result = activeForm.FOnHelp(Command, Data, ref CallHelp);
            }
            if (!result)
            {
                // The reference comparison keeps one form's handler from running twice when the
                // active control sits on the active custom form.
                if (Elrevia.Vcl.Units.Forms.Screen.ActiveCustomForm != null && !object.Equals((object)Elrevia.Vcl.Units.Forms.Screen.ActiveCustomForm, (object)activeForm))
                {
                    activeForm = Elrevia.Vcl.Units.Forms.Screen.ActiveCustomForm;
                    if (activeForm != null && activeForm.FOnHelp != null)
                        result = activeForm.FOnHelp(Command, Data, ref CallHelp);
                }
                if (!result && FOnHelp != null)
                    result = FOnHelp(Command, Data, ref CallHelp);
            }
            return result;
        }

        /// <summary>
        /// Hides owned popups (Show false) or shows them again (Show true), with FPopupLevel as the
        /// nesting depth. Only the first hide collects owners and hides their popups, and only the
        /// show that brings the level back to 0 shows them and clears the list. A show at level 0
        /// does nothing. Nothing happens at all while the shared application has no handle.
        /// </summary>
        internal void DoShowOwnedPopups(bool Show)
        {
            if (Elrevia.Vcl.Units.Forms.Application.Handle != 0u)
            {
                if (FPopupOwners == null)
                    FPopupOwners = new TList();
                if (!Show)
                {
                    if (FPopupLevel == 0)
                    {
                        // The enumerator's callback runs for each top-level window during
                        // EnumWindows; FPopupOwners is read afterwards for the owners to act on.
                        PopupOwnerEnumerator popupOwners = new PopupOwnerEnumerator();
                        TFNWndEnumProc proc = new TFNWndEnumProc(popupOwners.GetPopupOwnerWindows);
                        Elrevia.Vcl.Units.Windows.EnumWindows(proc, 0);
                        if (FPopupOwners.Count > 0)
                        {
                            for (int i = FPopupOwners.Count - 1; 0 <= i; i--)
                            {
                                // Show is false on this branch, so the value passed is 0.
                                Elrevia.Vcl.Units.Windows.ShowOwnedPopups((uint)FPopupOwners[i], (Elrevia.Delphi.LongBool)(-(Show ? 1 : 0)));
                            }
                        }
                    }
                    ++FPopupLevel;
                }
                else if (FPopupLevel > 0)
                {
                    --FPopupLevel;
                    if (FPopupLevel == 0)
                    {
                        if (FPopupOwners.Count > 0)
                        {
                            for (int i = FPopupOwners.Count - 1; 0 <= i; i--)
                            {
                                // Show is true on this branch, so the value passed is -1.
                                Elrevia.Vcl.Units.Windows.ShowOwnedPopups((uint)FPopupOwners[i], (Elrevia.Delphi.LongBool)(-(Show ? 1 : 0)));
                            }
                        }
                        FPopupOwners.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Prefers the active custom form's own help file and falls back to HelpFile when there is
        /// no such form or its file is empty.
        /// </summary>
        internal string GetCurrentHelpFile()
        {
            TCustomForm af;
            string result;
            af = Elrevia.Vcl.Units.Forms.Screen.ActiveCustomForm;
            if (af != null && Elrevia.Delphi.Units.System.DynStringCmp(af.FHelpFile, "") != 0)
                result = af.HelpFile;
            else
                result = HelpFile;
            return result;
        }

        /// <summary>
        /// When this object did not create its own window, the value is requested from the window
        /// in Handle with message 45105 and WParam 1, the request WndProc answers with
        /// FDialogHandle. Otherwise the field is read directly.
        /// </summary>
        [return: HWND]
        internal uint GetDialogHandle()
        {
            uint result;
            if (!FHandleCreated)
                result = (uint)Elrevia.Vcl.Units.Forms.SendMessage(Handle, 45105u, 1, 0);
            else
                result = FDialogHandle;
            return result;
        }

        /// <summary>
        /// Tries the OnGetActiveFormHandle handler, then the active window, then the last active
        /// popup of the application window, stopping at the first non-zero result.
        /// </summary>
        [return: HWND]
        internal uint GetActiveFormHandle()
        {
            uint result = 0u;
            if (FOnGetActiveFormHandle != null)
                FOnGetActiveFormHandle(ref result);
            if (result == 0u)
                result = Elrevia.Vcl.Units.Windows.GetActiveWindow();
            if (result == 0u)
                result = Elrevia.Vcl.Units.Windows.GetLastActivePopup(Handle);
            return result;
        }

        /// <summary>
        /// Lets OnGetMainFormHandle supply the handle and falls back to the main form's handle; the
        /// result is 0 when neither gives one.
        /// </summary>
        [return: HWND]
        internal uint GetMainFormHandle()
        {
            uint result = 0u;
            if (FOnGetMainFormHandle != null)
                FOnGetMainFormHandle(ref result);
            if (result == 0u && FMainForm != null)
                result = FMainForm.Handle;
            return result;
        }

        /// <summary>
        /// Taken from ParamStr(0), the path of the running program.
        /// </summary>
        internal string GetExeName()
        {
            string result = Elrevia.Delphi.Units.System.ParamStr(0);
            return result;
        }

        /// <summary>
        /// Returns the handle of Icon. When that is 0, it falls back to LoadIcon with module 0 and
        /// the fixed identifier 32512.
        /// </summary>
        [return: HICON]
        internal uint GetIconHandle()
        {
            uint result;
            result = Icon.Handle;
            if (result == 0u)
            {
                result = Elrevia.Vcl.Units.Windows.LoadIcon(0, 32512);
            }
            return result;
        }

        /// <summary>
        /// Once the window exists, the text is read back from it into a 256-character buffer, so a
        /// longer title comes back cut to fit; before that FTitle is returned.
        /// </summary>
        internal string GetTitle()
        {
            System.Text.StringBuilder s;
            string result;
            if (FHandleCreated)
            {
                s = new System.Text.StringBuilder(256);
                Elrevia.Vcl.Units.Windows.GetWindowText(Handle, s, s.Capacity);
                result = s.ToString();
            }
            else
                result = FTitle;
            return result;
        }

        /// <summary>
        /// Returns 0 while FResources has not been created.
        /// </summary>
        [return: HWND]
        internal uint GetHandle()
        {
            uint result;
            if (FResources != null)
                result = FResources.FHandle;
            else
                result = 0u;
            return result;
        }

        /// <summary>
        /// Follows the same rule as GetHandle, for the popup control window.
        /// </summary>
        [return: HWND]
        internal uint GetPopupControlWnd()
        {
            uint result;
            if (FResources != null)
                result = FResources.FPopupControlWnd;
            else
                result = 0u;
            return result;
        }

        /// <summary>
        /// The timer is stopped first because a SetTimer timer keeps firing until killed. Then
        /// tmShow shows the hint at the current cursor position and tmHide hides it.
        /// </summary>
        internal void HintTimerExpired()
        {
            TPoint cursorPos;
            StopHintTimer();
            switch (FTimerMode)
            {
                case TTimerMode.tmShow:
                    Elrevia.Vcl.Units.Windows.GetCursorPos(out cursorPos);
                    ActivateHint(cursorPos);
                    break;
                case TTimerMode.tmHide:
                    HideHint();
                    break;
            }
        }

        /// <summary>
        /// Pushes the new icon to the application window. With NewStyleControls it sends message
        /// 128 and writes the class entry at index -14. Otherwise, and only while the window is
        /// minimized, it invalidates the window so WndProc's case 15 repaints the icon through
        /// DrawAppIcon. In every case each form then receives message 45085 through NotifyForms.
        /// </summary>
        internal void IconChanged(object Sender)
        {
            if (Elrevia.Vcl.Units.Controls.NewStyleControls)
            {
                Elrevia.Vcl.Units.Forms.SendMessage(Handle, 128u, 1, (int)GetIconHandle());
                Elrevia.Vcl.Units.Windows.SetClassLong(Handle, -14, (int)GetIconHandle());
            }
            else if ((int)Elrevia.Vcl.Units.Windows.IsIconic(Handle) != 0)
            {
                Elrevia.Vcl.Units.Windows.InvalidateRect(Handle, System.IntPtr.Zero, (Elrevia.Delphi.LongBool)(-1));
            }
            NotifyForms(45085);
        }

        /// <summary>
        /// Entry point for numeric help commands from HelpCommand and from WndProc cases 83 and
        /// 45087. Commands 1, 5 and 8 pass Data as a help context. Commands 257, 258 and 261 read
        /// Data as the address of an ANSI string, with 0 giving "". Other commands pass the number
        /// itself to DoOnHelp. If no handler answered, a designing form, or a hidden form with the
        /// minimum TabOrder and no active control, suppresses the built-in call.
        /// </summary>
        internal bool InvokeHelp(ushort Command, int Data)
        {
            TCustomForm f = null;
            bool result;
            uint Handle;
            string Keyword;
            bool CallHelp = true;
            switch (Command)
            {
                case 1:
                case 5:
                case 8:
                    result = DoOnHelp(Command, (THelpContext)Data, ref CallHelp);
                    break;
                case 257:
                case 258:
                case 261:
                    if (Data != 0)
                    {
                        Keyword = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(new System.IntPtr(Data));
                        result = DoOnHelp(Command, Keyword, ref CallHelp);
                        break;
                    }
                    else
                    {
                        result = DoOnHelp(Command, "", ref CallHelp);
                        break;
                    }
                default:
                    result = DoOnHelp(Command, Data, ref CallHelp);
                    break;
            }
            if (!result)
            {
                f = Elrevia.Vcl.Units.Forms.Screen.ActiveCustomForm;
                if (f != null && (TComponentHelper.get_ComponentState(f) & TComponentState.csDesigning) != 0)
                {
                    CallHelp = false;
                }
                if (f != null && f.TabOrder == TTabOrder.MinValue && !f.Visible && (object)f.ActiveControl == null)
                {
                    CallHelp = false;
                }
            }
            // Built-in help goes to the active form's help file when that form has a handle and a
            // file. Otherwise it goes to HelpFile with the main form's handle, or the application
            // window without one. Only when neither file is set and this object has no window of
            // its own is the command posted to Handle as 45087. f is set only when no handler
            // answered, so after a handled request with CallHelp still true, the form branch is
            // skipped.
            if (CallHelp)
            {
                if (f?.HandleAllocated() == true && Elrevia.Delphi.Units.System.DynStringCmp(f.FHelpFile, "") != 0)
                {
                    Handle = f.Handle;
                    if (ValidateHelpSystem())
                        result = FHelpSystem.Hook((int)Handle, f.FHelpFile, Command, Data);
                }
                else if (Elrevia.Delphi.Units.System.DynStringCmp(FHelpFile, "") != 0)
                {
                    Handle = this.Handle;
                    if (FMainForm != null)
                        Handle = FMainForm.Handle;
                    if (ValidateHelpSystem())
                        result = FHelpSystem.Hook((int)Handle, FHelpFile, Command, Data);
                }
                else if (!FHandleCreated)
                    Elrevia.Vcl.Units.Windows.PostMessage(this.Handle, 45087u, Command, Data);
            }
            return result;
        }

        /// <summary>
        /// Calls Perform with Msg and zero parameters on each form in Screen.Forms, in index order.
        /// </summary>
        internal void NotifyForms(ushort Msg)
        {
            for (int i = 0; i <= Elrevia.Vcl.Units.Forms.Screen.FormCount - 1; i++)
            {
                Elrevia.Vcl.Units.Forms.Screen.get_Forms(i).Perform((uint)Msg, 0, 0);
            }
        }

        /// <summary>
        /// Message handler for the popup control window. Message 17 answers 1. Message 45129
        /// carries a popup identifier and an owner window: the first registered popup form with
        /// that identifier is recreated as a popup of that owner when it had a popup parent at
        /// registration. Otherwise it is only given a handle and a control state update.
        /// </summary>
        internal void PopupControlProc(ref TMessage Message)
        {
            TCMCreatePopup CreatePopup;
            switch (Message.Msg)
            {
                case 17:
                    Message.Result = 1;
                    break;
                case 45129:
                    CreatePopup = new TCMCreatePopup(Message);
                    // The null check lets this run before any popup form has been registered.
                    for (int i = 0; i <= (FPopupForms != null ? FPopupForms.Length : 0) - 1; i++)
                    {
                        if (FPopupForms[i].FormID == CreatePopup.PopupID && FPopupForms[i].Form != null)
                        {
                            if (FPopupForms[i].WasPopup)
                                FPopupForms[i].Form.RecreateAsPopup(CreatePopup.OwnerWnd);
                            else
                            {
                                FPopupForms[i].Form.HandleNeeded();
                                FPopupForms[i].Form.UpdateControlState();
                            }
                            break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads at most one message with PeekMessage; false means none was waiting and the caller
        /// may go idle. The quit message is not dispatched: it fires OnShutDown, calls
        /// DoneApplication and sets FTerminate, and the method still returns true.
        /// </summary>
        internal bool ProcessMessage(ref tagMSG Msg)
        {
            bool result = false;
            if ((int)Elrevia.Vcl.Units.Windows.PeekMessage(out Msg, 0u, 0u, 0u, 1u) != 0)
            {
                result = true;
                if (Msg.message != 18u /* WM_QUIT */)
                {
                    bool Handled = false;
                    if (FOnMessage != null)
                        FOnMessage(ref Msg, ref Handled);
                    // Filters run left to right and stop at the first one that takes the message.
                    // IsPreProcessMessage and IsHintMsg run even when OnMessage set Handled, but
                    // the MDI, key and dialog filters do not. Only a message that no filter took
                    // is translated and dispatched.
                    if (!IsPreProcessMessage(ref Msg) && !IsHintMsg(ref Msg) &&
                        !Handled && !IsMDIMsg(ref Msg) && !IsKeyMsg(ref Msg) &&
                        !IsDlgMsg(ref Msg))
                    {
                        Elrevia.Vcl.Units.Windows.TranslateMessage(ref Msg);
                        Elrevia.Vcl.Units.Windows.DispatchMessage(ref Msg);
                    }
                }
                else
                {
                    if (FOnShutDown != null)
                        FOnShutDown(this);
                    Elrevia.Vcl.Units.Forms.DoneApplication();
                    FTerminate = true;
                }
            }
            return result;
        }

        /// <summary>
        /// A change is announced to every form by message 45117, so each form can follow the new
        /// mode; setting the current value sends nothing.
        /// </summary>
        internal void SetBiDiMode(TBiDiMode Value)
        {
            if (FBiDiMode != Value)
            {
                FBiDiMode = Value;
                for (int i = 0; i <= Elrevia.Vcl.Units.Forms.Screen.FormCount - 1; i++)
                {
                    Elrevia.Vcl.Units.Forms.Screen.get_Forms(i).Perform(45117u, 0, 0);
                }
            }
        }

        /// <summary>
        /// Without a window of its own, the value is also sent to the window in Handle as message
        /// 45105 with WParam 0, the store half of the protocol WndProc handles. The field is
        /// updated in both cases.
        /// </summary>
        internal void SetDialogHandle([HWND] uint Value)
        {
            if (!FHandleCreated)
                Elrevia.Vcl.Units.Forms.SendMessage(Handle, 45105u, 0, (int)Value);
            FDialogHandle = Value;
        }

        /// <summary>
        /// Takes effect only while this object has no window of its own and the value is new. The
        /// CheckIniChange hook moves with the handle: it is removed before a non-zero old handle is
        /// replaced, and added once a non-zero handle is stored. Removing with a freshly made
        /// delegate works because delegates with the same target and method compare equal in
        /// UnhookMainWindow.
        /// </summary>
        internal void SetHandle([HWND] uint Value)
        {
            if (!FHandleCreated && Value != Handle)
            {
                if (Handle != 0u)
                    UnhookMainWindow(new TWindowHook(CheckIniChange));
                if (FResources == null)
                    FResources = new TApplicationResources();
                FResources.FHandle = Value;
                if (Value != 0u)
                    HookMainWindow(new TWindowHook(CheckIniChange));
            }
        }

        /// <summary>
        /// Only a changed hint does anything. With an OnHint handler assigned, that handler is
        /// called. Otherwise a temporary THintAction carrying the hint is executed, and the finally
        /// block frees it even when Execute throws.
        /// </summary>
        internal void SetHint([In] string Value)
        {
            if (Elrevia.Delphi.Units.System.DynStringCmp(FHint, Value) != 0)
            {
                FHint = Value;
                if (FOnHint != null)
                    FOnHint(this);
                else
                {
                    THintAction af = new THintAction(this);
                    af.Hint = Value;
                    try
                    {
                        ((TCustomAction)af).Execute();
                    }
                    finally
                    {
                        af.Free();
                    }
                }
            }
        }

        /// <summary>
        /// An existing hint window gets the color at once; a window created later reads FHintColor
        /// itself.
        /// </summary>
        internal void SetHintColor(TColor Value)
        {
            if (FHintColor != Value)
            {
                FHintColor = Value;
                if (FHintWindow != null)
                    FHintWindow.Color = FHintColor;
            }
        }

        /// <summary>
        /// Value is handed to Icon.Assign, so the Icon object held here remains the same instance
        /// and only its content is set from Value.
        /// </summary>
        internal void SetIcon(TIcon Value)
        {
            Icon.Assign((System.MarshalByRefObject)Value);
        }

        /// <summary>
        /// Only a change does anything. Turning hints on creates the hint window from
        /// HintWindowClass when that class is set; turning them off frees the window.
        /// </summary>
        internal void SetShowHint(bool Value)
        {
            if (FShowHint != Value)
            {
                FShowHint = Value;
                if (FShowHint)
                {
                    if (Elrevia.Vcl.Units.Forms.HintWindowClass != null)
                    {
                        FHintWindow = Elrevia.Vcl.Units.Forms.HintWindowClass.CreateInstance((Component)this) as THintWindow;
                        FHintWindow.Color = FHintColor;
                    }
                }
                else
                {
                    // The window is made on the first hint, so it may not exist yet.
                    Elrevia.Delphi.TObjectHelper.Free(FHintWindow);
                    FHintWindow = null;
                }
            }
        }

        /// <summary>
        /// Before the window exists the title is only stored. Afterwards the window text is written
        /// when it differs from Value or FTitle still holds text, and FTitle is emptied, keeping
        /// the rule that a created window owns the title.
        /// </summary>
        internal void SetTitle([In] string Value)
        {
            if (FHandleCreated)
            {
                if (Elrevia.Delphi.Units.System.DynStringCmp(GetTitle(), Value) != 0 || Elrevia.Delphi.Units.System.DynStringCmp(FTitle, "") != 0)
                {
                    Elrevia.Vcl.Units.Windows.SetWindowText(Handle, Value);
                    FTitle = "";
                }
            }
            else
                FTitle = Value;
        }

        /// <summary>
        /// Passes Flag, Section and the current result by reference to OnSettingChange, then writes
        /// the handler's result back into the message. Without a handler the message is left as it
        /// was.
        /// </summary>
        internal void SettingChange(ref TWMSettingChange Message)
        {
            int res;
            if (FOnSettingChange != null)
            {
                res = Message.Result;
                FOnSettingChange(this, Message.Flag, Message.Section, ref res);
                Message.Result = res;
            }
        }

        /// <summary>
        /// Replaces any running hint timer with one of Value milliseconds that calls
        /// HintTimerDelegate, and records what to do on expiry. When SetTimer returns 0 the hint is
        /// cancelled instead of left waiting for a timer that will not fire.
        /// </summary>
        internal void StartHintTimer(int Value, TTimerMode TimerMode)
        {
            StopHintTimer();
            FTimerHandle = (ushort)Elrevia.Vcl.Units.Windows.SetTimer(0u, 0u, (uint)Value, Elrevia.Vcl.Units.Forms.HintTimerDelegate);
            FTimerMode = TimerMode;
            if (FTimerHandle == 0)
                CancelHint();
        }

        /// <summary>
        /// Does nothing when no timer runs. Resetting the identifier to 0 is what lets later calls
        /// tell that no timer is active.
        /// </summary>
        internal void StopHintTimer()
        {
            if (FTimerHandle != 0)
            {
                Elrevia.Vcl.Units.Windows.KillTimer(0u, FTimerHandle);
                FTimerHandle = 0;
            }
        }

        /// <summary>
        /// Handles messages sent to the application window. Message.Result starts at 0, so cases
        /// that do not set it answer 0. Each hook in FWindowHooks is offered the message first, and
        /// the first one returning true ends processing. CheckIniChange then runs before the switch
        /// for every message no hook took. Exceptions raised during handling are passed to
        /// HandleException instead of leaving through the window procedure.
        /// </summary>
        internal void WndProc(ref TMessage Message)
        {
            int i;
            TWMActivateApp AppActivating;
            TForm form;
            uint AFocus, CtlFocus;
            TWMKey AKey;
            TWMSettingChange settingChangeMsg;
            TWMEnable Enable;
            TWMEndSession endSessionMsg;
            try
            {
                Message.Result = 0;
                for (i = 0; i <= FWindowHooks.Count - 1; i++)
                {
                    if ((FWindowHooks[i] as TWindowHook).Invoke(ref Message))
                    {
                        // ExceptObject is cleared on this early return as well.
                        Elrevia.Delphi.Units.System.ExceptObject = null;
                        return;
                    }
                }
                CheckIniChange(ref Message);
                switch (Message.Msg)
                {
                    case 274:
                        // The mask 65520 clears the low four bits of WParam before comparing.
                        // Example: 61473 masks to 61472 and still minimizes.
                        switch (Message.WParam & 65520)
                        {
                            // Minimize and Restore may call DefWindowProc with these same codes
                            // themselves; calling DefWindowProc directly does not pass through
                            // WndProc again.
                            case 61472:
                                Minimize();
                                break;
                            case 61728:
                                Restore();
                                break;
                            default:
                                CallDefault(this, ref Message);
                                break;
                        }
                        break;
                    // Message 16 only asks the main form to close; default processing is not
                    // called for it.
                    case 16:
                        if (this.MainForm != null)
                            this.MainForm.Close();
                        break;
                    // While minimized, the window paints the application icon itself; otherwise
                    // default painting runs.
                    case 15:
                        if ((int)Elrevia.Vcl.Units.Windows.IsIconic(Handle) != 0)
                            DrawAppIcon(this);
                        else
                            CallDefault(this, ref Message);
                        break;
                    // The message number is replaced by 39 before default processing, so
                    // DefWindowProc sees 39 instead of 20.
                    case 20:
                        Message.Msg = 39;
                        CallDefault(this, ref Message);
                        break;
                    // Answers with the application icon handle, using the same fallback as
                    // GetIconHandle.
                    case 55:
                        Message.Result = (int)GetIconHandle();
                        break;
                    // Default processing runs now, and message 45082 is posted so focus is checked
                    // later, after this message has finished; case 45082 below handles it.
                    case 7:
                        Elrevia.Vcl.Units.Windows.PostMessage(Handle, 45082u, 0, 0);
                        CallDefault(this, ref Message);
                        break;
                    // Default processing runs first, and then FActive follows the activation flag.
                    // Activation restores top-most windows and posts 45056; deactivation
                    // normalizes them and posts 45057. Those posted messages raise OnActivate and
                    // OnDeactivate later, from the queue.
                    case 28:
                        CallDefault(this, ref Message);
                        AppActivating = new TWMActivateApp(Message);
                        FActive = (int)AppActivating.Active != 0;
                        if ((int)AppActivating.Active != 0)
                        {
                            RestoreTopMosts();
                            Elrevia.Vcl.Units.Windows.PostMessage(Handle, 45056u, 0, 0);
                        }
                        else
                        {
                            NormalizeTopMosts();
                            Elrevia.Vcl.Units.Windows.PostMessage(Handle, 45057u, 0, 0);
                        }
                        break;
                    // On enabling, unless DisablingWindows is set, top-most windows are restored
                    // and the task windows disabled earlier are enabled again and forgotten. On
                    // disabling, the other task windows are disabled only if no list is kept yet,
                    // and NormalizeAllTopMosts runs.
                    case 10:
                        Enable = new TWMEnable(Message);
                        if ((int)Enable.Enabled != 0)
                        {
                            if (!Elrevia.Vcl.Units.Forms.DisablingWindows)
                            {
                                RestoreTopMosts();
                                if (FWindowList != null)
                                {
                                    Elrevia.Vcl.Units.Forms.EnableTaskWindows(FWindowList);
                                    FWindowList = null;
                                }
                            }
                            CallDefault(this, ref Message);
                        }
                        else
                        {
                            CallDefault(this, ref Message);
                            if (FWindowList == null && !Elrevia.Vcl.Units.Forms.DisablingWindows)
                                FWindowList = Elrevia.Vcl.Units.Forms.DisableTaskWindows(Handle);
                            NormalizeAllTopMosts();
                        }
                        break;
                    // Messages 306 to 312 are sent on to the window whose handle is in LParam,
                    // renumbered as 48128 plus the message number, and its answer becomes the
                    // result. Example: 307 is sent as 48435.
                    case 306:
                    case 307:
                    case 308:
                    case 309:
                    case 310:
                    case 311:
                    case 312:
                        Message.Result = Elrevia.Vcl.Units.Forms.SendMessage((uint)Message.LParam, (uint)(48128 + Message.Msg), Message.WParam, Message.LParam);
                        break;
                    // When EndSession is non-zero the program stops at once through Halt;
                    // otherwise nothing is done.
                    case 22:
                        endSessionMsg = new TWMEndSession(Message);
                        if ((int)endSessionMsg.EndSession != 0)
                            Elrevia.Delphi.Units.System.Halt();
                        break;
                    // Answers 1 without default processing.
                    case 17:
                        Message.Result = 1;
                        break;
                    // Both numbers go to InvokeHelp with the command in WParam, cut to 16 bits by
                    // the cast, and the data in LParam. 45087 is also the number InvokeHelp itself
                    // posts.
                    case 83:
                    case 45087:
                        InvokeHelp((ushort)Message.WParam, Message.LParam);
                        break;
                    // Mouse settings, then the OnSettingChange handler, then default processing
                    // each see the message, in that order; CheckIniChange has already run above.
                    case 26:
                        Elrevia.Vcl.Units.Controls.Mouse.SettingChanged(Message.WParam);
                        settingChangeMsg = new TWMSettingChange(Message);
                        SettingChange(ref settingChangeMsg);
                        CallDefault(this, ref Message);
                        break;
                    // The font list is reset before default processing.
                    case 29:
                        Elrevia.Vcl.Units.Forms.Screen.ResetFonts();
                        CallDefault(this, ref Message);
                        break;
                    // Theme change is applied; no default processing follows.
                    case 794:
                        Elrevia.Vcl.Units.Themes.ThemeServices().ApplyThemeChange();
                        break;
                    // Message 0 is what WakeMainThread posts, so queued synchronized calls run as
                    // soon as it arrives.
                    case 0:
                        Elrevia.Vcl.Units.Classes.CheckSynchronize(0);
                        break;
                    // A key forwarded as 45078 is checked against OnShortCut and the main form;
                    // result 1 reports that it was a shortcut.
                    case 45078:
                        AKey = new TWMKey(Message);
                        if (IsShortCut(ref AKey))
                            Message.Result = 1;
                        break;
                    // For a main form with a handle that is enabled and visible, focus moves to
                    // the form. The form then receives WParam and LParam as message 274, and focus
                    // returns to the window that had it. FocusMessages is turned off for the
                    // switch and back on after it, and result 1 reports the message as handled.
                    case 45079:
                        if (this.MainForm != null)
                        {
                            form = this.MainForm;
                            if (form.Handle != 0u && (int)Elrevia.Vcl.Units.Windows.IsWindowEnabled(form.Handle) != 0 && (int)Elrevia.Vcl.Units.Windows.IsWindowVisible(form.Handle) != 0)
                            {
                                Elrevia.Vcl.Units.Forms.FocusMessages = false;
                                AFocus = form.Handle;
                                CtlFocus = Elrevia.Vcl.Units.Windows.GetFocus();
                                Elrevia.Vcl.Units.Windows.SetFocus(AFocus);
                                form.Perform(274u, Message.WParam, Message.LParam);
                                Elrevia.Vcl.Units.Windows.SetFocus(CtlFocus);
                                Elrevia.Vcl.Units.Forms.FocusMessages = true;
                                Message.Result = 1;
                            }
                        }
                        break;
                    // Fired here from the message posted during activation, not inside the
                    // activation message itself.
                    case 45056:
                        if (FOnActivate != null)
                            FOnActivate(this);
                        break;
                    case 45057:
                        if (FOnDeactivate != null)
                            FOnDeactivate(this);
                        break;
                    // Only when the window is not minimized and the application window itself
                    // holds focus does focus move to the window FindTopMostWindow(0) returns, and
                    // only if that is non-zero.
                    case 45082:
                        if ((int)Elrevia.Vcl.Units.Windows.IsIconic(Handle) == 0)
                        {
                            if (Elrevia.Vcl.Units.Windows.GetFocus() == Handle)
                            {
                                AFocus = Elrevia.Vcl.Units.Forms.FindTopMostWindow(0u);
                                if (AFocus != 0u)
                                    Elrevia.Vcl.Units.Windows.SetFocus(AFocus);
                            }
                        }
                        break;
                    // Get and set protocol for the dialog handle used by GetDialogHandle and
                    // SetDialogHandle: WParam 1 reads, and any other value stores LParam.
                    case 45105:
                        if (Message.WParam == 1)
                            Message.Result = (int)FDialogHandle;
                        else
                            FDialogHandle = (uint)Message.LParam;
                        break;
                    // Every message not listed above goes to DefWindowProc, and its result is
                    // kept.
                    default:
                        CallDefault(this, ref Message);
                        break;
                }
            }
            catch (System.Exception exception)
            {
                // A thrown object that is not a System.Exception arrives wrapped in
                // RuntimeWrappedException. Unwrapping puts the thrown object itself in ExceptObject while
                // HandleException runs, and ExceptObject is cleared afterwards.
                Elrevia.Delphi.Units.System.ExceptObject = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
                HandleException(this);
                Elrevia.Delphi.Units.System.ExceptObject = null;
            }
        }

        /// <summary>
        /// Shows the application window when a visible form is top-level in the sense tested here:
        /// no ParentWindow, no handle yet, or not a child of its ParentWindow. It stops at the
        /// first such form and hides the window when there is none. Nothing happens without an
        /// application window.
        /// </summary>
        internal void UpdateVisible()
        {
            if (this.Handle != 0u)
            {
                for (int i = 0; i <= Elrevia.Vcl.Units.Forms.Screen.FormCount - 1; i++)
                {
                    TForm w = Elrevia.Vcl.Units.Forms.Screen.get_Forms(i);
                    if (w.Visible &&
                      ((w.ParentWindow == 0u || !w.HandleAllocated()) ||
                      ((int)Elrevia.Vcl.Units.Windows.IsChild(w.Handle, w.ParentWindow) == 0)))
                    {
                        SetAppVisible(this, true);
                        return;
                    }
                }
                SetAppVisible(this, false);
            }
        }

        /// <summary>
        /// Fetches the help system on first need and reports whether one exists. A null result
        /// leaves the field null, so the next call tries again.
        /// </summary>
        internal bool ValidateHelpSystem()
        {
            bool result;
            if (FHelpSystem == null)
                Elrevia.Vcl.Units.HelpIntfs.GetHelpSystem(out FHelpSystem);
            result = FHelpSystem != null;
            return result;
        }

        /// <summary>
        /// The posted WM_NULL reaches WndProc's case 0 on the thread that owns the window, and that
        /// case runs CheckSynchronize there.
        /// </summary>
        internal void WakeMainThread(object Sender)
        {
            Elrevia.Vcl.Units.Windows.PostMessage(this.Handle, 0u /*WM_NULL*/, 0, 0);
        }

        /// <summary>
        /// One idle pass. It updates the control under the mouse and the application hint, and lets
        /// OnIdle decide whether idle work is done. It then updates actions, runs queued
        /// synchronized calls and blocks in WaitMessage when nothing is left to do. Msg is not
        /// read.
        /// </summary>
        protected internal void Idle([In] tagMSG Msg)
        {
            bool Done;
            TControl r;
            r = DoMouseIdle();
            // No control under the cursor ends any hint. The application Hint is then set from the
            // long hint of whatever is under the cursor, and SetHint reacts only when the text
            // changes.
            if (FShowHint && FMouseControl == null)
            {
                CancelHint();
            }
            Elrevia.Vcl.Units.Forms.Application.Hint = Elrevia.Vcl.Units.Controls.GetLongHint(Elrevia.Vcl.Units.Forms.GetHint(r));
            Done = true;
            try
            {
                if (FOnIdle != null)
                    FOnIdle(this, ref Done);
                // With ActionUpdateDelay above zero, actions are updated by a shared idle timer
                // rather than on each pass. The timer is started only when none is running, and if
                // SetTimer fails actions are updated at once. Example: a delay of 100 starts a 100
                // ms timer on the first idle pass, and later passes leave actions alone while
                // IdleTimerHandle is non-zero.
                if (Done)
                {
                    if (FActionUpdateDelay <= 0)
                        DoActionIdle();
                    else if (Elrevia.Vcl.Units.Forms.IdleTimerHandle == 0)
                    {
                        // The delegate is created once and kept in a static field, so all idle
                        // timers share one instance.
                        if (Elrevia.Vcl.Units.Forms.IdleTimerDelegate == null)
                            Elrevia.Vcl.Units.Forms.IdleTimerDelegate = new TFNTimerProc(Elrevia.Vcl.Units.Forms.IdleTimerProc);
                        Elrevia.Vcl.Units.Forms.IdleTimerHandle = (int)Elrevia.Vcl.Units.Windows.SetTimer(0u, 0u, (uint)FActionUpdateDelay, Elrevia.Vcl.Units.Forms.IdleTimerDelegate);
                        if (Elrevia.Vcl.Units.Forms.IdleTimerHandle == 0)
                            DoActionIdle();
                    }
                }
            }
            catch (System.Exception exception)
            {
                Elrevia.Delphi.Units.System.ExceptObject = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
                HandleException(this);
                Elrevia.Delphi.Units.System.ExceptObject = null;
            }
            // Checked only on the main thread. When CheckSynchronize ran a queued call, Done is
            // reset so the loop polls again instead of waiting.
            if (object.Equals(Thread.CurrentThread, Elrevia.Delphi.Units.System.MainThread()) && Elrevia.Vcl.Units.Classes.CheckSynchronize(0))
                Done = false;
            // WaitMessage blocks until a new message arrives. An OnIdle handler that sets Done to
            // false keeps idle passes coming without blocking.
            if (Done)
                Elrevia.Vcl.Units.Windows.WaitMessage();
        }

        /// <summary>
        /// Runs once. It detaches the wakeup hook and clears the global ApplicationHandleException
        /// and ApplicationShowException only when they still point at this instance's handlers, so
        /// handlers set by other code stay. Lists are freed through local object variables because
        /// FreeAndNil takes an object by reference, and each field receives the nulled value back.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                UnhookSynchronizeWakeup();
                if (Elrevia.Vcl.Units.Classes.ApplicationHandleException != null &&
                    Elrevia.Vcl.Units.Classes.DelegatesEqual(Elrevia.Vcl.Units.Classes.ApplicationHandleException as System.Delegate, new InternalSenderHandler(HandleException) as System.Delegate))
                    Elrevia.Vcl.Units.Classes.ApplicationHandleException = null;
                if (Elrevia.Vcl.Units.Classes.ApplicationShowException != null &&
                    Elrevia.Vcl.Units.Classes.DelegatesEqual(Elrevia.Vcl.Units.Classes.ApplicationShowException as System.Delegate, new InternalExceptionHandler(ShowException) as System.Delegate))
                    Elrevia.Vcl.Units.Classes.ApplicationShowException = null;
                FActive = false;
                object popupOwners = FPopupOwners;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref popupOwners);
                FPopupOwners = popupOwners as TList;
                base.Dispose();
                FResources.Free();
                FHelpSystem = null;
                object windowHooks = FWindowHooks;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref windowHooks);
                FWindowHooks = windowHooks as TList;
                object topMostList = FTopMostList;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref topMostList);
                FTopMostList = topMostList as TList;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Registers a popup form and returns its identifier. A form found in the scan gets its
        /// existing identifier. Otherwise the first free slot (FormID -1) is reused or the array
        /// grows by one, and the new entry takes FCurrentPopupID, which then advances. Example:
        /// slots with IDs 0 and 1, the second removed; the next new form goes into index 1 with ID
        /// 2.
        /// </summary>
        public int AddPopupForm(TCustomForm APopupForm)
        {
            int i = 0;
            int result;
            while (i < (FPopupForms != null ? FPopupForms.Length : 0))
            {
                if (object.Equals(FPopupForms[i].Form, APopupForm))
                    return FPopupForms[i].FormID;
                if (FPopupForms[i].FormID == -1)
                    break;
                i++;
            }
            result = FCurrentPopupID;
            FCurrentPopupID++;
            if (i >= (FPopupForms != null ? FPopupForms.Length : 0))
            {
                i = FPopupForms != null ? FPopupForms.Length : 0;
                System.Array.Resize(ref FPopupForms, i + 1);
            }
            FPopupForms[i].FormID = result;
            FPopupForms[i].Form = APopupForm;
            // WasPopup records whether the form had an internal popup parent window at
            // registration; PopupControlProc uses it to choose between recreating the form and
            // only creating its handle.
            FPopupForms[i].WasPopup = APopupForm.FInternalPopupParentWnd != 0u;
            return result;
        }

        /// <summary>
        /// Key messages in the range 256 to 264 are sent, renumbered as 48128 plus the message, to
        /// the window that should see them first; a non-zero answer marks the message as handled.
        /// Example: message 256 is sent as 48384.
        /// </summary>
        public bool IsKeyMsg(ref tagMSG Msg)
        {
            uint wnd;
            bool result = false;
            if (Msg.message >= 256u && Msg.message <= 264u)
            {
                wnd = Elrevia.Vcl.Units.Windows.GetCapture();
                // Without mouse capture, a message for the main form's client window goes to the
                // main form. Otherwise the parent chain is walked to the nearest VCL control, and
                // the original window is used when none is found.
                if (wnd == 0u)
                {
                    wnd = Msg.hwnd;
                    if (this.MainForm != null && wnd == this.MainForm.ClientHandle)
                        wnd = this.MainForm.Handle;
                    else
                    {
                        while (!Elrevia.Vcl.Units.Controls.IsVCLControl(wnd) && wnd != 0u)
                            wnd = Elrevia.Vcl.Units.Windows.GetParent(wnd);
                        if (wnd == 0u)
                            wnd = Msg.hwnd;
                    }
                    if (Elrevia.Vcl.Units.Forms.SendMessage(wnd, 48128u + Msg.message, Msg.wParam, Msg.lParam) != 0)
                        result = true;
                }
                else
                {
                    // With capture set, the message is sent to the capture window only when that
                    // window belongs to the same process as the application window.
                    uint captureProcess;
                    Elrevia.Vcl.Units.Windows.GetWindowThreadProcessId(wnd, out captureProcess);
                    uint appProcess;
                    Elrevia.Vcl.Units.Windows.GetWindowThreadProcessId(Handle, out appProcess);
                    if (captureProcess == appProcess && Elrevia.Vcl.Units.Forms.SendMessage(wnd, 48128u + Msg.message, Msg.wParam, Msg.lParam) != 0)
                        result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Lets IsDialogMessage process the message for the window in FDialogHandle; with no such
        /// window nothing is filtered.
        /// </summary>
        public bool IsDlgMsg(ref tagMSG Msg)
        {
            bool result = false;
            if (FDialogHandle != 0u)
                result = (int)Elrevia.Vcl.Units.Windows.IsDialogMessage(FDialogHandle, ref Msg) != 0;
            return result;
        }

        /// <summary>
        /// The result is false in every case: a message the hint window recognizes only cancels the
        /// hint, and the message still goes on through the remaining filters.
        /// </summary>
        public bool IsHintMsg(ref tagMSG Msg)
        {
            bool result = false;
            if (FHintWindow != null && FHintWindow.IsHintMsg(ref Msg))
                CancelHint();
            return result;
        }

        /// <summary>
        /// MDI system-key translation applies only while the main form is an MDI frame and the
        /// active form is an MDI child.
        /// </summary>
        public bool IsMDIMsg(ref tagMSG Msg)
        {
            bool result = false;
            if (this.MainForm != null && this.MainForm.FormStyle == TFormStyle.fsMDIForm &&
                Elrevia.Vcl.Units.Forms.Screen.ActiveForm != null && Elrevia.Vcl.Units.Forms.Screen.ActiveForm.FormStyle == TFormStyle.fsMDIChild)
                result = (int)Elrevia.Vcl.Units.Windows.TranslateMDISysAccel(this.MainForm.ClientHandle, ref Msg) != 0;
            return result;
        }

        /// <summary>
        /// Without mouse capture, finds the VCL control for the target window, or for its nearest
        /// ancestor that has one, and lets that control's PreProcessMessage claim the message. A
        /// message for the main form's client window goes to the main form. With capture set,
        /// nothing is claimed.
        /// </summary>
        public bool IsPreProcessMessage(ref tagMSG Msg)
        {
            uint wnd;
            TWinControl control;
            bool result = false;
            wnd = Elrevia.Vcl.Units.Windows.GetCapture();
            if (wnd == 0u)
            {
                wnd = Msg.hwnd;
                if (this.MainForm != null && wnd == this.MainForm.ClientHandle)
                    control = this.MainForm;
                else
                {
                    control = Elrevia.Vcl.Units.Controls.FindControl(wnd);
                    while (control == null)
                    {
                        wnd = Elrevia.Vcl.Units.Windows.GetParent(wnd);
                        if (wnd == 0u)
                            break;
                        control = Elrevia.Vcl.Units.Controls.FindControl(wnd);
                    }
                }
                if (control != null)
                    result = control.PreProcessMessage(ref Msg);
            }
            return result;
        }

        /// <summary>
        /// OnShortCut may claim the key first. Only when it does not is the main form asked, and
        /// only if its window is enabled.
        /// </summary>
        public bool IsShortCut(ref TWMKey Message)
        {
            bool result = false;
            if (FOnShortCut != null)
                FOnShortCut(ref Message, ref result);
            result = result || (this.MainForm != null && (int)Elrevia.Vcl.Units.Windows.IsWindowEnabled(this.MainForm.Handle) != 0 && this.MainForm.IsShortCut(ref Message));
            return result;
        }

        /// <summary>
        /// When no form took the action and it is an enabled TCustomAction with DisableIfNoHandler,
        /// Enabled becomes whether the action has its own OnExecute. An action with no handler
        /// anywhere is thereby disabled. The return value still reports only whether a form took
        /// it.
        /// </summary>
        public bool DispatchAction(bool Execute, TBasicAction Action)
        {
            bool result = DispatchActionCall(Execute, Action);
            TCustomAction customAction = Action as TCustomAction;
            if (!result && customAction != null && customAction.Enabled && customAction.DisableIfNoHandler)
                customAction.Enabled = Action.get_OnExecute() != null;
            return result;
        }

        /// <summary>
        /// EnabledCheck false skips the Enabled adjustment done by the other overload.
        /// </summary>
        public bool DispatchAction(bool Execute, TBasicAction Action, bool EnabledCheck)
        {
            bool result;
            if (EnabledCheck)
                result = DispatchAction(Execute, Action);
            else
                result = DispatchActionCall(Execute, Action);
            return result;
        }

        /// <summary>
        /// Shows the hint for FHintControl at CursorPos when hints are on, the program is the
        /// foreground task and the cursor is still over that same hint control. The hint info is
        /// first offered to the control by message 45360: a zero answer allows showing, and the
        /// control may change the info. OnShowHint sees it next. A shown hint starts a tmShow timer
        /// when ReshowTimeout is positive and a tmHide timer of HideTimeout otherwise. When nothing
        /// is shown, a positive ReshowTimeout schedules a retry; otherwise the hint is cancelled.
        /// </summary>
        public void ActivateHint(TPoint CursorPos)
        {
            THintInfo hintInfo = default(THintInfo);
            FHintActive = false;
            hintInfo.ReshowTimeout = 0;
            if (FShowHint && FHintControl != null && Elrevia.Vcl.Units.Forms.ForegroundTask() &&
                object.Equals(FHintControl, Elrevia.Vcl.Units.Forms.GetHintControl(Elrevia.Vcl.Units.Controls.FindDragTarget(CursorPos, true))))
            {
                hintInfo.HintControl = FHintControl;
                hintInfo.HintPos = CursorPos;
                // The hint is placed below the cursor by the margin from GetCursorHeightMargin.
                hintInfo.HintPos.Y += GetCursorHeightMargin();
                hintInfo.HintMaxWidth = Elrevia.Vcl.Units.Forms.Screen.Width;
                hintInfo.HintColor = FHintColor;
                hintInfo.CursorRect = FHintControl.BoundsRect;
                TPoint clientOrigin = FHintControl.ClientOrigin;
                TPoint parentOrigin;
                parentOrigin.X = 0;
                parentOrigin.Y = 0;
                if (FHintControl.Parent != null)
                    parentOrigin = FHintControl.Parent.ClientOrigin;
                else if (FHintControl is TWinControl && ((TWinControl)FHintControl).ParentWindow != 0u)
                    Elrevia.Vcl.Units.Windows.ClientToScreen(((TWinControl)FHintControl).ParentWindow, ref parentOrigin);
                // BoundsRect is in the parent's client coordinates; shifting it by parent origin
                // minus the control's client origin gives the control's own client coordinates.
                // Example: parent origin (100,100), client origin (110,120) and bounds
                // (10,20,60,40) give (0,0,50,20).
                Elrevia.Vcl.Units.Types.OffsetRect(ref hintInfo.CursorRect, parentOrigin.X - clientOrigin.X, parentOrigin.Y - clientOrigin.Y);
                hintInfo.CursorPos = FHintControl.ScreenToClient(CursorPos);
                hintInfo.HintStr = Elrevia.Vcl.Units.Controls.GetShortHint(Elrevia.Vcl.Units.Forms.GetHint(FHintControl));
                hintInfo.ReshowTimeout = 0;
                hintInfo.HideTimeout = FHintHidePause;
                hintInfo.HintWindowClass = Elrevia.Vcl.Units.Forms.HintWindowClass;
                hintInfo.HintData = null;
                TCMHintInfo hintMsg = new TCMHintInfo();
                hintMsg.HintInfo = hintInfo;
                bool canShow = FHintControl.Perform(45360u, (TCMObjectMsg)hintMsg) == 0;
                hintInfo = hintMsg.HintInfo;
                if (canShow && FOnShowHint != null)
                    FOnShowHint(ref hintInfo.HintStr, ref canShow, ref hintInfo);
                FHintActive = canShow && FHintControl != null;
                if (FHintActive && Elrevia.Delphi.Units.System.DynStringCmp(hintInfo.HintStr, "") != 0)
                {
                    ValidateHintWindow(this, hintInfo.HintWindowClass);
                    FHintWindow.BiDiMode = FHintControl.BiDiMode;
                    TRect hintWinRect = FHintWindow.CalcHintRect(hintInfo.HintMaxWidth, hintInfo.HintStr, hintInfo.HintData);
                    // CalcHintRect returns a rectangle sized for the text; the offset moves it to
                    // the hint position.
                    Elrevia.Vcl.Units.Types.OffsetRect(ref hintWinRect, hintInfo.HintPos.X, hintInfo.HintPos.Y);
                    if (FHintWindow.UseRightToLeftAlignment())
                    {
                        // For right-to-left alignment the rectangle moves left by the widest hint
                        // line plus 5.
                        int delta = MultiLineWidth(this, hintInfo.HintStr) + 5;
                        hintWinRect.Left = hintWinRect.Left - delta;
                        hintWinRect.Right = hintWinRect.Right - delta;
                    }
                    // The cursor rectangle is stored in screen coordinates for the PtInRect test
                    // in HintMouseMessage.
                    FHintCursorRect.TopLeft = FHintControl.ClientToScreen(hintInfo.CursorRect.TopLeft);
                    FHintCursorRect.BottomRight = FHintControl.ClientToScreen(hintInfo.CursorRect.BottomRight);
                    FHintWindow.Color = hintInfo.HintColor;
                    FHintWindow.ActivateHintData(hintWinRect, hintInfo.HintStr, hintInfo.HintData);
                    Elrevia.Vcl.Units.Forms.HookHintHooks();
                    if (hintInfo.ReshowTimeout > 0)
                        StartHintTimer(hintInfo.ReshowTimeout, TTimerMode.tmShow);
                    else
                        StartHintTimer(hintInfo.HideTimeout, TTimerMode.tmHide);
                    return;
                }
            }
            if (hintInfo.ReshowTimeout > 0)
                StartHintTimer(hintInfo.ReshowTimeout, TTimerMode.tmShow);
            else
                CancelHint();
        }

        /// <summary>
        /// Brings the application's last active popup to the foreground when it is a window other
        /// than the application window and is visible and enabled; otherwise nothing changes.
        /// </summary>
        public void BringToFront()
        {
            if (Handle != 0u)
            {
                uint topWindow = Elrevia.Vcl.Units.Windows.GetLastActivePopup(Handle);
                if (topWindow != 0u && topWindow != Handle &&
                    (int)Elrevia.Vcl.Units.Windows.IsWindowVisible(topWindow) != 0 && (int)Elrevia.Vcl.Units.Windows.IsWindowEnabled(topWindow) != 0)
                    Elrevia.Vcl.Units.Windows.SetForegroundWindow(topWindow);
            }
        }

        /// <summary>
        /// Clears every reference this object and Screen keep to a control being destroyed, so no
        /// field is left pointing at it. Clearing the active custom form also clears the active
        /// form, and UpdateLastActive runs in all cases.
        /// </summary>
        public void ControlDestroyed(TControl Control)
        {
            if (object.Equals(FMainForm, Control))
                FMainForm = null;
            if (object.Equals(FMouseControl, Control))
                FMouseControl = null;
            if (object.Equals(Elrevia.Vcl.Units.Forms.Screen.FActiveControl, Control))
                Elrevia.Vcl.Units.Forms.Screen.FActiveControl = null;
            if (object.Equals(Elrevia.Vcl.Units.Forms.Screen.FActiveCustomForm, Control))
            {
                Elrevia.Vcl.Units.Forms.Screen.FActiveCustomForm = null;
                Elrevia.Vcl.Units.Forms.Screen.FActiveForm = null;
            }
            if (object.Equals(Elrevia.Vcl.Units.Forms.Screen.FFocusedForm, Control))
                Elrevia.Vcl.Units.Forms.Screen.FFocusedForm = null;
            if (object.Equals(FHintControl, Control))
                FHintControl = null;
            Elrevia.Vcl.Units.Forms.Screen.UpdateLastActive();
        }

        /// <summary>
        /// Hides the hint, forgets the hint control, removes the hint hooks and stops the timer,
        /// but only when a hint control is set.
        /// </summary>
        public void CancelHint()
        {
            if (FHintControl != null)
            {
                HideHint();
                FHintControl = null;
                FHintActive = false;
                Elrevia.Vcl.Units.Forms.UnhookHintHooks();
                StopHintTimer();
            }
        }

        /// <summary>
        /// Creates the instance through the class reference of the first matching family, in this
        /// order: control, data module, custom frame; for any other class Reference becomes null.
        /// While no main form is set, a created TForm gets its handle and becomes MainForm; later
        /// forms do not replace it.
        /// </summary>
        public void CreateForm([Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference InstanceClass, ref object Reference)
        {
            Component instance = null;
            if (Elrevia.Delphi.TObjectHelper.InheritsFrom(InstanceClass, TControl.ControlMetaclass.ControlClassRef))
                instance = (InstanceClass as TControl.ControlMetaclass).Create(this) as TControl;
            else if (Elrevia.Delphi.TObjectHelper.InheritsFrom(InstanceClass, TDataModule.DataModuleMetaclass.DataModuleClassRef))
                instance = (InstanceClass as TDataModule.DataModuleMetaclass).CreateInstance(this) as TDataModule;
            else if (Elrevia.Delphi.TObjectHelper.InheritsFrom(InstanceClass, TCustomFrame.TCustomFrameClass.Instance))
                instance = (InstanceClass as TCustomFrame.TCustomFrameClass).Create(this) as TCustomFrame;
            Reference = instance;
            if (FMainForm == null && instance is TForm)
            {
                ((TForm)instance).HandleNeeded();
                FMainForm = (TForm)instance;
            }
        }

        /// <summary>
        /// Builds the application window once, and never in a console program. The window class
        /// named TApplication is registered only when GetClassInfo does not find it, and a failed
        /// registration throws EOutOfResources. The stored title is given to CreateWindow and then
        /// cleared, FHandleCreated is set, and the thunk made from WndProc is written into the
        /// window at index -4.
        /// </summary>
        public void CreateHandle()
        {
            uint sysMenu;
            TWndClassInfo classInfo;
            tagWNDCLASS wndClass = default(tagWNDCLASS);
            if (!FHandleCreated && !Elrevia.Delphi.Units.System.IsConsole)
            {
                if (FResources == null)
                    FResources = new TApplicationResources();
                FResources.FObjectInstance = Elrevia.Vcl.Units.WinUtils.MakeObjectInstance(new TWndMethod(WndProc));
                wndClass.lpfnWndProc = DefWndProcDelegate;
                wndClass.lpszMenuName = "";
                wndClass.lpszClassName = "TApplication";
                if ((int)Elrevia.Vcl.Units.Windows.GetClassInfo(Elrevia.Vcl.Units.WinUtils.HInstance(), wndClass.lpszClassName, out classInfo) == 0)
                {
                    wndClass.hInstance = Elrevia.Vcl.Units.WinUtils.HInstance();
                    if (Elrevia.Vcl.Units.Windows.RegisterClass(ref wndClass) == 0)
                        throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SWindowClass"));
                }
                // Created with style value 2227830784 at half of system metrics 0 and 1, with zero
                // width and height.
                FResources.FHandle = Elrevia.Vcl.Units.Windows.CreateWindow(wndClass.lpszClassName, FTitle, 2227830784u,
                    Elrevia.Vcl.Units.MultiMon.GetSystemMetrics(0) / 2, Elrevia.Vcl.Units.MultiMon.GetSystemMetrics(1) / 2,
                    0, 0, 0u, 0u, Elrevia.Vcl.Units.WinUtils.HInstance(), System.IntPtr.Zero);
                FTitle = "";
                FHandleCreated = true;
                Elrevia.Vcl.Units.Windows.SetWindowLong(Handle, -4, FResources.FObjectInstance);
                if (Elrevia.Vcl.Units.Controls.NewStyleControls)
                {
                    Elrevia.Vcl.Units.Forms.SendMessage(Handle, 128u, 1, (int)GetIconHandle());
                    Elrevia.Vcl.Units.Windows.SetClassLong(Handle, -14, (int)GetIconHandle());
                }
                // Three system menu commands are removed by identifier, the third one only with
                // NewStyleControls.
                sysMenu = Elrevia.Vcl.Units.Windows.GetSystemMenu(Handle, (Elrevia.Delphi.LongBool)0);
                Elrevia.Vcl.Units.Windows.DeleteMenu(sysMenu, 61488u, 0u);
                Elrevia.Vcl.Units.Windows.DeleteMenu(sysMenu, 61440u, 0u);
                if (Elrevia.Vcl.Units.Controls.NewStyleControls)
                    Elrevia.Vcl.Units.Windows.DeleteMenu(sysMenu, 61456u, 0u);
            }
        }

        /// <summary>
        /// Runs one idle pass with an empty message, outside the message loop.
        /// </summary>
        public void DoApplicationIdle()
        {
            tagMSG msg = default(tagMSG);
            Idle(msg);
        }

        /// <summary>
        /// Only the OnActionExecute handler decides; without one the result is false.
        /// </summary>
        public bool ExecuteAction(TBasicAction Action)
        {
            bool result = false;
            if (FOnActionExecute != null)
                FOnActionExecute(Action, ref result);
            return result;
        }

        /// <summary>
        /// Sends message 31 to any window holding mouse capture, then reports the current
        /// ExceptObject. A System.Exception other than EAbort goes to OnException, or to
        /// ShowException without a handler. EAbort is dropped silently, and any other object goes
        /// to SysUtils.ShowException. Callers set ExceptObject before the call, as the catch blocks
        /// in this class do.
        /// </summary>
        public void HandleException(object Sender)
        {
            if (Elrevia.Vcl.Units.Windows.GetCapture() != 0u)
                Elrevia.Vcl.Units.Forms.SendMessage(Elrevia.Vcl.Units.Windows.GetCapture(), 31u, 0, 0);
            object exceptObject = Elrevia.Delphi.Units.System.ExceptObject;
            if (exceptObject is System.Exception)
            {
                if (!(exceptObject is EAbort))
                {
                    if (FOnException != null)
                        FOnException(Sender, exceptObject as System.Exception);
                    else
                        ShowException(exceptObject as System.Exception);
                }
            }
            else
                Elrevia.Vcl.Units.SysUtils.ShowException(exceptObject, System.IntPtr.Zero);
        }

        /// <summary>
        /// One step of the message loop: handles a waiting message, or runs an idle pass when there
        /// is none, which may block in WaitMessage.
        /// </summary>
        public void HandleMessage()
        {
            tagMSG msg = default(tagMSG);
            if (!ProcessMessage(ref msg))
                Idle(msg);
        }

        /// <summary>
        /// Command is cut to 16 bits by the cast before it reaches InvokeHelp.
        /// </summary>
        public bool HelpCommand(int Command, int Data)
        {
            bool result = InvokeHelp((ushort)Command, Data);
            return result;
        }

        /// <summary>
        /// The false start value of callHelp does not matter because DoOnHelp sets it to true. When
        /// no handler clears it, the help system shows context help for the current help file, and
        /// the result then reports whether a help system was found.
        /// </summary>
        public bool HelpContext(THelpContext Context)
        {
            bool result, callHelp = false;
            result = DoOnHelp(1, Context, ref callHelp);
            if (callHelp)
            {
                if (ValidateHelpSystem())
                {
                    result = true;
                    HelpSystem.ShowContextHelp((int)Context, GetCurrentHelpFile());
                }
                else
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Offers the jump to the handlers as command 258, then shows the topic from the current
        /// help file.
        /// </summary>
        public bool HelpJump([In] string JumpID)
        {
            bool result, callHelp = false;
            result = DoOnHelp(258, JumpID, ref callHelp);
            if (callHelp)
            {
                if (ValidateHelpSystem())
                {
                    result = true;
                    HelpSystem.ShowTopicHelp(JumpID, GetCurrentHelpFile());
                }
                else
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Also offered as command 258; it differs from HelpJump only in the built-in call, which
        /// is ShowHelp.
        /// </summary>
        public bool HelpKeyword([In] string Keyword)
        {
            bool result, callHelp = false;
            result = DoOnHelp(258, Keyword, ref callHelp);
            if (callHelp)
            {
                if (ValidateHelpSystem())
                {
                    result = true;
                    HelpSystem.ShowHelp(Keyword, GetCurrentHelpFile());
                }
                else
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Asks the help system through Hook with command 3 and no data; no OnHelp handler is
        /// consulted.
        /// </summary>
        public bool HelpShowTableOfContents()
        {
            bool result = ValidateHelpSystem();
            if (result)
                result = HelpSystem.Hook((int)Handle, GetCurrentHelpFile(), 3, 0);
            return result;
        }

        /// <summary>
        /// Only hides the window, which stays allocated for the next hint.
        /// </summary>
        public void HideHint()
        {
            if (FHintWindow != null && FHintWindow.HandleAllocated() && (int)Elrevia.Vcl.Units.Windows.IsWindowVisible(FHintWindow.Handle) != 0)
                Elrevia.Vcl.Units.Windows.ShowWindow(FHintWindow.Handle, 0);
        }

        /// <summary>
        /// Called for a mouse message over Control. It finds the hint control under the point,
        /// converted to screen coordinates, and cancels the hint when there is none or its ShowHint
        /// is off. A different control, or the cursor leaving FHintCursorRect, counts as a change.
        /// The control then gets message 45121 with WParam 1 when a hint was active and LParam set
        /// to the pause, and it may alter LParam.
        /// </summary>
        public void HintMouseMessage(TControl Control, ref TMessage Message)
        {
            TWMMouse mouseMsg = new TWMMouse(Message);
            TSmallPoint pos = mouseMsg.Pos;
            TPoint pt;
            pt.X = pos.X;
            pt.Y = pos.Y;
            TControl newHintControl = Elrevia.Vcl.Units.Forms.GetHintControl(Elrevia.Vcl.Units.Controls.FindDragTarget(Control.ClientToScreen(pt), true));
            if (!(newHintControl?.ShowHint == true))
                CancelHint();
            else
            {
                bool hintChanged;
                if (!object.Equals(newHintControl, FHintControl))
                    hintChanged = true;
                else
                    hintChanged = !Elrevia.Vcl.Units.Types.PtInRect(FHintCursorRect, Control.ClientToScreen(pt));
                if (hintChanged)
                {
                    bool wasActive = FHintActive;
                    int pause = wasActive ? FHintShortPause : FHintPause;
                    TMessage hintMsg = new TMessage(45121u, wasActive ? 1 : 0, pause);
                    newHintControl.get_WindowProc().Invoke(ref hintMsg);
                    // A zero pause while a hint was active shows the new hint at once. Otherwise
                    // any hint is cancelled and a show timer starts with the returned pause.
                    // CancelHint clears FHintActive, so the old value is put back to keep short
                    // pauses between neighbouring controls. Example: an active hint and a
                    // HintShortPause of 50 left unchanged by the control give a 50 ms show timer.
                    if (wasActive && hintMsg.LParam == 0)
                    {
                        FHintActive = wasActive;
                        FHintControl = newHintControl;
                        TPoint cursorPos;
                        Elrevia.Vcl.Units.Windows.GetCursorPos(out cursorPos);
                        ActivateHint(cursorPos);
                    }
                    else
                    {
                        CancelHint();
                        FHintActive = wasActive;
                        FHintControl = newHintControl;
                        StartHintTimer(hintMsg.LParam, TTimerMode.tmShow);
                    }
                }
            }
        }

        /// <summary>
        /// Hooks run in the order added; adding the same hook twice makes it run twice.
        /// </summary>
        public void HookMainWindow(TWindowHook Hook)
        {
            FWindowHooks.Add(Hook);
        }

        /// <summary>
        /// Points the global WakeMainThread at this object's WakeMainThread, so requests to wake
        /// the main thread post a message to this window. UnhookSynchronizeWakeup and Dispose set
        /// it back to null.
        /// </summary>
        public void HookSynchronizeWakeup()
        {
            Elrevia.Vcl.Units.Classes.WakeMainThread = new TNotifyEvent(WakeMainThread);
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// True only on a Middle East system locale with a mode other than bdLeftToRight, the same
        /// test as UseRightToLeftReading.
        /// </summary>
        public bool IsRightToLeft()
        {
            bool result = Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && FBiDiMode != TBiDiMode.bdLeftToRight;
            return result;
        }

        /// <summary>
        /// Shows a message box owned by the active form, or by the application window when there is
        /// none. When the active window is on another monitor, the application window is moved to
        /// the centre of that monitor for the call and back to the centre of its old rectangle
        /// afterwards. Other task windows are disabled and the focus state saved around the call,
        /// and the finally block restores them even if the call throws. Right-to-left reading adds
        /// the flag value 1048576.
        /// </summary>
        public unsafe int MessageBox([In] string Text, [In] string Caption, [DefaultParameterValue(0)] int Flags)
        {
            uint activeWindow = ActiveFormHandle;
            uint ownerWindow;
            if (activeWindow == 0u)
                ownerWindow = Handle;
            else
                ownerWindow = activeWindow;
            int activeMonitor = Elrevia.Vcl.Units.MultiMon.MonitorFromWindow(activeWindow, 2u);
            int appMonitor = Elrevia.Vcl.Units.MultiMon.MonitorFromWindow(Handle, 2u);
            int result;
            tagMONITORINFO monitorInfo = default(tagMONITORINFO);
            TRect appRect = default(TRect);
            if (activeMonitor != appMonitor)
            {
                monitorInfo.cbSize = (uint)sizeof(tagMONITORINFO);
                Elrevia.Vcl.Units.MultiMon.GetMonitorInfo(activeMonitor, ref monitorInfo);
                Elrevia.Vcl.Units.Windows.GetWindowRect(Handle, out appRect);
                Elrevia.Vcl.Units.Windows.SetWindowPos(Handle, 0u,
                    monitorInfo.rcMonitor.Left + (monitorInfo.rcMonitor.Right - monitorInfo.rcMonitor.Left) / 2,
                    monitorInfo.rcMonitor.Top + (monitorInfo.rcMonitor.Bottom - monitorInfo.rcMonitor.Top) / 2, 0, 0, 29u);
            }
            object windowList = Elrevia.Vcl.Units.Forms.DisableTaskWindows(activeWindow);
            int focusState = Elrevia.Vcl.Units.Forms.SaveFocusState();
            if (UseRightToLeftReading())
                Flags |= 1048576;
            try
            {
                result = Elrevia.Vcl.Units.Windows.MessageBox(ownerWindow, Text, Caption, (uint)Flags);
            }
            finally
            {
                if (activeMonitor != appMonitor)
                    Elrevia.Vcl.Units.Windows.SetWindowPos(Handle, 0u,
                        appRect.Left + (appRect.Right - appRect.Left) / 2,
                        appRect.Top + (appRect.Bottom - appRect.Top) / 2, 0, 0, 29u);
                Elrevia.Vcl.Units.Forms.EnableTaskWindows(windowList);
                Elrevia.Vcl.Units.Windows.SetActiveWindow(activeWindow);
                Elrevia.Vcl.Units.Forms.RestoreFocusState(focusState);
            }
            return result;
        }

        /// <summary>
        /// Does nothing when already minimized. Otherwise it normalizes top-most windows and hides
        /// owned popups. When the main form is enabled and either ShowMainForm is set or the form
        /// is visible, the application window is moved over the main form and minimized by default
        /// processing; otherwise ShowWinNoAnimate is used. OnMinimize fires either way.
        /// </summary>
        public void Minimize()
        {
            if ((int)Elrevia.Vcl.Units.Windows.IsIconic(Handle) == 0)
            {
                NormalizeTopMosts();
                Elrevia.Vcl.Units.Windows.SetActiveWindow(Handle);
                DoShowOwnedPopups(false);
                if (this.MainForm != null && (ShowMainForm || this.MainForm.Visible) &&
                    (int)Elrevia.Vcl.Units.Windows.IsWindowEnabled(this.MainForm.Handle) != 0)
                {
                    Elrevia.Vcl.Units.Windows.SetWindowPos(Handle, this.MainForm.Handle, this.MainForm.Left, this.MainForm.Top, this.MainForm.Width, 0, 64u);
                    // DefWindowProc is called directly, so the command does not come back through
                    // WndProc's case 274.
                    Elrevia.Vcl.Units.Forms.DefWindowProc(Handle, 274u, 61472, 0);
                }
                else
                    Elrevia.Vcl.Units.Forms.ShowWinNoAnimate(Handle, 6);
                if (FOnMinimize != null)
                    FOnMinimize(this);
            }
        }

        /// <summary>
        /// Counts nested modal sections: OnModalBegin fires only on the step from 0 to 1, and
        /// OnModalEnd only on the step back to 0. Example: two nested dialogs raise each event
        /// once.
        /// </summary>
        public void ModalStarted()
        {
            FModalLevel++;
            if (FModalLevel == 1 && FOnModalBegin != null)
                FOnModalBegin(this);
        }

        public void ModalFinished()
        {
            FModalLevel--;
            if (FModalLevel == 0 && FOnModalEnd != null)
                FOnModalEnd(this);
        }

        public void NormalizeAllTopMosts()
        {
            DoNormalizeTopMosts(true);
        }

        public void NormalizeTopMosts()
        {
            DoNormalizeTopMosts(false);
        }

        /// <summary>
        /// Calls ProcessMessage until it reports no message, without idle processing. A quit
        /// message counts as a message, so the loop goes on past it.
        /// </summary>
        public void ProcessMessages()
        {
            tagMSG msg = default(tagMSG);
            while (ProcessMessage(ref msg))
            {
            }
        }

        /// <summary>
        /// Frees the slot of APopupForm by clearing its form and setting FormID to -1. The array
        /// keeps its length and other identifiers are unchanged.
        /// </summary>
        public void RemovePopupForm(TCustomForm APopupForm)
        {
            for (int i = 0; i <= (FPopupForms != null ? FPopupForms.Length : 0) - 1; i++)
            {
                if (object.Equals(FPopupForms[i].Form, APopupForm))
                {
                    FPopupForms[i].Form = null;
                    FPopupForms[i].FormID = -1;
                    break;
                }
            }
        }

        /// <summary>
        /// Undoes Minimize when the window is minimized. It activates and restores the window, by
        /// default processing or by ShowWinNoAnimate, and recentres it. It then shows a main form
        /// that was minimized and hidden, restores top-most windows and owned popups, focuses
        /// Screen.ActiveControl and fires OnRestore.
        /// </summary>
        public void Restore()
        {
            if ((int)Elrevia.Vcl.Units.Windows.IsIconic(Handle) != 0)
            {
                Elrevia.Vcl.Units.Windows.SetActiveWindow(Handle);
                if (this.MainForm != null && (ShowMainForm || this.MainForm.Visible) &&
                    (int)Elrevia.Vcl.Units.Windows.IsWindowEnabled(this.MainForm.Handle) != 0)
                    Elrevia.Vcl.Units.Forms.DefWindowProc(Handle, 274u, 61728, 0);
                else
                    Elrevia.Vcl.Units.Forms.ShowWinNoAnimate(Handle, 9);
                Elrevia.Vcl.Units.Windows.SetWindowPos(Handle, 0u, Elrevia.Vcl.Units.MultiMon.GetSystemMetrics(0) / 2, Elrevia.Vcl.Units.MultiMon.GetSystemMetrics(1) / 2, 0, 0, 64u);
                if (FMainForm != null && FMainForm.FWindowState == TWindowState.wsMinimized && !FMainForm.Visible)
                {
                    FMainForm.WindowState = TWindowState.wsNormal;
                    FMainForm.Show();
                }
                RestoreTopMosts();
                DoShowOwnedPopups(true);
                if (Elrevia.Vcl.Units.Forms.Screen.ActiveControl != null)
                    Elrevia.Vcl.Units.Windows.SetFocus(Elrevia.Vcl.Units.Forms.Screen.ActiveControl.Handle);
                if (FOnRestore != null)
                    FOnRestore(this);
            }
        }

        /// <summary>
        /// Lowers FTopMostLevel. On reaching 0 the recorded windows are repositioned with
        /// insert-after value uint.MaxValue and flags 531, and the list is cleared. Calls at level
        /// 0 do nothing.
        /// </summary>
        public void RestoreTopMosts()
        {
            if (Elrevia.Vcl.Units.Forms.Application.Handle != 0u && FTopMostLevel > 0)
            {
                FTopMostLevel--;
                if (FTopMostLevel == 0)
                {
                    for (int i = FTopMostList.Count - 1; 0 <= i; i--)
                    {
                        Elrevia.Vcl.Units.Windows.SetWindowPos((uint)FTopMostList[i], uint.MaxValue, 0, 0, 0, 0, 531u);
                    }
                    FTopMostList.Clear();
                }
            }
        }

        /// <summary>
        /// Runs the message loop, but only when a main form exists; otherwise it returns at once.
        /// The start-up value from GetCmdShow may mark the main form maximized or minimized. With
        /// ShowMainForm the form is then shown, or the application minimized. Exceptions from each
        /// HandleMessage go to HandleException and the loop carries on until Terminated. FRunning
        /// is true only during the call.
        /// </summary>
        public void Run()
        {
            FRunning = true;
            try
            {
                if (FMainForm != null)
                {
                    switch (Elrevia.Vcl.Units.WinUtils.GetCmdShow())
                    {
                        case 3:
                            this.MainForm.WindowState = TWindowState.wsMaximized;
                            break;
                        case 7:
                            // The field is set directly, so no WindowState setter runs; the
                            // minimizing itself is done by Minimize below.
                            FMainForm.FWindowState = TWindowState.wsMinimized;
                            break;
                    }
                    if (FShowMainForm)
                    {
                        if (FMainForm.FWindowState == TWindowState.wsMinimized)
                            Minimize();
                        else
                            FMainForm.Visible = true;
                    }
                    do
                    {
                        try
                        {
                            HandleMessage();
                        }
                        catch (System.Exception exception)
                        {
                            Elrevia.Delphi.Units.System.ExceptObject = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
                            HandleException(this);
                            Elrevia.Delphi.Units.System.ExceptObject = null;
                        }
                    } while (!Terminated);
                }
            }
            finally
            {
                FRunning = false;
            }
        }

        /// <summary>
        /// Shows the message of the innermost exception with a non-empty message, found by
        /// following GetBaseException until it returns the same exception. A full stop is added
        /// when the last character sorts after '.'. Example: "Not found" becomes "Not found.",
        /// while "Error!" is kept because '!' sorts below '.'. The box uses the current title and
        /// the flag value 16.
        /// </summary>
        public void ShowException(System.Exception E)
        {
            string message = E.Message;
            while (true)
            {
                System.Exception baseException = E.GetBaseException();
                if (object.Equals(baseException, E))
                    break;
                E = baseException;
                if (Elrevia.Delphi.Units.System.DynStringCmp(E.Message, "") != 0)
                    message = E.Message;
            }
            if (Elrevia.Delphi.Units.System.DynStringCmp(message, "") != 0 && message[message.Length - 1] > '.')
                message += ".";
            MessageBox(message, GetTitle(), 16);
        }

        /// <summary>
        /// Only posts the quit message; the loop ends later, when ProcessMessage reads it and sets
        /// FTerminate.
        /// </summary>
        public void Terminate()
        {
            Elrevia.Vcl.Units.Windows.PostQuitMessage(0);
        }

        /// <summary>
        /// Removes the first hook equal to Hook by delegate equality, so an equal delegate made
        /// elsewhere still matches; a hook that is not found is ignored.
        /// </summary>
        public void UnhookMainWindow(TWindowHook Hook)
        {
            for (int i = 0; i <= FWindowHooks.Count - 1; i++)
            {
                TWindowHook hook = FWindowHooks[i] as TWindowHook;
                if (hook.Equals(Hook))
                {
                    FWindowHooks.Delete(i);
                    break;
                }
            }
        }

        public void UnhookSynchronizeWakeup()
        {
            Elrevia.Vcl.Units.Classes.WakeMainThread = null;
        }

        /// <summary>
        /// Only the OnActionUpdate handler decides; without one the result is false.
        /// </summary>
        public bool UpdateAction(TBasicAction Action)
        {
            bool result = false;
            if (FOnActionUpdate != null)
                FOnActionUpdate(Action, ref result);
            return result;
        }

        /// <summary>
        /// Only bdRightToLeft on a Middle East locale counts here; bdRightToLeftNoAlign gives
        /// false.
        /// </summary>
        public bool UseRightToLeftAlignment()
        {
            bool result = Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && FBiDiMode == TBiDiMode.bdRightToLeft;
            return result;
        }

        public bool UseRightToLeftReading()
        {
            bool result = Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && FBiDiMode != TBiDiMode.bdLeftToRight;
            return result;
        }

        /// <summary>
        /// Both right-to-left modes count here, unlike UseRightToLeftAlignment.
        /// </summary>
        public bool UseRightToLeftScrollBar()
        {
            bool result = Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast &&
                (FBiDiMode == TBiDiMode.bdRightToLeft || FBiDiMode == TBiDiMode.bdRightToLeftNoAlign);
            return result;
        }

        // Component support
        [return: TComponentName]
        protected internal string GetName()
        {
            // This member and the component-support members after it forward to TComponentHelper
            // with this object. The explicit interface members call the virtual ones, so an
            // override also runs when called through IComponentHost or IPersistentObject.
            return TComponentHelper.GetName(this);
        }

        [SpecialName]
        [return: TComponentName]
        public string get_Name()
        {
            string result = GetName();
            return result;
        }

        protected internal virtual void SetName([In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        void IComponentHost.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        [SpecialName]
        public void set_Name([In] [TComponentName] string NewName)
        {
            SetName(NewName);
        }

        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        [Variant]
        [Browsable(true)]
        public object Tag
        {
            [return: Variant]
            get { return GetTag(); }
            [param: Variant]
            set { SetTag(value); }
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In] [TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component IComponentHost.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component IComponentHost.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        System.MarshalByRefObject IPersistentObject.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, System.EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IComponentHost.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IComponentHost.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentHost.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentHost.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentHost.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentHost.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentHost.Updated()
        {
            this.Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentHost.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentHost.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentHost.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public bool IsImplementorOf([In] [Elrevia.Delphi.IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In] [Elrevia.Delphi.IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Assignment support forwards to TPersistentHelper in the same way.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(System.MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        // Object support
        public void Free()
        {
            // Free and the object-support members after it forward to TObjectHelper; the static
            // ones pass the class reference as Self.
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TApplication.ApplicationMetaclass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TApplication.ApplicationMetaclass Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TApplication.ApplicationMetaclass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TApplication.ApplicationMetaclass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TApplication.ApplicationMetaclass Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TApplication.ApplicationMetaclass Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TApplication.ApplicationMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Makes sure the Forms class constructor has run before any TApplication member is used.
        /// </summary>
        static TApplication()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
        }

        // Methods
        private static void CallDefault([In] TApplication Self, [In] ref TMessage Message)
        {
            // Passes the message to DefWindowProc for the application window and keeps its result.
            Message.Result = Elrevia.Vcl.Units.Forms.DefWindowProc(Self.Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
        }

        /// <summary>
        /// Draws the icon at the top-left corner between BeginPaint and EndPaint, which must be
        /// called as a pair on the same window.
        /// </summary>
        private static void DrawAppIcon([In] TApplication Self)
        {
            uint DC;
            tagPAINTSTRUCT ps = default(tagPAINTSTRUCT);
            ps.__Initialize__();
            DC = Elrevia.Vcl.Units.Windows.BeginPaint(Self.Handle, out ps);
            Elrevia.Vcl.Units.Windows.DrawIcon(DC, 0, 0, Self.GetIconHandle());
            Elrevia.Vcl.Units.Windows.EndPaint(Self.Handle, ref ps);
        }

        /// <summary>
        /// Changes visibility only when the window's real visibility still matches the tracked
        /// AppVisible and the requested value differs. If something else changed the window's
        /// visibility, this call does nothing. ShowFlags is indexed 1 for show and 0 for hide.
        /// </summary>
        private static void SetAppVisible([In] TApplication Self, bool Value)
        {
            if (((int)Elrevia.Vcl.Units.Windows.IsWindowVisible(Self.Handle) != 0) == Elrevia.Vcl.Units.Forms.AppVisible &&
              Elrevia.Vcl.Units.Forms.AppVisible != Value)
            {
                Elrevia.Vcl.Units.Windows.SetWindowPos(Self.Handle, 0u, 0, 0, 0, 0, VisibilityFlags.ShowFlags[Value ? 1 : 0]);
                Elrevia.Vcl.Units.Forms.AppVisible = Value;
            }
        }

        /// <summary>
        /// System metric 14 serves as the vertical distance of a hint below the cursor.
        /// </summary>
        private static int GetCursorHeightMargin()
        {
            int result = Elrevia.Vcl.Units.MultiMon.GetSystemMetrics(14);
            return result;
        }

        /// <summary>
        /// A null HintClass falls back to HintWindowClass. The window is recreated, after the old
        /// one is freed, when it is missing or of another class.
        /// </summary>
        private static void ValidateHintWindow([In] TApplication Self, [Elrevia.Delphi.TAliasType(typeof(THintWindow.HintWindowMetaclass))] THintWindow.HintWindowMetaclass HintClass)
        {
            if (HintClass == null)
            {
                HintClass = Elrevia.Vcl.Units.Forms.HintWindowClass;
            }
            if (Self.FHintWindow == null || !object.Equals(Self.FHintWindow.ClassType(), HintClass))
            {
                Elrevia.Delphi.TObjectHelper.Free(Self.FHintWindow);
                Self.FHintWindow = HintClass.CreateInstance((Component)Self) as THintWindow;
            }
        }

        /// <summary>
        /// Returns the width, in the hint window's canvas, of the widest line of Value, splitting
        /// at CR, LF, or CR followed by LF. num is a 1-based index, as the num - 1 accesses show.
        /// Example: "ab\r\ncd" measures "ab" at positions 1 to 2, skips both separators to reach 5,
        /// then measures "cd"; an empty string gives 0. FHintWindow must exist, which ActivateHint
        /// ensures before calling.
        /// </summary>
        private static int MultiLineWidth([In] TApplication Self, [In] string Value)
        {
            int num;
            int R;
            int P;
            int Result = 0;
            P = Value?.Length ?? 0;
            num = 1;
            if (Elrevia.Delphi.Units.System.DynStringCmp(Value, "") != 0 && num <= P)
            {
                do
                {
                    R = num;
                    while (num <= P && (Value[num - 1] != '\n' && Value[num - 1] != '\r'))
                        num++;
                    string Str = Value.Substring(R - 1, num - R);
                    int width = Self.FHintWindow.Canvas.TextWidth(Str);
                    if (width > Result)
                        Result = width;
                    if (num <= P && Value[num - 1] == '\r')
                        num++;
                    if (num <= P && Value[num - 1] == '\n')
                        num++;
                } while (num <= P);
            }
            return Result;
        }
    }
}
