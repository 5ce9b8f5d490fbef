/*
 * A many-readers, one-writer lock that implements IReadWriteSync on top of
 * System.Threading.ReaderWriterLock. BeginRead and EndRead wrap the reader lock, and BeginWrite
 * and EndWrite wrap the writer lock. Each Begin call must be matched by its End call on the same
 * thread, because ReaderWriterLock tracks ownership per thread. RevisionLevel exposes the lock's
 * writer sequence number. The class also carries the same object-style helpers and nested
 * metaclass pattern as the variant exceptions, with the SysUtils unit in place of Variants.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.SysUtils")]
    public class TMultiReadExclusiveWriteSynchronizer : IReadWriteSync
    {
        /// <summary>
        /// The single lock behind every Begin and End call; it is created in the constructor and
        /// never replaced here.
        /// </summary>
        internal ReaderWriterLock FReaderWriterLock;

        /// <summary>
        /// Returns the ReaderWriterLock's writer sequence number. Two readings that differ mean
        /// writer lock activity happened between them.
        /// </summary>
        internal int GetRevisionLevel()
        {
            return FReaderWriterLock.WriterSeqNum;
        }

        public TMultiReadExclusiveWriteSynchronizer()
        {
            FReaderWriterLock = new ReaderWriterLock();
        }

        /// <summary>
        /// Waits with no timeout (-1) until a reader lock is granted; several threads can hold
        /// reader locks at once.
        /// </summary>
        public void BeginRead()
        {
            FReaderWriterLock.AcquireReaderLock(-1);
        }

        /// <summary>
        /// Must be called on the thread that called BeginRead, once for each BeginRead.
        /// </summary>
        public void EndRead()
        {
            FReaderWriterLock.ReleaseReaderLock();
        }

        /// <summary>
        /// Waits with no timeout, so the call either returns with the writer lock held or throws.
        /// Whenever it returns, IsWriterLockHeld is therefore true. A thread that holds only a
        /// reader lock should not call this, because the writer waits for all readers, including
        /// itself.
        /// </summary>
        public bool BeginWrite()
        {
            FReaderWriterLock.AcquireWriterLock(-1);
            return FReaderWriterLock.IsWriterLockHeld;
        }

        /// <summary>
        /// Releases one level of the writer lock and must run on the thread that called BeginWrite.
        /// </summary>
        public void EndWrite()
        {
            FReaderWriterLock.ReleaseWriterLock();
        }

        [Browsable(false)]
        public int RevisionLevel
        {
            get { return GetRevisionLevel(); }
        }
        #region TObject-like access

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// As in the exception classes, static methods that take the metaclass as Self act as class
        /// methods.
        /// </summary>
        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static string ClassName(TMultiReadExclusiveWriteSynchronizerClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static bool ClassNameIs(TMultiReadExclusiveWriteSynchronizerClass Self,
            [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(TMultiReadExclusiveWriteSynchronizerClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static Type ClassInfo(TMultiReadExclusiveWriteSynchronizerClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static bool InheritsFrom(TMultiReadExclusiveWriteSynchronizerClass Self,
            ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static System.Reflection.MemberInfo MethodAddress(TMultiReadExclusiveWriteSynchronizerClass Self,
            [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(TMethodKinds.mkClassProcedure)]
        public static string MethodName(TMultiReadExclusiveWriteSynchronizerClass Self,
            System.Reflection.MemberInfo ACode)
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

        #endregion TObject-like access

        /// <summary>
        /// Runs the SysUtils unit class's static constructor before first use of this type.
        /// </summary>
        static TMultiReadExclusiveWriteSynchronizer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
        }

        #region TClass related methods & types

        /// <summary>
        /// Metaclass for this class. It sets only the instance type handle, with no FClassParent,
        /// and offers only the parameterless CreateInstance, since the class has only a
        /// parameterless constructor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class TMultiReadExclusiveWriteSynchronizerClass : ClassReference
        {
            public static TMultiReadExclusiveWriteSynchronizerClass Instance;
            
            public TMultiReadExclusiveWriteSynchronizerClass()
            {
                this.FInstanceTypeHandle = typeof(TMultiReadExclusiveWriteSynchronizer).TypeHandle;
            }
            
            static TMultiReadExclusiveWriteSynchronizerClass()
            {
                // Instance is assigned before the synchronizer's static constructor is forced,
                // which in turn initialises the SysUtils unit.
                Instance = new TMultiReadExclusiveWriteSynchronizerClass();
                RuntimeHelpers.RunClassConstructor(typeof(TMultiReadExclusiveWriteSynchronizer).TypeHandle);
            }
            
            public virtual object
                CreateInstance()
            {
                return new TMultiReadExclusiveWriteSynchronizer();
            }
            

        }

        #endregion TClass related methods & types

    }


}
