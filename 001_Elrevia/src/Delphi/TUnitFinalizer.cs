namespace Elrevia.Delphi {
    /// <summary>
    /// Created once by InitSystem; runs the exit procedures added through AddExitProc when the
    /// process exits, each list only once.
    /// </summary>
    [TUnitName("Elrevia.Delphi.System")]
    public class TUnitFinalizer {
        public TUnitFinalizer() {
            System.AppDomain.CurrentDomain.ProcessExit += ProcessExit;
        }

        private void ProcessExit(object Sender, System.EventArgs E) {
            _FinalizeHandler handlers = Elrevia.Delphi.Units.System.OnProcessExit;
            Elrevia.Delphi.Units.System.OnProcessExit = null;
            if (handlers != null) {
                handlers();
            }
        }
    }
}
