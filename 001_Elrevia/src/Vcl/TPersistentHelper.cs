/*
 * Provides default persistence behaviour as static methods that take Self, plus instance methods
 * that forward to them. Persistent converts an object through TypedConversion to an
 * IPersistentObject, choosing TComponentHelper for components. Calls such as GetOwner and
 * GetNamePath therefore reach whatever implementation that conversion returns. Assign hands the
 * work to the source's AssignTo; the default AssignTo and a null source both end in AssignError,
 * which throws EConvertError.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The persistent behaviour of any object. Objects that implement IPersistentObject get their
    /// own overrides called back; every other object gets these defaults through a helper instance.
    /// </summary>
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    [TUnitNameAttribute("Elrevia.Vcl.Classes")]
    [TClassHelperAttribute(typeof(object), typeof(IPersistentObject))]
    public class TPersistentHelper : TClassHelperBase, IPersistentObject
    {
        internal static IPersistentObject Persistent(object Instance)
        {
            // A component without its own implementation gets the component defaults.
            Type LHelper = (Instance is System.ComponentModel.Component) ? typeof(TComponentHelper) : typeof(TPersistentHelper);
            // A conversion result that is not an IPersistentObject comes back as null.
            return Elrevia.Delphi.Units.System.TypedConversion(Instance, LHelper) as IPersistentObject;
        }

        [TMethodAttribute(41u)]
        public static object Create(object Self)
        {
            // Returns Self; no new object is made.
            return Self;
        }

        [TMethodAttribute(33u)]
        public static void Assign(object Self, MarshalByRefObject Source)
        {
            // The source decides whether it can copy itself into Self; with no source Self reports it.
            if (Source != null)
                Persistent(Source).AssignTo(Self as MarshalByRefObject);
            else
                AssignError(Self, null);
        }

        [TMethodAttribute(33u)]
        public static void AssignTo(object Self, MarshalByRefObject Dest)
        {
            // The default refuses: the error names Self as the source and Dest's class as the
            // target.
            AssignError(Dest, Self);
        }

        [TMethodAttribute(32u)]
        public static void AssignError(object Self, object Source)
        {
            // A null source is named "nil", so Assign(null) reports "nil" as the source and Self's
            // class as the target.
            string SourceName = (Source != null) ? TObjectHelper.ClassName(TObjectHelper.ClassType(Source)) : "nil";
            // This method always throws. The source name and Self's class name fill the
            // SAssignError text.
            throw new EConvertError(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), RTLConsts.SAssignError), new object[] { SourceName, TObjectHelper.ClassName(TObjectHelper.ClassType(Self)) }));
        }

        /// <summary>
        /// By default no extra properties are defined for the filer.
        /// </summary>
        [TMethodAttribute(33u)]
        public static void DefineProperties(object Self, TFiler Filer)
        {
        }

        [TMethodAttribute(33u)]
        public static MarshalByRefObject GetOwner(object Self)
        {
            // No owner by default, which ends the owner walk in GetNamePath and GetRootDesigner.
            return null;
        }

        [TMethodAttribute(33u)]
        public static string GetNamePath(object Self)
        {
            // The owner's path, when there is one, leads the class name: "Form1.TFont".
            string Result = TObjectHelper.ClassName(TObjectHelper.ClassType(Self));
            // Each owner's path is found the same way, so the walk climbs the owner chain. An
            // owner that returns an empty path leaves just the class name.
            MarshalByRefObject LOwner = Persistent(Self).GetOwner();
            if (LOwner != null)
            {
                string S = Persistent(LOwner).GetNamePath();
                if (!string.IsNullOrEmpty(S))
                    Result = S + "." + Result;
            }
            return Result;
        }

        [TMethodAttribute(33u)]
        public static IDesignerNotify GetRootDesigner(object Self)
        {
            // The request passes up the owner chain until an owner answers. With no owner the
            // result is null.
            MarshalByRefObject LOwner = Persistent(Self).GetOwner();
            return (LOwner != null) ? Persistent(LOwner).GetRootDesigner() : null;
        }

        #region Helper Methods
        /// <summary>
        /// The instance methods forward to the static versions, passing FInstance as Self.
        /// </summary>
        [TMethodAttribute(129u)]
        public void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(FInstance, Source); }

        [TMethodAttribute(129u)]
        public void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(FInstance, Dest); }

        [TMethodAttribute(129u)]
        public void DefineProperties(TFiler Filer) { TPersistentHelper.DefineProperties(FInstance, Filer); }

        [TMethodAttribute(129u)]
        public MarshalByRefObject GetOwner() { return TPersistentHelper.GetOwner(FInstance); }

        [TMethodAttribute(129u)]
        public string GetNamePath() { return TPersistentHelper.GetNamePath(FInstance); }

        [TMethodAttribute(129u)]
        public IDesignerNotify GetRootDesigner() { return TPersistentHelper.GetRootDesigner(FInstance); }
        #endregion
    }
}
