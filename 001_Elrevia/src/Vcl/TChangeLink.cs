/*
 * Connects one change handler to an image list. Change passes the Sender list to the stored
 * OnChange handler, and Dispose uses that same Sender to unregister the link from the list once.
 * The getter, setter and event accessors all share one handler slot. The remaining members forward
 * class-level queries to TObjectHelper, and the nested TChangeLinkMeta serves as a class reference
 * whose Create makes new links.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [TUnitName("Elrevia.Vcl.ImgList")]
    public class TChangeLink : IDisposable
    {
        /// <summary>
        /// The image list this link belongs to; it is passed to the handler as the sender, and
        /// Dispose unregisters from it when it is set.
        /// </summary>
        internal TCustomImageList FSender;
        /// <summary>
        /// Holds one handler at most, not a multicast list; the event's add accessor overwrites it.
        /// </summary>
        internal TNotifyEvent FOnChange;
        /// <summary>
        /// Stays false until the first Dispose, so later calls neither unregister again nor touch
        /// Sender.
        /// </summary>
        protected internal bool Disposed_ = false;

        public virtual void Dispose()
        {
            if (!(this.Disposed_))
            {
                // With no Sender there is nothing to unregister, but the link is still marked
                // disposed.
                if (!(null == (object) this.Sender))
                {
                    this.Sender.UnRegisterChanges(this);
                }
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Reads the handler through the synchronized getter and does nothing when none is set.
        /// </summary>
        public virtual void Change()
        {
            if (null != this.get_OnChange())
            {
                this.get_OnChange()(this.Sender);
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so these accessors and the event accessors cannot
        /// interleave on one link.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            TNotifyEvent ret = this.FOnChange;
            return ret;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            this.FOnChange = Value;
        }

        [System.ComponentModel.Browsable(false)]
        public event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Assigns rather than combines, so adding a second handler silently drops the
                // first.
                this.set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Compares references, so only the very delegate object that was stored clears the
                // slot; any other value leaves the current handler in place.
                if ((object) this.get_OnChange() == (object) value)
                {
                    this.set_OnChange(null);
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TCustomImageList Sender
        {
            get
            {
                TCustomImageList ret = this.FSender;
                return ret;
            }
            set
            {
                this.FSender = value;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static string ClassName(TChangeLinkMeta Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static bool ClassNameIs(TChangeLinkMeta Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(TMethodKinds.mkClassProcedure)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TChangeLinkMeta Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static Type ClassInfo(TChangeLinkMeta Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static bool InheritsFrom(TChangeLinkMeta Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static System.Reflection.MemberInfo MethodAddress(TChangeLinkMeta Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMethodKinds.mkClassProcedure)]
        public static string MethodName(TChangeLinkMeta Self, System.Reflection.MemberInfo ACode)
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
        /// Runs the ImgList unit's static initialization before this class is first used.
        /// </summary>
        static TChangeLink()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
        }

        public TChangeLink()
        {
        }

        [ComVisible(false), CLSCompliant(false)]
        public class TChangeLinkMeta : ClassReference
        {
            public static TChangeLinkMeta Instance;

            public TChangeLinkMeta()
            {
                this.FInstanceTypeHandle = typeof(TChangeLink).TypeHandle;
            }

            static TChangeLinkMeta()
            {
                // Builds the shared Instance before TChangeLink's static constructor is forced, so
                // it already exists when that constructor runs.
                Instance = new TChangeLinkMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TChangeLink).TypeHandle);
            }

            /// <summary>
            /// Hides the base Create with new, so it only runs when called through a
            /// TChangeLinkMeta reference.
            /// </summary>
            public virtual new object Create()
            {
                object ret = new TChangeLink();
                return ret;
            }
        }
    }
}
