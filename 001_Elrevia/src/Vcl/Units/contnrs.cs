/*
 * Makes sure six other unit classes have run their static initialization, in a fixed order, the
 * first time Contnrs is touched, and then calls its own Initialize hook, which is empty.
 */
namespace Elrevia.Vcl.Units
{
    public sealed class Contnrs
    {
        static Contnrs()
        {
            // RunClassConstructor runs a type's static constructor only if it has not run yet, so
            // each listed unit is ready before Initialize is called.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        private static class THISMODULE
        {
            public static TObjectList TObjectList;
            public static TOrderedList TOrderedList;
            public static TStack TStack;
        }
    }
}
