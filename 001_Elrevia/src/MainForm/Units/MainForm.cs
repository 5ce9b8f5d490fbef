/*
 * Sets up the main form's unit by forcing the runtime and VCL units to initialize, then the
 * program's own language dialog, align form, controls form and LangUtil units. The main form
 * instance lives in one static field. Because RunClassConstructor runs each type initializer only
 * once, referencing the other form units here guarantees their static state exists before the main
 * form uses it. The empty Data_ is called last.
 */
namespace MainForm.Units
{
    using System.Drawing;
    using System.Resources;
    using ControlsForm.Units;
    using LangDlg.Units;
    using AlignForm.Units;
    using Elrevia.Delphi.Units;
    using LangUtil.Units;
    using Elrevia.Vcl.Units;

    public sealed class MainForm
    {
        /// <summary>
        /// Not assigned in this class; it stays null until set from outside.
        /// </summary>
        public static TfrmMain frmMain;

        /// <summary>
        /// The VCL units come first, so the program units initialize only after the framework they
        /// build on. Each RunClassConstructor call is a no-op for a type that has already
        /// initialized.
        /// </summary>
        static MainForm()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Windows).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Messages).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Variants).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Graphics).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Controls).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Forms).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Dialogs).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Menus).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Buttons).TypeHandle);
            // The LangDlg, AlignForm and ControlsForm constructors also initialize the VCL units
            // they use. Because those units are already set up by this point, those calls do
            // nothing.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LangDlg.Units.LangDlg).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::AlignForm.Units.AlignForm).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ControlsForm.Units.ControlsForm).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LangUtil.Units.LangUtil).TypeHandle);
            
            // Runs after all units above, so setup added to Data_ may rely on any of them.
            Data_();
        }

        public static void Data_()
        {
        }
    }
}
