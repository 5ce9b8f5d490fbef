/*
 * Wraps the system open-file common dialog as a component, with fields that hold the filter,
 * initial directory, options, file name and selected files. LaunchDialog hands the prepared dialog
 * data to CommDlg.GetOpenFileName. While the dialog is shown, ExplorerHook subclasses the dialog
 * window so that WndProc receives its notifications, and WndProc turns them into the OnCanClose,
 * OnSelectionChange, OnFolderChange, OnTypeChange and OnIncludeItem events. When a file is
 * accepted, CanClose uses GetFileNames, Break_filenames and ExtractFileName to parse the returned
 * buffer into FFiles and FFileName, runs the close query, and then clears FFiles. A nonzero
 * FHandle marks an open dialog, and the FileName and FilterIndex getters read live state only
 * while it is set.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Dialogs")]
    public partial class TOpenDialog : TCommonDialog
    {
        /// <summary>
        /// Class object for TOpenDialog: Instance is the one shared object, the constructor ties it
        /// to the instance type and to the parent class object, and Create builds a dialog for a
        /// given owner.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TOpenDialogClass : TCommonDialogClass 
        {


            public static new TOpenDialogClass Instance;

            public
            TOpenDialogClass()
            {

                FInstanceTypeHandle = typeof(TOpenDialog).TypeHandle;
                FClassParent = TCommonDialog.TCommonDialogClass.Instance;
            }

            static
            TOpenDialogClass()
            {


                // Instance is created before TOpenDialog's own class constructor is forced to run,
                // so both are initialized once this class object type is first touched.
                Instance = new TOpenDialog.TOpenDialogClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOpenDialog).TypeHandle);
            }

            public override object Create(Component AOwner)
            {
                Object Result;
                Result = new Elrevia.Vcl.TOpenDialog(AOwner);
                return Result;
            }


        }

        /// <summary>
        /// Win32 values used to talk to the dialog window; the CDN_ values are the notification
        /// codes that WndProc and ExplorerHook read from notification headers.
        /// </summary>
        private const int MAX_PATH = 260;
        private const int stc32 = 0x045F;
        private const int WM_INITDIALOG = 0x0110;
        private const int WM_NOTIFY = 0x004E;
        private const int DWLP_MSGRESULT = 0;
        private const int GWLP_WNDPROC = -4;
        private const int GWLP_HWNDPARENT = -8;
        private const int CDN_INITDONE = -601;
        private const int CDN_SELCHANGE = -602;
        private const int CDN_FOLDERCHANGE = -603;
        private const int CDN_FILEOK = -606;
        private const int CDN_TYPECHANGE = -607;
        private const int CDN_INCLUDEITEM = -608;

        
        internal TStrings FHistoryList; // TStrings

        
        internal TOpenOptions FOptions;

        
        internal string FFilter; // string

        
        internal int FFilterIndex;
        
        /// <summary>
        /// Filter index reported by CDN_TYPECHANGE while the dialog is open; GetFilterIndex prefers
        /// it over FFilterIndex whenever FHandle is nonzero.
        /// </summary>
        internal int FCurrentFilterIndex;

        
        internal string FInitialDir; // string

        
        internal string FTitle; // string

        
        internal string FDefaultExt; // string

        
        internal string FFileName; // string

        
        /// <summary>
        /// Filled by GetFileNames and emptied again by CanClose after the close query, so inside
        /// this class it holds names only while DoCanClose runs.
        /// </summary>
        internal TStrings FFiles; // TStrings

        
        internal TFileEditStyle FFileEditStyle;

        
        internal TNotifyEvent FOnSelectionChange;

        
        internal TNotifyEvent FOnFolderChange;

        
        internal TNotifyEvent FOnTypeChange;

        
        internal TCloseQueryEvent FOnCanClose;

        
        internal TIncludeItemEvent FOnIncludeItem;

        
        internal TOpenOptionsEx FOptionsEx;

        
        /// <summary>
        /// Holds the ExplorerHook delegate in a field so it stays reachable for as long as the
        /// dialog object does.
        /// </summary>
        internal TFNCommDlgHook FExplorerHookDelegate;

        
        [return: TFileName]
        internal string GetFileName()
        {
            string Result;
            int P;
            string T = null;
            // While a new-style dialog is open, the text is read live by sending message 1125 to
            // the parent of FHandle, which is the window ExplorerHook centers. Otherwise the
            // stored FFileName is returned.
            if (Controls.NewStyleControls == true && FHandle != 0)
            {
                Messages.SendGetTextMessage(Windows.GetParent(FHandle), 1125, MAX_PATH, ref T, MAX_PATH, false);
                // The reply may carry trailing nulls, so the text is cut before the first one. For
                // "a.txt\0\0", Pos gives 6 and 5 characters are kept.
                P = DelphiSystem.Pos("\0", T);
                if (P > 0)
                    Result = DelphiSystem.DynStringSetCopy(T, 1, P - 1);
                else
                    Result = T;
            }
            else
                Result = FFileName;
            return Result;
        }

        
        internal TStrings GetFiles()
        {
            TStrings Result;
            Result = FFiles;
            return Result;
        }

        
        /// <summary>
        /// While the dialog is open this returns the live index tracked from CDN_TYPECHANGE, and
        /// otherwise the configured one. Setting FilterIndex at any time writes only FFilterIndex.
        /// </summary>
        internal int GetFilterIndex()
        {
            int Result;
            if (FHandle != 0)
            {
                Result = FCurrentFilterIndex;
            }
            else
                Result = FFilterIndex;
            return Result;
        }

        
        internal string GetInitialDir()
        {
            string Result;
            Result = FInitialDir;
            return Result;
        }

        
        /// <summary>
        /// Reads and discards a FileEditStyle value found in streamed data so that loading does not
        /// fail on it.
        /// </summary>
        internal void ReadFileEditStyle(TReader Reader)
        {
            Reader.ReadIdent();
        }

        
        internal void SetFileName([TFileName] string Value)
        {
            if (DelphiSystem.DynStringCmp(Value, FFileName) != 0) {
                FFileName = Value;
            }
        }

        
        /// <summary>
        /// Hands the value to the owned list's Assign instead of replacing the reference, so
        /// Dispose frees the list created in the constructor.
        /// </summary>
        internal void SetHistoryList(TStrings Value)
        {
            FHistoryList.Assign(Value);
        }

        
        internal void SetInitialDir([In] string Value)
        {
            int Len;
            Len = ((null == Value) ? 0 : Value.Length);
            // Drops one trailing path delimiter unless it follows a drive colon. "C:\Temp\" (Len
            // 8) becomes "C:\Temp", while "C:\" keeps its slash because position 2 is ':'. A null
            // or one-character value is kept as it is.
            if (1 < Len && SysUtils.IsPathDelimiter(Value, Len) && !SysUtils.IsDelimiter(":", Value, Len - 1))
                --Len;
            FInitialDir = DelphiSystem.DynStringSetCopy(Value, 1, Len);
        }

        
        /// <summary>
        /// The order matters: the names must be parsed before the handler runs, and clearing
        /// afterwards keeps GetFileNames from appending to a stale list the next time.
        /// </summary>
        protected internal bool CanClose(ref tagOFN OpenFileName)
        {
            bool Result;
            GetFileNames(ref OpenFileName);
            Result = DoCanClose();
            FFiles.Clear();
            return Result;
        }

        
        /// <summary>
        /// Defaults to true, so without an OnCanClose handler the dialog may close; a handler keeps
        /// it open by setting the flag to false.
        /// </summary>
        protected internal virtual bool DoCanClose()
        {
            bool Result;
            Result = true;
            if (FOnCanClose != null)
                FOnCanClose(this, ref Result);
            return Result;
        }

        
        protected internal override LongBool LaunchDialog(nint DialogData)
        {
            LongBool Result;
            Result = CommDlg.GetOpenFileName(DialogData);
            return Result;
        }

        
        protected internal virtual void DoSelectionChange()
        {
            if (FOnSelectionChange != null)
                FOnSelectionChange(this);
        }

        
        protected internal virtual void DoFolderChange()
        {
            if (FOnFolderChange != null)
                FOnFolderChange(this);
        }

        
        protected internal virtual void DoTypeChange()
        {
            if (FOnTypeChange != null)
                FOnTypeChange(this);
        }

        
        protected internal virtual void DoIncludeItem([In] [TOFNotifyEx] _OFNOTIFYEX OFN, ref bool Include)
        {
            if (FOnIncludeItem != null)
                FOnIncludeItem(OFN, ref Include);
        }

        
        /// <summary>
        /// Registers FileEditStyle with a reader but no writer, so the value can be loaded but is
        /// never written back.
        /// </summary>
        protected internal override void DefineProperties(TFiler Filer)
        {
            base.DefineProperties(Filer);
            Filer.DefineProperty("FileEditStyle", ReadFileEditStyle, null, false);
        }

        
        protected internal void GetFileNames(ref tagOFN OpenFileName)
        {
            TGetFileNamesFrame Sep;

            // A null separator is the default and is used for new-style multi-select buffers,
            // where the names are null-separated.
            Sep.Separator = '\0';
            if ((FOptions & TOpenOptions.ofAllowMultiSelect) != 0)
            {
                // This tells us to use version 4.0 behavior (space delimited file
                // names). Space delimited file names have the following form:
                // "file1 file2 file3\000".

                if ((FOptions & TOpenOptions.ofOldStyleDialog) != 0 ||
                  Controls.NewStyleControls == false)
                {
                    Sep.Separator = ' ';
                }
                // nMaxFile counts characters, but ExtractFileName steps through the buffer by byte
                // offsets, so the limit is converted to bytes.
                Break_filenames(this, ref Sep, OpenFileName.lpstrFile, (int)OpenFileName.nMaxFile * Marshal.SystemDefaultCharSize);
                // Break_filenames always adds at least one entry, and the first one is a full
                // path, so FileName becomes the first selected file.
                FFileName = FFiles.get_Strings(0);
            }
            else
            {
                // With single selection the buffer holds one null-terminated path, which becomes
                // both FileName and the only entry in Files.
                FFileName = Marshal.PtrToStringAuto(OpenFileName.lpstrFile);
                FFiles.Add(FFileName);
            }
        }

        
        /// <summary>
        /// For an explorer-style dialog this returns the rectangle of the stc32 placeholder, mapped
        /// from screen coordinates into the dialog's client coordinates as two points. An old-style
        /// dialog returns its whole client area, and a closed dialog returns an empty rectangle.
        /// </summary>
        protected internal virtual TRect GetStaticRect()
        {
            TRect Result;
            if (FHandle != 0)
            {
                if ((Options & TOpenOptions.ofOldStyleDialog) == 0)
                {
                    Windows.GetWindowRect(Windows.GetDlgItem(FHandle, stc32), out Result);
                    Windows.MapWindowPoints(0, FHandle, ref Result, 2);
                }
                else
                    Windows.GetClientRect(FHandle, out Result);
            }
            else
                Result = Types.EmptyRect;
            return Result;
        }

        
        protected internal override void WndProc(ref TMessage Message)
        {
            // Cleared first so that any message not given a result below reports 0.
            Message.Result = 0;

            // In an explorer-style dialog WM_INITDIALOG is not passed on.

            if (Message.Msg == WM_INITDIALOG && (Options & TOpenOptions.ofOldStyleDialog) == 0)
                return;

            if (Message.Msg == WM_NOTIFY)
            {
                _OFNOTIFY ON;
                _OFNOTIFYEX ONEx;
                int I;
                tagOFN OFA;
                bool IncludeFile;

                ON = (_OFNOTIFY)Marshal.PtrToStructure((System.IntPtr)Message.LParam, typeof(_OFNOTIFY));
                switch (ON.hdr.code)
                {

                    // Returning 1 through DWLP_MSGRESULT makes the common dialog reject the chosen
                    // file and stay open. The early return skips the base handler for that case.
                    case CDN_FILEOK:
                        OFA = (tagOFN)Marshal.PtrToStructure(ON.lpOFN, typeof(tagOFN));
                        if (!CanClose(ref OFA))
                        {
                            Message.Result = 1;
                            Windows.SetWindowLong(Handle, DWLP_MSGRESULT, Message.Result);
                            return;
                        }
                        break;

                    case CDN_INITDONE:
                        DoShow();
                        break;

                    case CDN_SELCHANGE:
                        DoSelectionChange();
                        break;

                    case CDN_FOLDERCHANGE:
                        DoFolderChange();
                        break;

                    // The filter index is read from the dialog's own structure, and OnTypeChange
                    // fires only when it differs from the last value seen, so a repeated
                    // notification with the same index is ignored.
                    case CDN_TYPECHANGE:
                        OFA = (tagOFN)Marshal.PtrToStructure(ON.lpOFN, typeof(tagOFN));
                        I = (int)OFA.nFilterIndex;
                        if (I != FCurrentFilterIndex)
                        {
                            FCurrentFilterIndex = I;
                            DoTypeChange();
                        }
                        break;

                    // The handler starts from true, so items are included unless OnIncludeItem
                    // says otherwise; the answer becomes 1 or 0 in Message.Result.
                    case CDN_INCLUDEITEM:
                        if (Message.LParam != 0)
                        {
                            ONEx = (_OFNOTIFYEX)Marshal.PtrToStructure((System.IntPtr)Message.LParam, typeof(_OFNOTIFYEX));
                            IncludeFile = true;
                            DoIncludeItem(ONEx, ref IncludeFile);
                            Message.Result = IncludeFile == true ? 1 : 0;
                        }
                        break;
                }
            }

            /* inherited */ base.WndProc(ref Message);
        }


        /// <summary>
        /// FilterIndex starts at 1, and the default options match the DefaultValue on Options, so a
        /// fresh dialog streams no Options value.
        /// </summary>
        public TOpenDialog(Component AOwner) : base(AOwner) {
            FHistoryList = new TStringList();
            FOptions = TOpenOptions.ofHideReadOnly | TOpenOptions.ofEnableSizing;
            FOptionsEx = (TOpenOptionsEx)0;
            FFiles = new TStringList();
            FFilterIndex = 1;
            FFileEditStyle = TFileEditStyle.fsEdit;
            FExplorerHookDelegate = ExplorerHook;
        }

        /// <summary>
        /// The Disposed_ flag makes repeated calls free the lists and dispose the base only once.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_) {
                FFiles.Free();
                FHistoryList.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Hook procedure for the explorer-style dialog, and it returns 0 on every path. On
        /// WM_INITDIALOG it records the window as FHandle, makes FObjectInstance the window
        /// procedure and saves the old one in FDefWndProc. It then calls the new procedure
        /// directly, because this message arrived before subclassing. When CDN_INITDONE arrives, it
        /// centers the window stored as the hooked window's parent.
        /// </summary>
        public uint ExplorerHook([HWND] uint Wnd, uint Msg, int WParam, int LParam)
        {
            uint Result;
            Result = 0;
            if (Msg == WM_INITDIALOG)
            {
                FHandle = Wnd;
                FDefWndProc = Windows.SetWindowLong(Wnd, GWLP_WNDPROC, FObjectInstance);
                Windows.CallWindowProc(FObjectInstance, Wnd, Msg, WParam, LParam);
            }
            else if (Msg == WM_NOTIFY)
                if (((tagNMHDR)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMHDR))).code == CDN_INITDONE)
                    Dialogs.CenterWindow((uint)Windows.GetWindowLong(Wnd, GWLP_HWNDPARENT));
            return Result;
        }

        [Browsable(false)]
        public TFileEditStyle FileEditStyle {
            get
            {
                TFileEditStyle Result;
                Result = FFileEditStyle;
                return Result;
            }
            set
            {
                FFileEditStyle = value;
            }
        }

        [Browsable(false)]
        public TStrings Files
        {
            get
            {
                TStrings Result;
                Result = GetFiles();
                return Result;
            }
        }

        [Browsable(false)]
        public TStrings HistoryList
        {
            get
            {
                TStrings Result;
                Result = FHistoryList;
                return Result;
            }
            set
            {
                SetHistoryList(value);
            }
        }

        [Browsable(true)]
        public string DefaultExt
        {
            get
            {
                string Result;
                Result = FDefaultExt;
                return Result;
            }
            set
            {
                FDefaultExt = value;
            }
        }

        [TFileName]
        [Browsable(true)]
        public string FileName
        {
            [return: TFileName]
            get
            {
                string Result;
                Result = GetFileName();
                return Result;
            }
            [param: TFileName]
            set
            {
                SetFileName(value);
            }
        }

        [Browsable(true)]
        public string Filter
        {
            get
            {
                string Result;
                Result = FFilter;
                return Result;
            }
            set
            {
                FFilter = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(1)]
        public int FilterIndex
        {
            get
            {
                int Result;
                Result = GetFilterIndex();
                return Result;
            }
            set
            {
                FFilterIndex = value;
            }
        }

        [Browsable(true)]
        public string InitialDir
        {
            get
            {
                string Result;
                Result = GetInitialDir();
                return Result;
            }
            [param: In]
            set
            {
                SetInitialDir(value);
            }
        }

        [DefaultValue(TOpenOptions.ofHideReadOnly | TOpenOptions.ofEnableSizing)]
        [Browsable(true)]
        public TOpenOptions Options
        {
            get
            {
                TOpenOptions Result;
                Result = FOptions;
                return Result;
            }
            set
            {
                FOptions = value;
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public TOpenOptionsEx OptionsEx
        {
            get
            {
                TOpenOptionsEx Result;
                Result = FOptionsEx;
                return Result;
            }
            set
            {
                FOptionsEx = value;
            }
        }

        [Browsable(true)]
        public string Title
        {
            get
            {
                string Result;
                Result = FTitle;
                return Result;
            }
            set
            {
                FTitle = value;
            }
        }

        /// <summary>
        /// Each event holds a single handler: adding replaces any current one, and removing clears
        /// it only if the given delegate is the one stored. All accessors are synchronized on the
        /// dialog instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCloseQueryEvent get_OnCanClose()
        {
            TCloseQueryEvent Result;
            Result = FOnCanClose;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCanClose(TCloseQueryEvent Value)
        {
            FOnCanClose = Value;
        }

        public event TCloseQueryEvent OnCanClose { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnCanClose(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnCanClose() == value) { set_OnCanClose(null); } } }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnFolderChange()
        {
            TNotifyEvent Result;
            Result = FOnFolderChange;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFolderChange(TNotifyEvent Value)
        {
            FOnFolderChange = Value;
        }

        public event TNotifyEvent OnFolderChange { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnFolderChange(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnFolderChange() == value) { set_OnFolderChange(null); } } }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnSelectionChange()
        {
            TNotifyEvent Result;
            Result = FOnSelectionChange;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSelectionChange(TNotifyEvent Value)
        {
            FOnSelectionChange = Value;
        }

        public event TNotifyEvent OnSelectionChange { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnSelectionChange(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnSelectionChange() == value) { set_OnSelectionChange(null); } } }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnTypeChange()
        {
            TNotifyEvent Result;
            Result = FOnTypeChange;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnTypeChange(TNotifyEvent Value)
        {
            FOnTypeChange = Value;
        }

        public event TNotifyEvent OnTypeChange { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnTypeChange(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnTypeChange() == value) { set_OnTypeChange(null); } } }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIncludeItemEvent get_OnIncludeItem()
        {
            TIncludeItemEvent Result;
            Result = FOnIncludeItem;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnIncludeItem(TIncludeItemEvent Value)
        {
            FOnIncludeItem = Value;
        }

        public event TIncludeItemEvent OnIncludeItem { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnIncludeItem(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnIncludeItem() == value) { set_OnIncludeItem(null); } } }

        /// <summary>
        /// Forces the Dialogs unit's class constructor to run before TOpenDialog is used.
        /// </summary>
        static TOpenDialog()
        {


            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
        }

        /// <summary>
        /// Reads one name from an unmanaged buffer starting at byte offset Idx, one
        /// SystemDefaultCharSize unit at a time, and stops at Sep.Separator or a null. It returns
        /// the offset just past the terminator, or MaxPos when the first character is already a
        /// terminator, which signals that no names remain. With 2-byte chars and
        /// "C:\Dir\0a.txt\0\0", calls from 0 return 14 ("C:\Dir"), then 26 ("a.txt"), then MaxPos
        /// with an empty name.
        /// </summary>
        private static int ExtractFileName([System.Runtime.InteropServices.In] ref TGetFileNamesFrame Sep, nint Str, int Idx, int MaxPos, [TFileName] out string Name)
        {
            Name = "";
            int I = Idx;

            if (I < MaxPos)
                while (true)
                {
                    char CharTerm;
                    if (Marshal.SystemDefaultCharSize == 1)
                        CharTerm = (char)Marshal.ReadByte(Str, I);
                    else
                        CharTerm = (char)Marshal.ReadInt16(Str, I);
                    if (!(CharTerm != Sep.Separator && CharTerm != '\0'))
                    {
                        if (I == Idx)
                        {
                            I = MaxPos;
                            break;
                        }
                        I += Marshal.SystemDefaultCharSize;
                        break;
                    }
                    else
                    {
                        Name = Name +
                        DelphiSystem.UCharToStr(CharTerm);
                        I += Marshal.SystemDefaultCharSize;
                    }

                    if (I >= MaxPos)
                        break;
                }
            return I;
        }

        /// <summary>
        /// The first name read is a directory when more names follow. If no second name exists, the
        /// single name is already a full path and is added as it is.
        /// </summary>
        private static void Break_filenames([System.Runtime.InteropServices.In]
          TOpenDialog Self, [System.Runtime.InteropServices.In] ref TGetFileNamesFrame Sep,
          nint buffer, int maxLen)
        {
            int I = 0;
            string FileName, Dir;
            I = ExtractFileName(ref Sep, buffer, I, maxLen, out Dir);
            I = ExtractFileName(ref Sep, buffer, I, maxLen, out FileName);
            if (DelphiSystem.DynStringCmp(FileName, "") == 0)
            {
                Self.FFiles.Add(Dir);
            }
            else
            {
                // A separator is appended only when missing, so both "C:\Dir" and "C:\" give a
                // directory ending in one backslash.
                if (Dir[Dir.Length - 1] != '\\')
                {
                    Dir += "\\";
                }
                do
                {
                    // Names that start with '\' or look like "X:\..." with more than 3 characters
                    // are kept as they are; any other name, such as "a.txt", becomes
                    // "C:\Dir\a.txt".
                    if (FileName[1 - 1] != '\\')
                    {
                        if (FileName.Length <= 3 || FileName[2 - 1] != ':' || FileName[3 - 1] != '\\')
                        {
                            FileName = Dir + FileName;
                        }
                    }
                    Self.FFiles.Add(FileName);
                    I = ExtractFileName(ref Sep, buffer, I, maxLen, out FileName);
                } while (!(FileName == ""));
            }
        }

        /// <summary>
        /// Builds a null-separated filter list from a '|'-separated one by turning each '|' into
        /// '\0'. For example, "Text|*.txt" becomes "Text\0*.txt\0\0".
        /// </summary>
        private static string BuildFilterStrings([System.Runtime.InteropServices.In] string S)
        {
            int I;
            string Result;
            Result = "";
            if (DelphiSystem.DynStringCmp(S, "") != 0)
            {
                Result = S + '\0';
                I = DelphiSystem.Pos("|", Result) - 1;
                if (I >= 0)
                {
                    do
                    {
                        DelphiSystem.UniqueCharStr(ref Result, I + 1 - 1, '\0');
                        I++;
                        I = StrUtils.PosEx("|", Result, I + 1) - 1;
                    } while (!(I < 0));
                }
            }
            // The extra null ends the whole list, so an empty S yields a single null.
            Result += '\0';

            return Result;
        }
    }
}
