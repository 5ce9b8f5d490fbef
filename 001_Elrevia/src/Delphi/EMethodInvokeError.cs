namespace Elrevia.Delphi {
    /// <summary>
    /// Raised when TMethod.Invoke finds a method pointer that cannot invoke.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]
    public class EMethodInvokeError : System.Exception {
        static EMethodInvokeError() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        public EMethodInvokeError(string message) : base(message) {
        }
    }
}
