/*
 * Defines the abstract base for objects that move component data through a TStream with a byte
 * buffer, along with a class-reference type that lets the filer type be passed around as a value.
 * The constructor stores the stream and allocates the buffer. Root, LookupRoot, Ancestor and
 * IgnoreChildren expose the state kept for streaming. Defining properties and flushing the buffer
 * are left abstract for subclasses. The object-model queries, such as class name, parent and
 * method lookup, are forwarded to TObjectHelper.
 */
namespace Elrevia.Vcl {
    using System;
    using System.ComponentModel;
    using d = System.Drawing;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security;
    using Elrevia.Delphi;


    [TUnitName("Elrevia.Vcl.Classes")]
    public abstract class TFiler
    {
        #region Instance Fields
        /// <summary>
        /// The stream being filed, assigned once by the constructor.
        /// </summary>
        internal TStream FStream;
        /// <summary>
        /// Working buffer whose length comes from the constructor's BufSize; FBufPos and FBufCount
        /// start at zero and are not changed anywhere in this class.
        /// </summary>
        internal byte[] FBuffer;
        internal int FBufPos;
        internal int FBufCount;
        internal Component FRoot;
        internal Component FLookupRoot;
        internal MarshalByRefObject FAncestor;
        internal bool FIgnoreChildren;
        #endregion Instance Fields

        #region Class Reference
        [CLSCompliant(false), ComVisible(false)]
        public class TFilerClass : ClassReference {
            /// <summary>
            /// The shared class reference, created by the static constructor below.
            /// </summary>
            public static TFilerClass Instance;

            public TFilerClass() : base() {
                FInstanceTypeHandle = typeof(TFiler).TypeHandle;
            }

            public virtual object Create(TStream Stream, int BufSize) {
                object result = Activator.CreateInstance(typeof(TFiler), new object[] { Stream, BufSize });
                return result;
            }
            /// <summary>
            /// The single shared instance is kept in Instance and built once per type load.
            /// </summary>
            static TFilerClass() {
                Instance = new TFilerClass();
                // Running TFiler's static constructor here means the Classes unit initialization
                // it triggers has happened by the time this class reference is first used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFiler).TypeHandle);
            }
        } // TFilerClass
        #endregion Class Reference

        public abstract void DefineProperty(
                [In] string Name,
                TReaderProc ReadData,
                TWriterProc WriteData,
                bool HasData);

        public abstract void DefineBinaryProperty(
                [In] string Name,
                TStreamProc ReadData,
                TStreamProc WriteData,
                bool HasData);
        public abstract void FlushBuffer();
        /// <summary>
        /// Root's setter goes through this virtual method, so a subclass can override it to add
        /// work whenever the root is assigned.
        /// </summary>
        protected internal virtual void SetRoot(Component Value) {
            this.FRoot = Value;
        }
        public TFiler(TStream Stream, int BufSize) : base(){
            FStream = Stream;
            TFiler _self = this;
            byte[] oldBuffer = _self.FBuffer;
            // A negative BufSize is clamped to zero, so -5 gives an empty buffer while 4096 gives
            // a 4096-byte one.
            int bufferLength = (BufSize < 0) ? 0 : BufSize;
            byte[] newBuffer = new byte[bufferLength];
            int copyBytes = (BufSize <= 0 || oldBuffer == null)
                          ? 0
                          : Math.Min(oldBuffer.Length, BufSize);
            if (copyBytes > 0) {
                Array.Copy(oldBuffer, newBuffer, copyBytes);
            }
            _self.FBuffer = newBuffer;
        }
        [Browsable(false)]
        public Component Root {
            get {
                return FRoot;
            }
            set {
                // Assignments are routed through SetRoot instead of writing FRoot directly, so
                // overrides take effect.
                this.SetRoot(value);
            }
        }
        [Browsable(false)]
        public Component LookupRoot {
            // Read-only here; this class provides no way to set FLookupRoot.
            get {
                return FLookupRoot;
            }
        }
        [Browsable(false)]
        public MarshalByRefObject Ancestor {
            get {
                return FAncestor;
            }
            set {
                FAncestor = value;
            }
        }
        [Browsable(false)]
        public bool IgnoreChildren {
            get {
                return FIgnoreChildren;
            }
            set {
                FIgnoreChildren = value;
            }
        }
        /// <summary>
        /// Free and ClassType hand this instance to TObjectHelper.
        /// </summary>
        public void Free() { TObjectHelper.Free(this); }
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
        /// <summary>
        /// The class-level queries take the class reference as Self instead of an instance and
        /// forward it to TObjectHelper.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(TFilerClass Self) { return TObjectHelper.ClassName(Self); }
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TFilerClass Self, [In]string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TFilerClass Self) { return TObjectHelper.ClassParent(Self); }
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(TFilerClass Self) { return TObjectHelper.ClassInfo(Self); }
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TFilerClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TFilerClass Self, [In]string AName) { return TObjectHelper.MethodAddress(Self, AName); }
        [TMethodAttribute(4u)]
        public static string MethodName(TFilerClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
        /// <summary>
        /// The instance-level helpers forward this object, plus the name or message, to
        /// TObjectHelper.
        /// </summary>
        public object FieldAddress([In]string AName) { return TObjectHelper.FieldAddress(this, AName); }
        public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
        static TFiler() {
            // Ensure dependency on 'Elrevia.Vcl.Classes' class initialization.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }
    } // TFiler
} // Elrevia.Vcl
