namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;

    public partial class TApplication
    {
        /// <summary>
        /// SetWindowPos flags for SetAppVisible, indexed by the new visibility: both keep size,
        /// position, z-order and activation; 0 adds SWP_HIDEWINDOW, 1 SWP_SHOWWINDOW.
        /// </summary>
        internal static class VisibilityFlags
        {
            internal static readonly uint[] ShowFlags = { 151u, 87u };
        }

        /// <summary>
        /// The class procedure of the application window's class, kept alive for as long as the
        /// class is registered.
        /// </summary>
        internal static readonly TFNWndProc DefWndProcDelegate = new TFNWndProc(Elrevia.Vcl.Units.Forms.DefWindowProc);

        /// <summary>
        /// Sets the defaults and takes over the unit-wide exception and wake-up hooks, which
        /// Dispose gives back. Outside a library the application window is created at once, with
        /// the file name of the program as its title.
        /// </summary>
        public TApplication(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            Elrevia.Vcl.Units.Classes.ApplicationHandleException = new InternalSenderHandler(HandleException);
            Elrevia.Vcl.Units.Classes.ApplicationShowException = new InternalExceptionHandler(ShowException);
            FResources = new TApplicationResources();
            FTopMostList = new TList();
            FWindowHooks = new TList();
            FIcon = new TIcon();
            FIcon.OnChange += IconChanged;
            FTitle = System.IO.Path.GetFileNameWithoutExtension(GetExeName());
            FHelpFile = "";
            FHint = "";
            FBiDiKeyboard = "";
            FNonBiDiKeyboard = "";
            FHintColor = (TColor)(-16777192); // clInfoBk
            FHintPause = 500;
            FHintShortPause = 0;
            FHintHidePause = 2500;
            FHintShortCuts = true;
            FShowMainForm = true;
            FAllowTesting = true;
            FAutoDragDocking = true;
            FUpdateFormatSettings = true;
            FUpdateMetricSettings = true;
            if (!Elrevia.Delphi.Units.System.IsLibrary())
                CreateHandle();
            HookSynchronizeWakeup();
        }
    }
}
