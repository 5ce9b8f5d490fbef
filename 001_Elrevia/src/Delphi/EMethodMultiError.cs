namespace Elrevia.Delphi {
    /// <summary>
    /// Raised when a multicast delegate is converted to a TMethod, which holds only one target.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]
    public class EMethodMultiError : System.Exception {
        static EMethodMultiError() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        public EMethodMultiError(string message) : base(message) {
        }
    }
}
