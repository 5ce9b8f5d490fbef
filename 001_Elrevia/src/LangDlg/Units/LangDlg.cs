/*
 * Forces the runtime and VCL units the language selection dialog depends on to initialize, and
 * builds the path of a culture's satellite resource assembly. The path is built beside the
 * assembly that contains this code.
 */
namespace LangDlg.Units
{
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Globalization;
    using System.IO;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;

    public sealed class LangDlg
    {
        /// <summary>
        /// Static and never assigned in this class, so it holds null until set from outside.
        /// </summary>
        public static TLangSelectionDlg LangSelectionDlg;

        /// <summary>
        /// Runs each listed unit's type initializer once, in this order, before Data_.
        /// </summary>
        static LangDlg()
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
            
            Data_();
        }

        /// <summary>
        /// Constructs and returns the fully qualified name of the specified
        /// culture's satellite file. 
        /// </summary>
        /// <param name="ci">A culture.</param>
        /// <returns>The combination of assembly directory, the culture name,
        /// the assembly name, and an added ".resources.dll" file extension.</returns>
        internal static string GetSatelliteAssemblyName(CultureInfo ci)
        {
            string result;

            // Both the directory and the base name come from the assembly that contains this code,
            // not from the program's entry assembly. For example, with that assembly in directory
            // D, culture "fr-FR" and assembly name "App", the result is
            // "D\fr-FR\App.resources.dll". The separator is a literal backslash, and the method
            // does not check that the file exists.
            result = Path.GetDirectoryName(global::System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + ci.Name + "\\" + global::System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".resources.dll";
            return result;
        }


        /// <summary>
        /// Empty. The static constructor calls it once, after the units above have initialized.
        /// </summary>
        public static void Data_()
        {
        }
    }
}
