/*
 * Forces the shared runtime and VCL unit types to initialize, then holds one static slot for the
 * controls form instance. The static constructor runs each listed unit's type initializer in order
 * and ends with a call to the empty Data_.
 */
namespace ControlsForm.Units
{
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;

    public sealed class ControlsForm
    {
        /// <summary>
        /// No code in this class assigns it, so it is null until set from outside the class.
        /// </summary>
        public static TfrmControls frmControls;

        /// <summary>
        /// Each RunClassConstructor call runs that type's static constructor only if it has not run
        /// yet. The order matters only for units that have not started, and here ComCtrls
        /// initializes before StdCtrls.
        /// </summary>
        static ControlsForm()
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
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            
            // Called after every unit above is initialized, so setup added to Data_ can depend on
            // them.
            Data_();
        }

        public static void Data_()
        {
        }
    }
}
