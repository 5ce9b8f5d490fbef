using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    [Collection("Application")]
    public class FormsTests
    {
        [DllImport("USER32.DLL", EntryPoint = "PostMessage")]
        static extern int PostMessage(uint hwnd, uint msg, int wparam, int lparam);
        [DllImport("USER32.DLL", EntryPoint = "IsWindowVisible")]
        static extern int IsWindowVisible(uint hwnd);

        /// <summary>A bare form whose posted WM_USER sets ModalResult to its WParam, as a button would.</summary>
        class TResultForm : TForm
        {
            public TResultForm() : base(null, 0, TCustomForm.TCreateMode.fmNormal) { }

            [MessageMethod(0x400)]
            public void WMUser(ref TMessage Message) { ModalResult = (TModalResult)Message.WParam; }
        }

        /// <summary>A TForm descendant with no stored layout.</summary>
        class TNoLayoutForm : TForm
        {
            public TNoLayoutForm() : base(null) { }
        }

        [Fact]
        public void ShowModalReturnsTheModalResultSetWhileItRuns()
        {
            var form = new TResultForm();
            PostMessage(form.Handle, 0x400, 6, 0); // mrYes
            Assert.Equal(6, form.ShowModal());
            Assert.False(form.Visible);
            Assert.Equal(0, IsWindowVisible(form.Handle));

            // Close on a modal form ends the loop with mrCancel.
            PostMessage(form.Handle, 16, 0, 0); // WM_CLOSE
            Assert.Equal(2, form.ShowModal());
            form.Free();
        }

        [Fact]
        public void CloseAppliesTheCloseActionUnlessCloseQueryRefuses()
        {
            var form = new TForm(null, 0, TCustomForm.TCreateMode.acDefault);
            bool allow = false;
            TCloseAction action = TCloseAction.caHide;
            form.OnCloseQuery += (object Sender, ref bool CanClose) => CanClose = allow;
            form.OnClose += (object Sender, ref TCloseAction Action) => Action = action;
            form.Show();
            Assert.NotEqual(0, IsWindowVisible(form.Handle));

            form.Close();
            Assert.True(form.Visible);

            allow = true;
            form.Close();
            Assert.False(form.Visible);
            Assert.Equal(0, IsWindowVisible(form.Handle));

            // caFree frees the form once the queued messages are handled.
            int count = Forms.Screen.FormCount;
            form.Show();
            action = TCloseAction.caFree;
            form.Close();
            Assert.Equal(count, Forms.Screen.FormCount);
            Forms.Application.ProcessMessages();
            Assert.Equal(count - 1, Forms.Screen.FormCount);
        }

        [Fact]
        public void DescendantWithoutStoredLayoutCannotBeCreated()
        {
            Assert.Throws<EResNotFound>(() => new TNoLayoutForm());
        }
    }
}
