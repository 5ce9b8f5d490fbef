using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    #region TMonitor = class(TObject)

    [TUnitName("Elrevia.Vcl.Forms")]
    public class TMonitor
    {
        /// <summary>
        /// Native monitor handle. EnumMonitorsProc assigns it, and every geometry and Primary
        /// getter passes it to MultiMon.GetMonitorInfo.
        /// </summary>
        internal int FHandle;
        /// <summary>
        /// Zero-based position in enumeration order, equal to the list count just before this
        /// monitor was added.
        /// </summary>
        internal int FMonitorNum;
        /// <summary>
        /// Reads BoundsRect, so the value is the left edge of the full monitor rectangle, not of
        /// the work area. Each call queries the monitor info again, and nothing is cached.
        /// </summary>
        internal Int32 GetLeft()
        {
            Int32 Result;
            Result = BoundsRect.Left;
            return Result;
        }


        internal Int32 GetHeight()
        {
            Int32 Result;
            // The rectangle is read once into a local, so Bottom and Top come from the same query.
            // For example, Top 0 and Bottom 1080 give 1080.
            var _1 = BoundsRect;
            Result = _1.Bottom - _1.Top;
            return Result;
        }


        internal Int32 GetTop()
        {
            Int32 Result;
            Result = BoundsRect.Top;
            return Result;
        }


        /// <summary>
        /// Like GetHeight, it takes one snapshot of BoundsRect. For a monitor left of the primary,
        /// with Left -1920 and Right 0, the result is 1920.
        /// </summary>
        internal Int32 GetWidth()
        {
            Int32 Result;
            var _1 = BoundsRect;
            Result = _1.Right - _1.Left;
            return Result;
        }


        internal TRect GetBoundsRect()
        {
            TRect Result;
            tagMONITORINFO _1 = default(tagMONITORINFO);
            // The size field is set before the call, as the Win32 MONITORINFO structure requires.
            // GetWorkareaRect and GetPrimary repeat the same step.
            _1.cbSize = ((uint) Marshal.SizeOf(typeof(tagMONITORINFO)));
            MultiMon.GetMonitorInfo(FHandle, ref _1);
            // rcMonitor is the whole monitor area. GetWorkareaRect uses rcWork from the same
            // structure instead.
            Result = _1.rcMonitor;
            return Result;
        }


        internal TRect GetWorkareaRect()
        {
            TRect Result;
            tagMONITORINFO _1 = default(tagMONITORINFO);
            _1.cbSize = ((uint) Marshal.SizeOf(typeof(tagMONITORINFO)));
            MultiMon.GetMonitorInfo(FHandle, ref _1);
            Result = _1.rcWork;
            return Result;
        }


        internal bool GetPrimary()
        {
            bool Result;
            tagMONITORINFO _1 = default(tagMONITORINFO);
            _1.cbSize = ((uint) Marshal.SizeOf(typeof(tagMONITORINFO)));
            MultiMon.GetMonitorInfo(FHandle, ref _1);
            // Only bit 1 of dwFlags is tested. Any other bits set in the flags do not affect the
            // result.
            Result = (_1.dwFlags & 1u) != 0u;
            return Result;
        }


        /// <summary>
        /// The handle is returned exactly as stored and is never validated here.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [HMONITOR]
        public Int32 Handle
        {
            [return: HMONITOR]
            get
            {
                Int32 Result;
                Result = FHandle;
                return Result;
            }
        }


        /// <summary>
        /// MonitorNum follows the order in which the enumeration callback was invoked.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Int32 MonitorNum
        {
            get
            {
                Int32 Result;
                Result = FMonitorNum;
                return Result;
            }
        }


        [System.ComponentModel.Browsable(false)]
        public Int32 Left
        {
            get
            {
                Int32 Result = default(Int32);
                Result = GetLeft();
                return Result;
            }
        }


        [System.ComponentModel.Browsable(false)]
        public Int32 Height
        {
            get
            {
                Int32 Result = default(Int32);
                Result = GetHeight();
                return Result;
            }
        }


        [System.ComponentModel.Browsable(false)]
        public Int32 Top
        {
            get
            {
                Int32 Result = default(Int32);
                Result = GetTop();
                return Result;
            }
        }


        [System.ComponentModel.Browsable(false)]
        public Int32 Width
        {
            get
            {
                Int32 Result = default(Int32);
                Result = GetWidth();
                return Result;
            }
        }


        /// <summary>
        /// This property is the single source for Left, Top, Width and Height, so reading those
        /// four values costs four separate monitor-info queries.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TRect BoundsRect
        {
            get
            {
                TRect Result = default(TRect);
                Result = GetBoundsRect();
                return Result;
            }
        }


        [System.ComponentModel.Browsable(false)]
        public TRect WorkareaRect
        {
            get
            {
                TRect Result = default(TRect);
                Result = GetWorkareaRect();
                return Result;
            }
        }


        /// <summary>
        /// True when the primary bit is set in the monitor-info flags that GetPrimary fetches for
        /// this handle.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Primary
        {
            get
            {
                bool Result = default(bool);
                Result = GetPrimary();
                return Result;
            }
        }


        /// <summary>
        /// Release is delegated to TObjectHelper, like the other TObject-style members below.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }


        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }


        /// <summary>
        /// A static class-level method that receives the class reference as Self in place of an
        /// instance. The members that follow use the same pattern.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(MonitorClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }


        [TMethod(4u)]
        public static bool ClassNameIs(MonitorClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }


        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MonitorClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }


        [TMethod(4u)]
        public static System.Type ClassInfo(MonitorClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }


        [TMethod(4u)]
        public static bool InheritsFrom(MonitorClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }


        [TMethod(4u)]
        public static MemberInfo MethodAddress(MonitorClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }


        [TMethod(4u)]
        public static string MethodName(MonitorClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }


        /// <summary>
        /// Field lookup by name is delegated to TObjectHelper with this instance.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }


        /// <summary>
        /// Message dispatch is delegated to TObjectHelper, which receives Message by reference.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }


        /// <summary>
        /// Runs the Forms type initializer before TMonitor is first used, so the unit's setup
        /// precedes any monitor object.
        /// </summary>
        static TMonitor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
        }

        /// <summary>
        /// A monitor made with this constructor has handle 0 and number 0 until EnumMonitorsProc
        /// sets its fields.
        /// </summary>
        public TMonitor() { }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MonitorClass : ClassReference
        {
            public static MonitorClass Instance;
            public MonitorClass() { FInstanceTypeHandle = typeof(TMonitor).TypeHandle; }
            /// <summary>
            /// The shared Instance is created first, and then TMonitor's type initializer is
            /// forced, which in turn triggers Forms.
            /// </summary>
            static MonitorClass()
            {
                Instance = new MonitorClass();
                RuntimeHelpers.RunClassConstructor(typeof(TMonitor).TypeHandle);
            }
            /// <summary>
            /// Virtual, so a derived class reference can supply a different object. The base
            /// version returns a monitor with default fields.
            /// </summary>
            public virtual object CreateMonitor() { return new TMonitor(); }
        }
    }

    #endregion TMonitor = class(TObject)

    #region TEnumMonitorsRec = record

    /// <summary>
    /// Collects TMonitor objects into a caller-supplied TList, one per callback invocation.
    /// </summary>
    internal class MonitorEnumerator
    {
        public TList FList;
        /// <summary>
        /// The delegate is stored in a field, so it stays reachable for as long as this enumerator
        /// is.
        /// </summary>
        public TMonitorEnumProc FEnumProc;
        /// <summary>
        /// The list is not cleared, so monitors are appended after any existing items, and their
        /// numbers continue from the existing count.
        /// </summary>
        public MonitorEnumerator(TList List)
        {
            FList = List;
            FEnumProc = new TMonitorEnumProc(EnumMonitorsProc);
        }


        /// <summary>
        /// The dc, r and Data arguments are ignored. Only the handle is kept, and the geometry is
        /// queried again later through the handle.
        /// </summary>
        public bool EnumMonitorsProc([HMONITOR] Int32 hm, [HDC] uint dc, [In] ref TRect r, Int32 Data)
        {
            bool Result = default(bool);
            TMonitor _1 = null;
            _1 = new TMonitor();
            _1.FHandle = hm;
            // The number is read before Add. If the list already holds two entries, this monitor
            // gets MonitorNum 2 and becomes the third item.
            _1.FMonitorNum = FList.Count;
            FList.Add(_1);
            // True is returned on every call, so the callback never reports a stop condition.
            Result = true;
            return Result;
        }


        /// <summary>
        /// Releases the enumerator through TObjectHelper. The TMonitor objects in FList belong to
        /// the list, not to the enumerator.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }


        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }


        [TMethod(4u)]
        public static string ClassName(MonitorEnumeratorClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }


        [TMethod(4u)]
        public static bool ClassNameIs(MonitorEnumeratorClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }


        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MonitorEnumeratorClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }


        [TMethod(4u)]
        public static System.Type ClassInfo(MonitorEnumeratorClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }


        [TMethod(4u)]
        public static bool InheritsFrom(MonitorEnumeratorClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }


        [TMethod(4u)]
        public static MemberInfo MethodAddress(MonitorEnumeratorClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }


        [TMethod(4u)]
        public static string MethodName(MonitorEnumeratorClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }


        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }


        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }


        /// <summary>
        /// Forces the Forms type initializer before the enumerator is used, as TMonitor does.
        /// </summary>
        static MonitorEnumerator()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MonitorEnumeratorClass : ClassReference
        {
            public static MonitorEnumeratorClass Instance;
            public MonitorEnumeratorClass() { FInstanceTypeHandle = typeof(MonitorEnumerator).TypeHandle; }
            /// <summary>
            /// The shared Instance is created before MonitorEnumerator's type initializer is
            /// forced.
            /// </summary>
            static MonitorEnumeratorClass()
            {
                Instance = new MonitorEnumeratorClass();
                RuntimeHelpers.RunClassConstructor(typeof(MonitorEnumerator).TypeHandle);
            }
            /// <summary>
            /// Each call builds a new enumerator bound to the given list.
            /// </summary>
            public virtual object CreateEnumerator(TList List) { return new MonitorEnumerator(List); }
        }
    }

    #endregion TEnumMonitorsRec = record
}
