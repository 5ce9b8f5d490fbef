/*
 * Wraps a control message so that its object payload can be read and written as a THintInfo, and
 * pairs it with a metaclass singleton that records the parent class and builds instances. A second
 * type holds a window handle and checks candidate windows against it. Static constructors on each
 * type force the related unit's class constructor to run before the type is used. Each metaclass
 * constructor creates its Instance before running the described type's class constructor.
 * TaskWindowSearch forwards its class-information and dispatch calls to TObjectHelper.
 */
#pragma warning disable 109
#pragma warning disable 618
#pragma warning disable 628
#pragma warning disable 1030
#pragma warning disable 1634
#pragma warning disable 1635
#pragma warning disable 1701
#pragma warning disable 1702
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Controls")]
    public class TCMHintInfo : TCMObjectMsg
    {
        /// <summary>
        /// Reads the inherited object slot and casts it to THintInfo, so a payload of any other
        /// type makes the cast throw. SetHintInfo stores the value back into the same slot.
        /// </summary>
        internal THintInfo GetHintInfo()
        {
            THintInfo Result = ((THintInfo)(GetLObject()));
            return Result;
        }
        internal void SetHintInfo(THintInfo Value)
        {
            SetLObject(Value);
        }
        /// <summary>
        /// HintInfo goes through the same getter and setter pair, so reads and writes share one
        /// slot in the wrapped message.
        /// </summary>
        [Browsable(true)]
        public THintInfo HintInfo
        {
            get
            {
                THintInfo Result = GetHintInfo();
                return Result;
            }
            set
            {
                SetHintInfo(value);
            }
        }
        /// <summary>
        /// Using this type first runs the Controls unit's class constructor, so that setup is
        /// finished before any message is wrapped.
        /// </summary>
        static TCMHintInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }
        public TCMHintInfo()
        {
        }
        /// <summary>
        /// Builds the wrapper around an existing message by handing it to the base constructor.
        /// </summary>
        public TCMHintInfo(TMessage Message) : base(Message)
        {
        }
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class TCMHintInfoClass : TCMObjectMsg.TCMObjectMsgClass
        {
            public static TCMHintInfo.TCMHintInfoClass Instance;
            /// <summary>
            /// Records which type this metaclass describes and links it to the base message
            /// metaclass, which forms the class-parent chain.
            /// </summary>
            public TCMHintInfoClass()
            {
                FInstanceTypeHandle = typeof(TCMHintInfo).TypeHandle;
                FClassParent = TCMObjectMsg.TCMObjectMsgClass.Instance;
            }
            /// <summary>
            /// Instance is assigned before TCMHintInfo's class constructor runs, so code reached
            /// from that constructor already sees the singleton.
            /// </summary>
            static TCMHintInfoClass()
            {
                Instance = new TCMHintInfo.TCMHintInfoClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCMHintInfo).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object Result = new TCMHintInfo();
                return Result;
            }
            /// <summary>
            /// Factory for the message-wrapping constructor; the result is typed object, so callers
            /// must cast it.
            /// </summary>
            public virtual object CreateInstance(TMessage Message)
            {
                object Result = new TCMHintInfo(Message);
                return Result;
            }
        }
    }
    internal class TaskWindowSearch
    {
        /// <summary>
        /// Handle being searched for; it must be set before CheckTaskWindow is called.
        /// </summary>
        public uint FocusWnd;
        /// <summary>
        /// Becomes true once a match is seen and is never cleared by this class, so a reused
        /// instance keeps an earlier true.
        /// </summary>
        public bool Found;
        /// <summary>
        /// Returns -1 (all bits set, read as true) for every window except FocusWnd, and 0 for that
        /// one. For example, with FocusWnd 0x1234, passing 0x1234 yields 0 and sets Found.
        /// </summary>
        public LongBool CheckTaskWindow([HWND] uint Window, int Data)
        {
            LongBool Result = ((LongBool)(-1));
            if (FocusWnd == Window)
            {
                Result = ((LongBool)(0));
                Found = true;
            }
            return Result;
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference Result = TObjectHelper.ClassType(this);
            return Result;
        }
        /// <summary>
        /// TMethod(4) members are static and take the class reference as Self instead of an
        /// instance; each one forwards to TObjectHelper.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(TaskWindowSearch.TaskWindowSearchClass Self)
        {
            string Result = TObjectHelper.ClassName(Self);
            return Result;
        }
        [TMethod(4)]
        public static bool ClassNameIs(TaskWindowSearch.TaskWindowSearchClass Self, [In] string Name)
        {
            bool Result = TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }
        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TaskWindowSearch.TaskWindowSearchClass Self)
        {
            ClassReference Result = TObjectHelper.ClassParent(Self);
            return Result;
        }
        [TMethod(4)]
        public static Type ClassInfo(TaskWindowSearch.TaskWindowSearchClass Self)
        {
            Type Result = TObjectHelper.ClassInfo(Self);
            return Result;
        }
        [TMethod(4)]
        public static bool InheritsFrom(TaskWindowSearch.TaskWindowSearchClass Self, ClassReference AClass)
        {
            bool Result = TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }
        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(TaskWindowSearch.TaskWindowSearchClass Self, [In] string AName)
        {
            System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }
        [TMethod(4)]
        public static string MethodName(TaskWindowSearch.TaskWindowSearchClass Self, System.Reflection.MemberInfo ACode)
        {
            string Result = TObjectHelper.MethodName(Self, ACode);
            return Result;
        }
        public System.Object FieldAddress([In] string AName)
        {
            System.Object Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
        public void Dispatch(ref System.Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Runs the Forms unit's class constructor before this type is used.
        /// </summary>
        static TaskWindowSearch()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
        }
        public TaskWindowSearch()
        {
        }
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class TaskWindowSearchClass : ClassReference
        {
            public static TaskWindowSearch.TaskWindowSearchClass Instance;
            /// <summary>
            /// Unlike TCMHintInfoClass, this constructor sets no FClassParent.
            /// </summary>
            public TaskWindowSearchClass()
            {
                FInstanceTypeHandle = typeof(TaskWindowSearch).TypeHandle;
            }
            static TaskWindowSearchClass()
            {
                Instance = new TaskWindowSearch.TaskWindowSearchClass();
                RuntimeHelpers.RunClassConstructor(typeof(TaskWindowSearch).TypeHandle);
            }
            /// <summary>
            /// Only a parameterless factory exists here, matching the single parameterless
            /// constructor of TaskWindowSearch.
            /// </summary>
            public virtual object CreateInstance()
            {
                object Result = new TaskWindowSearch();
                return Result;
            }
        }
    }
}
#pragma warning restore 1701, 1702
