using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    /// <summary>Run ends with DoneApplication, which frees Screen and Mouse: nothing may run beside it.</summary>
    [CollectionDefinition("Application", DisableParallelization = true)]
    public class ApplicationCollection { }

    [Collection("Application")]
    public class ApplicationTests
    {
        [DllImport("USER32.DLL", EntryPoint = "PostMessage")]
        static extern int PostMessage(uint hwnd, uint msg, int wparam, int lparam);
        [DllImport("USER32.DLL", EntryPoint = "IsWindowVisible")]
        static extern int IsWindowVisible(uint hwnd);
        [DllImport("USER32.DLL", EntryPoint = "GetParent")]
        static extern uint GetParent(uint hwnd);
        [DllImport("USER32.DLL", EntryPoint = "GetWindow")]
        static extern uint GetWindow(uint hwnd, uint cmd);

        /// <summary>A form without a stored layout that makes a panel in its constructor.</summary>
        public class TPanelForm : TForm
        {
            public TWinControl Panel;

            public TPanelForm(Component AOwner) : base(AOwner, 0, TCustomForm.TCreateMode.fmNormal)
            {
                Panel = new TWinControl(this);
                Panel.Parent = this;
            }

            [MessageMethod(0x400)]
            public void WMUser(ref TMessage Message) { throw Message.WParam == 0 ? new EAbort("") : new Exception("failed"); }

            public class Meta : TForm.TFormClass
            {
                public static new readonly Meta Instance = new Meta();
                public Meta() { FInstanceTypeHandle = typeof(TPanelForm).TypeHandle; FClassParent = TForm.TFormClass.Instance; }
                public override object Create(Component AOwner) { return new TPanelForm(AOwner); }
            }
        }

        [Fact]
        public void FirstCreatedFormIsTheMainFormAndRunEndsWhenItCloses()
        {
            TApplication saved = Forms.Application;
            TApplication app = new TApplication(null);
            Forms.Application = app;
            // A test assembly counts as a library, where the application window is not made at once.
            app.CreateHandle();
            try
            {
                object first = null, second = null;
                app.CreateForm(TPanelForm.Meta.Instance, ref first);
                app.CreateForm(TPanelForm.Meta.Instance, ref second);
                TPanelForm main = (TPanelForm)first;
                Assert.Same(main, app.MainForm);
                Assert.Same(app, main.Owner);
                // The main form gets its window at once, owned by the application window, and its panel a child window.
                Assert.Equal(app.Handle, GetWindow(main.Handle, 4)); // GW_OWNER
                Assert.Equal(main.Handle, GetParent(main.Panel.Handle));
                Assert.False(((TPanelForm)second).HandleAllocated());

                bool shownWhenClosed = false;
                main.OnClose += (object Sender, ref TCloseAction Action) => shownWhenClosed = IsWindowVisible(main.Handle) != 0;
                bool timedOut = false;
                PostMessage(main.Handle, 16, 0, 0); // WM_CLOSE
                // Should the close not end Run, WM_QUIT does after 10 s, and the test fails below.
                using (new Timer(_ => { timedOut = true; PostMessage(app.Handle, 18, 0, 0); }, null, 10000, Timeout.Infinite))
                    app.Run();
                Assert.False(timedOut);
                Assert.True(shownWhenClosed);
                Assert.True(app.Terminated);
                // Ending the application freed the forms it owned.
                Assert.Null(app.MainForm);
                Assert.Equal(0, TComponentHelper.get_ComponentCount(app));
            }
            finally
            {
                Forms.Application = saved;
                Forms.Screen = new TScreen(null);
                Controls.Mouse = new TMouse();
            }
        }

        [Fact]
        public void ExceptionInAMessageGoesToOnExceptionUnlessItIsAnAbort()
        {
            TApplication app = Forms.Application;
            TPanelForm form = new TPanelForm(null);
            Exception caught = null;
            app.OnException += (Sender, E) => caught = E;
            try
            {
                PostMessage(form.Handle, 0x400, 0, 0);
                app.ProcessMessages();
                Assert.Null(caught);
                PostMessage(form.Handle, 0x400, 1, 0);
                app.ProcessMessages();
                Assert.Equal("failed", caught.Message);
            }
            finally
            {
                app.set_OnException(null);
                form.Free();
            }
        }
    }
}
