// Stand-in for the managed side of MFC's Windows Forms hosting (Microsoft.VisualC.MFC, afxwinforms):
// the library ships with MFC only. It holds just what part 004 uses: the native site and creation-info
// classes, which managed code reaches only through pointers, and the managed helper that keeps the
// hosted control.

namespace Microsoft.VisualC.MFC
{
    internal struct CWinFormsControlSite { }
    internal struct CControlCreationInfoEx { }

    internal class CWinFormsEventsHelper
    {
        public System.Windows.Forms.Control m_pControl;
    }
}
