/*
 * A variant error of the Variants unit that only passes its message to EVariantError. Its class
 * constructor first makes sure the Variants unit class is initialized.
 */
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Variants")]
    public class EVariantTooManyCustomTypes : EVariantError
    {
        static EVariantTooManyCustomTypes()
        {
            // Running the Variants unit's class constructor here means its static state is set
            // before the first instance exists.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
        }

        public EVariantTooManyCustomTypes(string message) : base(message)
        {
        }
    }
}
