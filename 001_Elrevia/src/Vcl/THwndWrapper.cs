/*
 * Wraps a window handle (Handle) and keeps an optional list of callbacks that are run with that
 * handle when CallNotifies is called. Callers add and remove callbacks through
 * RegisterFinalizeNotify and UnregisterFinalizeNotify, and the list is created only on the first
 * registration. The nested metaclass gives Delphi-style class-reference access: a shared Singleton
 * and CreateInstance for building new wrappers. The remaining instance methods and static methods
 * taking that metaclass as Self all forward to TObjectHelper.
 */
using System;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
#pragma warning disable 109
namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
    public class THwndWrapper : System.Object
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class HwndWrapperMetaclass : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// Created by the static constructor below, so it exists before any other code can read
            /// it.
            /// </summary>
            public static Elrevia.Vcl.THwndWrapper.HwndWrapperMetaclass Singleton;

            public HwndWrapperMetaclass()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.THwndWrapper).TypeHandle;
            }

            static HwndWrapperMetaclass()
            {
                Singleton = new Elrevia.Vcl.THwndWrapper.HwndWrapperMetaclass();
                // Forcing THwndWrapper's class constructor here also runs the Controls unit's
                // initialisation, so anyone using the metaclass sees that setup done first.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.THwndWrapper).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                /*var*/
                object Result = new Elrevia.Vcl.THwndWrapper();
                return Result;
            }
        }

        static THwndWrapper()
        {
            // Runs the Controls unit's class constructor before any THwndWrapper member is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }
        /// <summary>
        /// Passed unchanged to every registered callback in CallNotifies.
        /// </summary>
        public uint Handle;
        public Elrevia.Vcl.TFNWndProc FObjInstance;
        /// <summary>
        /// Stays null until the first RegisterFinalizeNotify call, so every method that reads it
        /// checks for null first.
        /// </summary>
        internal Elrevia.Vcl.TList FNotifies;
        /// <summary>
        /// Runs every callback once and then releases the list, so the callbacks fire only for the
        /// notifications registered up to this call.
        /// </summary>
        protected void CallNotifies()
        {
            if ( FNotifies != null )
            {
                {
                    /*int32*/
                    int _i_Notify
                        = 0;
                    /*int32*/
                    int _stop__i_Notify
                        = (this.FNotifies.Count - (1));
                    // The upper bound is computed once from Count before the loop. With an empty
                    // list it is -1, the test fails, no callback runs, and the list is still
                    // freed.
                    if ( _i_Notify
                        <= _stop__i_Notify )
                    {
                        // Goes from index 0 upward, so callbacks run in the order they were
                        // registered: with 3 entries, indices 0, 1, 2 are invoked and the loop
                        // stops when the index reaches 3.
                        do
                        {
                            ((Elrevia.Vcl.TFinalizeHWNDNotify)(this.FNotifies[_i_Notify])).Invoke(this.Handle);
                            _i_Notify = ((int)(_i_Notify + 1));
                        } while ( _i_Notify != _stop__i_Notify + 1 );
                    }
                }
                // FreeAndNil takes its argument by ref as object, so the list goes through a
                // temporary, and whatever FreeAndNil leaves there is written back into FNotifies.
                object __refparam0 = this.FNotifies;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __refparam0);
                this.FNotifies = (Elrevia.Vcl.TList)(__refparam0);
            }
        }
        public void RegisterFinalizeNotify(Elrevia.Vcl.TFinalizeHWNDNotify Proc)
        {
            // Creates the list on demand, so a wrapper that never registers a callback allocates
            // none.
            if ( this.FNotifies == null ) { this.FNotifies = new Elrevia.Vcl.TList(); }
            FNotifies.Add(Proc);
        }
        public void UnregisterFinalizeNotify(Elrevia.Vcl.TFinalizeHWNDNotify Proc)
        {
            // Without a list there is nothing to remove, so the call does nothing.
            if ( this.FNotifies != null )
            {
                this.FNotifies.Remove(Proc);
            }
        }
        public void Free()
        {
            global::Elrevia.Delphi.TObjectHelper.Free(this);
        }
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public global::Elrevia.Delphi.ClassReference ClassType()
        {
            return global::Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(global::Elrevia.Vcl.THwndWrapper.HwndWrapperMetaclass Self)
        {
            return global::Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(global::Elrevia.Vcl.THwndWrapper.HwndWrapperMetaclass Self, [In] string Name ) 
        {
            return global::Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static global::Elrevia.Delphi.ClassReference ClassParent(global::Elrevia.Vcl.THwndWrapper.HwndWrapperMetaclass Self)
        {
            return global::Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static global::System.Type ClassInfo(global::Elrevia.Vcl.THwndWrapper.HwndWrapperMetaclass Self)
        {
            return global::Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(global::Elrevia.Vcl.THwndWrapper.HwndWrapperMetaclass Self, global::Elrevia.Delphi.ClassReference AClass)
        {
            return global::Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(global::Elrevia.Vcl.THwndWrapper.HwndWrapperMetaclass Self, [In] string AName ) 
        {
            return global::Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(global::Elrevia.Vcl.THwndWrapper.HwndWrapperMetaclass Self, global::System.Reflection.MemberInfo ACode)
        {
            return global::Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return global::Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            global::Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
