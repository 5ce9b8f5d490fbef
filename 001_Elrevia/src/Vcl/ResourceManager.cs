/*
 * Shares reference-counted resource data among graphics objects, with every step taken under a
 * monitor lock on the manager. EnterResource fetches the shared TResData held in Resources for a
 * given ResData and counts one more user. FreeResource counts one user off and removes and frees
 * the entry at zero. ChangeResource moves a TGraphicsObject from its old resource to a new one by
 * calling both of these while it already holds the lock.
 */
#pragma warning disable 109

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using TAtomicValue = global::System.Object;
    using Elrevia.Vcl.Units;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;



    internal class ResourceManager
    {

        [ComVisible(false), CLSCompliant(false)]
        public class ResourceManagerClass : Elrevia.Delphi.ClassReference
        {
            #region Metaclass creation
            public static ResourceManager.ResourceManagerClass Instance;
            /// <summary>
            /// Creating the singleton metaclass also forces ResourceManager's own static
            /// constructor to run, so the Graphics unit is initialised before either class is used.
            /// </summary>
            static ResourceManagerClass()
            {
                Instance = new ResourceManager.ResourceManagerClass();
                RuntimeHelpers.RunClassConstructor(typeof(ResourceManager).TypeHandle);
            }
            #endregion
            public ResourceManagerClass()
            {
                FInstanceTypeHandle = typeof(ResourceManager).TypeHandle;
            }

            #region VMT helpers
            public virtual object CreateInstance() => (object)new ResourceManager();
            #endregion
        }

        public TAtomicValues Resources;

        public ResourceManager()
        {
            Resources = new TAtomicValues();
        }

        /// <summary>
        /// The returned object is the instance stored in Resources, not necessarily the argument,
        /// and the caller owns one reference to it that must later go to FreeResource.
        /// </summary>
        public TResData EnterResource(TResData ResData)
        {
            Lock();
            TResData b;
            try
            {
                b = (TResData)Resources.GetAtomicValueOf((TAtomicValue)ResData);
                ++b.RefCount;
            }
            finally
            {
                Unlock();
            }
            return b;
        }

        public void ChangeResource(TGraphicsObject GraphicsObject, TResData ResData)
        {
            Lock();
            try
            {
                TResData b = GraphicsObject.FResource;
                // The new resource is entered before the old one is freed. If both are the same
                // entry with RefCount 1, it goes up to 2 and back down to 1 and survives. Freeing
                // first would drop it to 0 and destroy it.
                GraphicsObject.FResource = EnterResource(ResData);
                // Changed fires only when the stored instance differs from the old one by Equals.
                if (!GraphicsObject.FResource.Equals((object)b))
                    GraphicsObject.Changed();
                FreeResource(b);
            }
            finally
            {
                Unlock();
            }
        }

        public void FreeResource(TResData ResData)
        {
            Lock();
            try
            {
                // A count still above zero leaves the entry shared, and the early return still
                // unlocks through finally.
                --ResData.RefCount;
                if (ResData.RefCount != 0)
                    return;
                // The entry is removed from the table before it is freed, so no later lookup
                // returns a freed object.
                Resources.RemoveAtomicValueOf((TAtomicValue)ResData);
                ResData.Free();
            }
            finally
            {
                Unlock();
            }
        }

        static ResourceManager()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
        }

        /// <summary>
        /// Monitor locks are re-entrant, so ChangeResource can call EnterResource and FreeResource
        /// on the same thread while holding this lock.
        /// </summary>
        public void Lock() => Monitor.Enter(this);

        public void Unlock() => Monitor.Exit(this);

        public void Free() => TObjectHelper.Free(this);

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static string ClassName(ResourceManagerClass Self) => TObjectHelper.ClassName(Self);

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static bool ClassNameIs(ResourceManagerClass Self, string Name) => TObjectHelper.ClassNameIs(Self, Name);

        [TMethod(TMethodKinds.mkClassProcedure)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ResourceManagerClass Self) => TObjectHelper.ClassParent(Self);

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static Type ClassInfo(ResourceManagerClass Self) => TObjectHelper.ClassInfo(Self);

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static bool InheritsFrom(ResourceManagerClass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static MemberInfo MethodAddress(ResourceManagerClass Self, string AName) => TObjectHelper.MethodAddress(Self, AName);

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static string MethodName(ResourceManagerClass Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);


        public object FieldAddress(string AName) => TObjectHelper.FieldAddress(this, AName);


        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
    }
}
