/*
 * Keeps one help manager, created on first request, and hands it out as the help-system interface,
 * next to resource keys for help messages. The static constructor first makes the listed units
 * initialize, Contnrs among them, and then runs the empty Initialize hook. GetHelpSystem goes
 * through EnsureHelpManager, which creates a HelpManager2 only when the field is still null, so
 * later calls get the same instance.
 */
namespace Elrevia.Vcl.Units
{
    public sealed class HelpIntfs
    {
        /// <summary>
        /// Null until EnsureHelpManager first runs, then reused by every later GetHelpSystem call.
        /// </summary>
        internal static HelpManager2 HelpManager;

        /// <summary>
        /// Each constant holds a lookup key made of the unit name, a colon and the message name,
        /// not the message text itself; the attribute marks it as a resource key.
        /// </summary>
        [global::Elrevia.Delphi.TResourceKeyString()]
        public const string hNoTableOfContents = "Elrevia.Vcl.HelpIntfs:hNoTableOfContents";

        [global::Elrevia.Delphi.TResourceKeyString()]
        public const string hNothingFound = "Elrevia.Vcl.HelpIntfs:hNothingFound";

        [global::Elrevia.Delphi.TResourceKeyString()]
        public const string hNoContext = "Elrevia.Vcl.HelpIntfs:hNoContext";

        [global::Elrevia.Delphi.TResourceKeyString()]
        public const string hNoContextFound = "Elrevia.Vcl.HelpIntfs:hNoContextFound";

        [global::Elrevia.Delphi.TResourceKeyString()]
        public const string hNoTopics = "Elrevia.Vcl.HelpIntfs:hNoTopics";

        static HelpIntfs()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
            Initialize();
        }

        internal static void EnsureHelpManager()
        {
            if (HelpManager == null)
            {
                HelpManager = new HelpManager2();
            }
        }

        public static bool GetHelpSystem(out IHelpSystem System)
        {
            EnsureHelpManager();

            System = HelpManager;
            // EnsureHelpManager has just filled the field if it was null, so the out parameter
            // receives the shared manager and this returns true.
            return System != null;
        }

        public static void Initialize()
        {
        }

        private static class THISMODULE
        {
            public static IHelpSelector IHelpSelector;
            public static IHelpSelector2 IHelpSelector2;
            public static IHelpSystem IHelpSystem;
            public static IHelpSystem2 IHelpSystem2;
            public static ICustomHelpViewer ICustomHelpViewer;
            public static IExtendedHelpViewer IExtendedHelpViewer;
            public static ISpecialWinHelpViewer ISpecialWinHelpViewer;
            public static IHelpSystemFlags IHelpSystemFlags;
            public static IHelpManager IHelpManager;
            public static EHelpSystemException EHelpSystemException;
        }
    }
}
