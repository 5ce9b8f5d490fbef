/*
 * Forces the shared runtime and VCL unit types to initialize, then holds one static slot for the
 * align form instance. The static constructor runs each listed unit's type initializer in order
 * and finishes by calling Data_, which is empty.
 */
namespace AlignForm.Units
{
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;

    public sealed class AlignForm
    {
        /// <summary>
        /// Nothing in this class assigns it, so it stays null until it is set from outside the
        /// class.
        /// </summary>
        public static TfrmAlign frmAlign;

        /// <summary>
        /// RunClassConstructor runs a type's static constructor at most once. A unit that has
        /// already initialized costs nothing here, and the listed order decides which units
        /// initialize first when none have run yet.
        /// </summary>
        static AlignForm()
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
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            
            // Runs last, so any setup placed in Data_ can rely on every unit above being
            // initialized.
            Data_();
        }

        /// <summary>
        /// Empty. The static constructor calls it exactly once.
        /// </summary>
        public static void Data_()
        {
        }
    }
}
