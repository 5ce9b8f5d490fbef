using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    public class HelpTests
    {
        class KeywordViewer : ICustomHelpViewer
        {
            public IHelpManager Manager;
            public int ID;
            public string Shown;
            public string GetViewerName() { return "Keywords"; }
            public int UnderstandsKeyword(string HelpString) { return HelpString == "Open" ? 1 : 0; }
            public TStringList GetHelpStrings(string HelpString) { return null; }
            public bool CanShowTableOfContents() { return false; }
            public void ShowTableOfContents() { }
            public void ShowHelp(string HelpString) { Shown = HelpString; }
            public void NotifyID(int ViewerID) { ID = ViewerID; }
            public void SoftShutDown() { }
            public void ShutDown() { Manager.Release(ID); }
        }

        [Fact]
        public void HelpRequestsReachARegisteredViewerOrRaise()
        {
            IHelpSystem hs;
            Assert.True(HelpIntfs.GetHelpSystem(out hs));
            using ((IDisposable)hs)
            {
                // Context help needs an extended viewer; a keyword no viewer knows is an error too.
                Assert.Throws<EHelpSystemException>(() => hs.ShowContextHelp(10, ""));
                var viewer = new KeywordViewer();
                // Viewers register with the manager object itself, which the unit keeps internal.
                viewer.Manager = (IHelpManager)hs.GetType().GetMethod("RegisterViewer").Invoke(hs, new object[] { viewer });
                hs.ShowHelp("Open", "app.hlp");
                Assert.Equal("Open", viewer.Shown);
                Assert.Equal("app.hlp", viewer.Manager.GetHelpFile());
                Assert.Throws<EHelpSystemException>(() => hs.ShowHelp("Close", ""));
            }
        }
    }
}
