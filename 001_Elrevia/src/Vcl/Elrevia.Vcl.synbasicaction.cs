/*
 * Defines an action object that holds an execute handler and an update handler, the link objects
 * that attach clients to such an action, and a component error exception, each paired with a
 * nested class-reference type that creates instances through that reference. A TBasicAction keeps
 * its links in FClients. A link joins through SetAction, which calls RegisterChanges, and leaves
 * through UnRegisterChanges, and both ends keep the link's FAction field in step with its place in
 * that list. Assigning OnExecute on the action pushes the handler to every registered link before
 * storing it and raising the action's change handler. Running a link forwards to the action after
 * recording the invoking component in ActionComponent, and Notification drops that reference when
 * told the component is being removed. Most other members forward to shared helper classes,
 * passing the instance or the class reference explicitly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Most component and persistence members below forward to TComponentHelper or a similar
    /// helper, with this instance as the first argument. The class itself holds only the action
    /// state: the invoking component, three handlers, the link list and a disposal flag.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false), TUnitName("Elrevia.Vcl.Classes"), System.ComponentModel.Design.Serialization.RootDesignerSerializerAttribute("", "", false)]
    public class TBasicAction : System.ComponentModel.Component, IDisposable, IPersistentObject, IComponentHost
    {
        /// <summary>
        /// Class-reference type for TBasicAction. It records the outer type's handle so that this
        /// object stands for that class, and its virtual Create builds a TBasicAction for a given
        /// owner.
        /// </summary>
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TBasicActionClass : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// Shared reference, assigned once in the static constructor below. The static
            /// TBasicAction methods that take a Self parameter expect a reference of this type.
            /// </summary>
            public static TBasicAction.TBasicActionClass Instance;

            public TBasicActionClass()
            {
                // Stores TBasicAction's type handle in the field inherited from ClassReference,
                // which ties this reference to that type.
                FInstanceTypeHandle = typeof(TBasicAction).TypeHandle;
            }
			
			/// <summary>
			/// Creates the single shared instance held in Instance, then forces TBasicAction's own
			/// static initialisation to run.
			/// </summary>
			static TBasicActionClass()
		    {
		        Instance = new TBasicAction.TBasicActionClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBasicAction).TypeHandle);
			}
		
            public virtual object Create(System.ComponentModel.Component AOwner)
            {
                // Passes AOwner straight to the TBasicAction constructor, which calls
                // TComponentHelper.Create and then starts an empty link list.
                object __result = new TBasicAction(AOwner);
                return __result;
			}
			
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				// Forwards to TComponentHelper with this class reference as the subject rather
				// than with an instance.
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
        }
		
		/// <summary>
		/// Component that last invoked the action through a link. It is set through
		/// SetActionComponent so that free-notification registration follows the value, and
		/// Notification clears it when that component is removed.
		/// </summary>
		internal System.ComponentModel.Component FActionComponent;
		
		/// <summary>
		/// Single handler raised by Change. The OnChange event accessors store one delegate here
		/// rather than combining delegates.
		/// </summary>
		internal TNotifyEvent FOnChange;
		
		/// <summary>
		/// Handler run by Execute. Assign it through SetOnExecute so that registered links receive
		/// the same handler.
		/// </summary>
		internal TNotifyEvent FOnExecute;
		
		/// <summary>
		/// Handler run by Update. Unlike OnExecute, setting this handler is not pushed to the
		/// links.
		/// </summary>
		internal TNotifyEvent FOnUpdate;
		
		/// <summary>
		/// Registered TBasicActionLink objects, in registration order. The list is created in the
		/// constructor and released in Dispose, and while a link is listed its FAction points back
		/// at this action.
		/// </summary>
		protected internal TList FClients;
		
		/// <summary>
		/// Set at the end of the first Dispose, so later calls do nothing.
		/// </summary>
		protected internal bool Disposed_;

        /// <summary>
        /// Does nothing when the value is unchanged, so setting the same component twice does not
        /// request a second free notification. Otherwise the old component's notification is
        /// removed before the field changes, and the new one is requested afterwards. A null on
        /// either side skips that half.
        /// </summary>
        internal void SetActionComponent([In] System.ComponentModel.Component Value)
		{
			if ((!object.Equals(FActionComponent, Value)))
			{
				if ((FActionComponent != null))
				{
					TComponentHelper.RemoveFreeNotification(FActionComponent, this);
				}
				FActionComponent = Value;
				if ((FActionComponent != null))
				{
					TComponentHelper.FreeNotification(FActionComponent, this);
				}
			}
		}
		
		/// <summary>
		/// Raises the change handler with the action as sender. SetOnExecute calls this after
		/// storing the new handler, so a listener that reads OnExecute sees the new value.
		/// </summary>
		protected internal virtual void Change()
		{
			if ((FOnChange != null))
			{
				FOnChange(this);
			}
		}
		
		/// <summary>
		/// Pushes the handler to every registered link first, then stores it on the action, then
		/// raises Change. The base link's SetOnExecute is empty, so only link subclasses that
		/// override it react.
		/// </summary>
		protected internal virtual void SetOnExecute(TNotifyEvent Value)
		{
			{
				int _CLY_for_i_ = default(int);
				// This is a counted loop over indexes 0 to Count - 1, written as a do-while: the
				// upper bound is raised by one, and the loop stops when the index reaches it. With
				// 3 links the bound goes from 2 to 3, and indexes 0, 1 and 2 are visited. With no
				// links the bound is -1, the guard fails and the body never runs.
				int _CLY_for_to_ = (FClients.Count - 1);
				_CLY_for_i_ = 0;
				if ((_CLY_for_i_ <= _CLY_for_to_))
				{
					_CLY_for_to_ = (_CLY_for_to_ + 1);
					do
					{
						(((TBasicActionLink) (FClients[_CLY_for_i_]))).SetOnExecute(Value);
						_CLY_for_i_ = (_CLY_for_i_ + 1);
					} while (_CLY_for_i_ != _CLY_for_to_);
				}
			}
			FOnExecute = Value;
			Change();
		}
		
		/// <summary>
		/// Synchronized instance methods lock on the action itself. These accessors therefore
		/// serialize with the other synchronized accessors and event methods of the same instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnChange()
		{
			TNotifyEvent __result;
			__result = FOnChange;
			return __result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}
		
		/// <summary>
		/// Single-cast event. Add replaces whatever handler is stored, and remove clears it only
		/// when the handler passed is the stored one. After adding A and then B, only B runs, and
		/// removing A then leaves B in place.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		protected internal event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((get_OnChange() == value))
				{
					set_OnChange(null);
				}
			}
		}
		
		/// <summary>
		/// TComponentHelper handles the notification first. The method then drops ActionComponent
		/// when the removed component is the recorded one, so the action keeps no reference to a
		/// component that is going away. Other operations, or removal of a different component,
		/// leave the reference set.
		/// </summary>
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (((Operation == TOperation.opRemove) && (object.Equals(AComponent, ActionComponent))))
			{
				FActionComponent = null;
			}
		}
		
		/// <summary>
		/// Explicit interface members such as this one forward to the protected virtual method, so
		/// a subclass override is reached even when the caller holds only the interface.
		/// </summary>
		void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			Notification(AComponent, Operation);
		}
		
		/// <summary>
		/// Gives direct access to the link list. The setter swaps the list reference without
		/// touching the FAction field of links in either list.
		/// </summary>
		protected internal TList Clients
		{
			get
			{
				TList __result;
					__result = FClients;
				return __result;
			}
			set
			{
				FClients = value;
			}
		}
		
		/// <summary>
		/// TComponentHelper.Create runs before the list is made, so FClients is still null during
		/// that call.
		/// </summary>
		public TBasicAction(System.ComponentModel.Component AOwner)
		{			
			TComponentHelper.Create(this, AOwner);
			FClients = new TList();
		}
		
		/// <summary>
		/// Runs once. The base component is disposed, the free notification on ActionComponent is
		/// withdrawn, and every registered link is unregistered, which sets each link's FAction to
		/// null. Only then is the list released and the flag set.
		/// </summary>
		public virtual void Dispose()
		{
			if ((!Disposed_))
			{
				base.Dispose();
				if ((ActionComponent != null))
				{
					TComponentHelper.RemoveFreeNotification(ActionComponent, this);
				}
				if ((FClients != null))
				{
					// Takes the last entry each time. UnRegisterChanges removes the first equal
					// entry it finds, and the last entry is always present, so each pass shrinks
					// the list by one and the loop ends. With links A, B and C, the passes remove
					// C, then B, then A.
					while ((FClients.Count > 0))
					{
						UnRegisterChanges(((TBasicActionLink) (FClients.Last())));
					}
				}
				// A ref argument must have the parameter's exact type. The list therefore goes
				// through an object local, and whatever FreeAndNil leaves there is cast back into
				// FClients.
				object __temp = FClients;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __temp);
				FClients = ((TList) (__temp));
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// The base action claims no target. UpdateTarget and ExecuteTarget below are likewise
		/// empty, left for subclasses that handle targets to override.
		/// </summary>
		public virtual bool HandlesTarget(object Target)
		{
			bool __result;
			__result = false;
			return __result;
		}
		
		public virtual void UpdateTarget(object Target)
		{
		}
		
		public virtual void ExecuteTarget(object Target)
		{
		}
		
		/// <summary>
		/// Returns true when a handler was assigned and has run, and false when there is none. If
		/// the handler throws, the exception propagates and no result is returned.
		/// </summary>
		public virtual bool Execute()
		{
			bool __result;
			if ((FOnExecute != null))
			{
				FOnExecute(this);
				__result = true;
			}
			else
			{
				__result = false;
			}
			return __result;
		}
		
		/// <summary>
		/// Points the link back at this action and appends it. No check for an existing entry is
		/// made, so two calls list the link twice. The link's SetAction makes no call when the
		/// action is unchanged.
		/// </summary>
		public void RegisterChanges(TBasicActionLink Value)
		{
			Value.FAction = this;
			FClients.Add(Value);
		}
		
		/// <summary>
		/// Removes only the first entry equal to Value and clears that link's FAction. If Value is
		/// not listed, nothing changes, including its FAction. The method uses the same do-while
		/// index loop as SetOnExecute, and the break exits right after the deletion, so no index is
		/// read after the list has shifted.
		/// </summary>
		public void UnRegisterChanges(TBasicActionLink Value)
		{
			{
				int _CLY_for_i_ = default(int);
				int _CLY_for_to_ = (FClients.Count - 1);
				_CLY_for_i_ = 0;
				if ((_CLY_for_i_ <= _CLY_for_to_))
				{
					_CLY_for_to_ = (_CLY_for_to_ + 1);
					do
					{
						if (object.Equals(FClients[_CLY_for_i_], Value))
						{
							Value.FAction = null;
							FClients.Delete(_CLY_for_i_);
							break;
						}
						_CLY_for_i_ = (_CLY_for_i_ + 1);
					} while (_CLY_for_i_ != _CLY_for_to_);
				}
			}
		}
		
		/// <summary>
		/// Same contract as Execute, for the update handler: returns true if OnUpdate was assigned
		/// and ran, and false otherwise.
		/// </summary>
		public virtual bool Update()
		{
			bool __result;
			if ((FOnUpdate != null))
			{
				FOnUpdate(this);
				__result = true;
			}
			else
			{
				__result = false;
			}
			return __result;
		}

        /// <summary>
        /// Setting goes through SetActionComponent so that free notifications follow the value.
        /// Reading returns the stored field directly.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.ComponentModel.Component ActionComponent
		{
			get
			{
				System.ComponentModel.Component __result;
				__result = FActionComponent;
				return __result;
			}
			[param: In()]
			set
			{
				SetActionComponent(value);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExecute()
		{
			TNotifyEvent __result;
			__result = FOnExecute;
			return __result;
		}
		
		/// <summary>
		/// Setting OnExecute, directly or through the event's add, always runs SetOnExecute. Links
		/// are therefore updated and Change fires each time, even when the same handler is assigned
		/// again.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExecute(TNotifyEvent Value)
		{
			SetOnExecute(Value);
		}
		
		/// <summary>
		/// Same single-cast rules as OnChange. Removing the stored handler sets it to null, and
		/// that null is also pushed to every link.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent OnExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnExecute(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((get_OnExecute() == value))
				{
					set_OnExecute(null);
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnUpdate()
		{
			TNotifyEvent __result;
			__result = FOnUpdate;
			return __result;
		}
		
		/// <summary>
		/// Only stores the handler. No link is told, and Change is not raised.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdate(TNotifyEvent Value)
		{
			FOnUpdate = Value;
		}
		
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent OnUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnUpdate(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((get_OnUpdate() == value))
				{
					set_OnUpdate(null);
				}
			}
		}

        /// <summary>
        /// Name, Tag and the lifecycle members that follow forward to TComponentHelper with this
        /// instance. The get_Name and set_Name pair is marked SpecialName and routes through
        /// GetName and the virtual SetName, so an override of SetName also governs set_Name and the
        /// IComponentHost rename path.
        /// </summary>
        [return: TComponentName()]
        protected internal string GetName()
        {
            string __result;
            __result = TComponentHelper.GetName(this);
            return __result;
        }

        [return: TComponentName()]
        [System.Runtime.CompilerServices.SpecialName]
        public string get_Name()
        {
            string __result;
            __result = GetName();
            return __result;
        }

        protected internal virtual void SetName([In, TComponentName()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

        void IComponentHost.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        [System.Runtime.CompilerServices.SpecialName]
		public void set_Name([In(), TComponentName()] string NewName)
		{
			SetName(NewName);
		}
		
		/// <summary>
		/// Leaves to TComponentHelper the decision whether Name is written out.
		/// </summary>
		public bool stored_Name()
		{
			bool __result;
			__result = TComponentHelper.stored_Name(this);
			return __result;
		}
		
		[return: Variant()]
		protected internal object GetTag()
		{
			object __result;
			__result = TComponentHelper.GetTag(this);
			return __result;
		}
		
		/// <summary>
		/// Reads and writes go through GetTag and SetTag, both of which delegate to
		/// TComponentHelper. This class has no field of its own for the tag.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[Variant()]
		public object Tag
		{
			[return: Variant()]
			get
			{
				object __result;
				__result = GetTag();
				return __result;
			}
			[param: Variant()]
			set
			{
				SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant()] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In, TComponentName()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		/// <summary>
		/// DefineProperties, GetChildren, GetChildOwner, GetChildParent and GetOwner share one
		/// shape: a protected virtual method calling the helper, plus an explicit interface member
		/// that forwards to it.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistentObject.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void IComponentHost.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			GetChildren(Proc, Root);
		}
		
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			System.ComponentModel.Component __result;
			__result = TComponentHelper.GetChildOwner(this);
			return __result;
		}
		
		System.ComponentModel.Component IComponentHost.GetChildOwner()
		{
			System.ComponentModel.Component __result;
			__result = GetChildOwner();
			return __result;
		}
		
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			System.ComponentModel.Component __result;
			__result = TComponentHelper.GetChildParent(this);
			return __result;
		}
		
		System.ComponentModel.Component IComponentHost.GetChildParent()
		{
			System.ComponentModel.Component __result;
			__result = GetChildParent();
			return __result;
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			System.MarshalByRefObject __result;
			__result = TComponentHelper.GetOwner(this);
			return __result;
		}
		
		System.MarshalByRefObject IPersistentObject.GetOwner()
		{
			System.MarshalByRefObject __result;
			__result = GetOwner();
			return __result;
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			TComponentSite __result;
			__result = TComponentHelper.GetSiteObject(this);
			return __result;
		}
		
		/// <summary>
		/// Passes this instance to the helper along with the event sender and arguments, in the
		/// standard EventHandler shape.
		/// </summary>
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		
		void IComponentHost.Loaded()
		{
			Loaded();
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void IComponentHost.PaletteCreated()
		{
			PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void IComponentHost.ReadState(TReader Reader)
		{
			ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// SetChildren carries a default-value attribute of true in metadata. Both values are
		/// passed unchanged to the helper.
		/// </summary>
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }
		
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		
		void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void IComponentHost.Updating()
		{
			Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void IComponentHost.Updated()
		{
			Updated();
		}
		
		/// <summary>
		/// The three Validate methods are virtual so that subclasses can add checks. The base
		/// versions leave all checking to TComponentHelper.
		/// </summary>
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void IComponentHost.WriteState(TWriter Writer)
		{
			WriteState(Writer);
		}
		
		/// <summary>
		/// The public component operations from here down to SetSubComponent forward to
		/// TComponentHelper with this instance and return its result unchanged.
		/// </summary>
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		
		/// <summary>
		/// Virtual, so a subclass can change how an action passed in is handled. The base version
		/// returns the helper's result.
		/// </summary>
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			bool __result;
			__result = TComponentHelper.ExecuteAction(this, Action);
			return __result;
		}
		
		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			System.ComponentModel.Component __result;
			__result = TComponentHelper.FindComponent(this, AName);
			return __result;
		}
		
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public TComponentEnumerator GetEnumerator()
		{
			TComponentEnumerator __result;
			__result = TComponentHelper.GetEnumerator(this);
			return __result;
		}
		
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			System.ComponentModel.Component __result;
			__result = TComponentHelper.GetParentComponent(this);
			return __result;
		}
		
		public virtual string GetNamePath()
		{
			string __result;
			__result = TComponentHelper.GetNamePath(this);
			return __result;
		}
		
		public virtual bool HasParent()
		{
			bool __result;
			__result = TComponentHelper.HasParent(this);
			return __result;
		}
		
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		
		public virtual bool UpdateAction(TBasicAction Action)
		{
			bool __result;
			__result = TComponentHelper.UpdateAction(this, Action);
			return __result;
		}
		
		public bool IsImplementorOf([In(), IInterface()] object I)
		{
			bool __result;
			__result = TComponentHelper.IsImplementorOf(this, I);
			return __result;
		}
		
		public bool ReferenceInterface([In(), IInterface()] object I, TOperation Operation)
		{
			bool __result;
			__result = TComponentHelper.ReferenceInterface(this, I, Operation);
			return __result;
		}

        /// <summary>
        /// Static forms that take the component explicitly, so they can be called without a
        /// TBasicAction instance.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
		
		/// <summary>
		/// Assign, AssignTo and GetRootDesigner forward to TPersistentHelper rather than
		/// TComponentHelper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify __result;
			__result = TPersistentHelper.GetRootDesigner(this);
			return __result;
		}
		
		/// <summary>
		/// Free, ClassType and the static class methods forward to TObjectHelper. The static
		/// methods take the class reference as an explicit Self parameter, such as
		/// TBasicActionClass.Instance.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference __result;
			__result = TObjectHelper.ClassType(this);
			return __result;
		}
		
		[TMethod(4u)]
		public static string ClassName(TBasicAction.TBasicActionClass Self)
		{
			string __result;
			__result = TObjectHelper.ClassName(Self);
			return __result;
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TBasicAction.TBasicActionClass Self, [In] string Name)
		{
			bool __result;
			__result = TObjectHelper.ClassNameIs(Self, Name);
			return __result;
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static ClassReference ClassParent(TBasicAction.TBasicActionClass Self)
		{
			ClassReference __result;
			__result = TObjectHelper.ClassParent(Self);
			return __result;
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TBasicAction.TBasicActionClass Self)
		{
			System.Type __result;
			__result = TObjectHelper.ClassInfo(Self);
			return __result;
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TBasicAction.TBasicActionClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			bool __result;
			__result = TObjectHelper.InheritsFrom(Self, AClass);
			return __result;
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TBasicAction.TBasicActionClass Self, [In] string AName)
		{
			System.Reflection.MemberInfo __result;
			__result = TObjectHelper.MethodAddress(Self, AName);
			return __result;
		}
		
		[TMethod(4u)]
		public static string MethodName(TBasicAction.TBasicActionClass Self, System.Reflection.MemberInfo ACode)
		{
			string __result;
			__result = TObjectHelper.MethodName(Self, ACode);
			return __result;
		}
		
		public object FieldAddress([In] string AName)
		{
			object __result;
			__result = TObjectHelper.FieldAddress(this, AName);
			return __result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the static initialisation of the Classes unit type before any TBasicAction static
		/// member is used, just as the nested class reference does for this type.
		/// </summary>
		static TBasicAction()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
	}
	
	/// <summary>
	/// Connects a client to a TBasicAction. A link joins the action's list through SetAction,
	/// forwards Execute and Update to the action, and raises its own change handler with the action
	/// as sender.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TBasicActionLink : System.IDisposable
	{
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class TBasicActionLinkClass : Elrevia.Delphi.ClassReference
		{
			public static TBasicActionLink.TBasicActionLinkClass Instance;

			public TBasicActionLinkClass()
			{
				FInstanceTypeHandle = typeof(TBasicActionLink).TypeHandle;
			}
			
			static TBasicActionLinkClass()
		    {
		        Instance = new TBasicActionLink.TBasicActionLinkClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBasicActionLink).TypeHandle);
			}
		
            /// <summary>
            /// Creates a link for AClient. The constructor hands the client to AssignClient.
            /// </summary>
            public virtual object Create(object AClient)
            {
                object __result = new TBasicActionLink(AClient);
                return __result;
			}
        }
		
		/// <summary>
		/// Single handler raised by Change, stored and replaced by the OnChange event accessors.
		/// </summary>
		internal TNotifyEvent FOnChange;
		
		/// <summary>
		/// Action this link is registered with, or null. The action's RegisterChanges and
		/// UnRegisterChanges write it, and so does SetAction, so it matches list membership.
		/// </summary>
		protected internal TBasicAction FAction;
		
		protected internal bool Disposed_;
		
		/// <summary>
		/// Empty in the base class. It is called from the constructor before any subclass
		/// constructor body has run, so an override cannot rely on state that such a body sets.
		/// </summary>
		protected internal virtual void AssignClient(object AClient)
		{
		}
		
		/// <summary>
		/// Passes the action rather than the link as sender, so a handler shared across links sees
		/// which action changed. With no action assigned, the sender is null.
		/// </summary>
		protected internal virtual void Change()
		{
			if ((FOnChange != null))
			{
				FOnChange(FAction);
			}
		}
		
		/// <summary>
		/// Base links report the execute handler as linked. Subclasses may override this to return
		/// false.
		/// </summary>
		protected internal virtual bool IsOnExecuteLinked()
		{
			bool __result;
			__result = true;
			return __result;
		}
		
		/// <summary>
		/// Moving a link from action X to action Y works in three steps. X.UnRegisterChanges
		/// removes the link and sets FAction to null, FAction becomes Y, and Y.RegisterChanges
		/// appends the link and sets FAction to Y again. Assigning the current action does nothing,
		/// and assigning null only unregisters.
		/// </summary>
		protected internal virtual void SetAction(TBasicAction Value)
		{
			if ((!object.Equals(Value, FAction)))
			{
				if ((FAction != null))
				{
					FAction.UnRegisterChanges(this);
				}
				FAction = Value;
				if ((Value != null))
				{
					Value.RegisterChanges(this);
				}
			}
		}
		
		/// <summary>
		/// Empty here. The action's SetOnExecute calls this on every registered link, so only
		/// subclasses that override it receive the handler.
		/// </summary>
		protected internal virtual void SetOnExecute(TNotifyEvent Value)
		{
		}
		
		/// <summary>
		/// The link starts with no action. Call SetAction or assign Action to register it with one.
		/// </summary>
		public TBasicActionLink(object AClient)
		{
			AssignClient(AClient);
		}
		
		/// <summary>
		/// Runs once. If registered, the link leaves the action's list, which also clears FAction,
		/// and then the flag is set.
		/// </summary>
		public virtual void Dispose()
		{
			if ((!Disposed_))
			{
				if ((FAction != null))
				{
					FAction.UnRegisterChanges(this);
				}
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Records AComponent, null by default, as the action's ActionComponent before running the
		/// action, and leaves it set afterwards. The result is the action's Execute result. Action
		/// must be assigned first, because FAction is used here without a null check.
		/// </summary>
		public virtual bool Execute([DefaultParameterValue(null)] System.ComponentModel.Component AComponent)
		{
			bool __result;
			FAction.ActionComponent = AComponent;
			__result = FAction.Execute();
			return __result;
		}

		/// <summary>
		/// Forwards to the action's Update, so the result is true only when the action has an
		/// update handler. Action must be assigned first.
		/// </summary>
		public virtual bool Update()
		{
			bool __result;
			__result = FAction.Update();
			return __result;
		}
		
		/// <summary>
		/// Setting goes through SetAction so that registration in the action's list follows the
		/// value.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TBasicAction Action
		{
			get
			{
				TBasicAction __result;
				__result = FAction;
				return __result;
			}
			set
			{
				SetAction(value);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			TNotifyEvent __result;
			__result = FOnChange;
			return __result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}
		
		/// <summary>
		/// Single-cast, like the action's events: add replaces the stored handler, and remove
		/// clears it only when given that same handler.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((get_OnChange() == value))
				{
					set_OnChange(null);
				}
			}
		}
		
		/// <summary>
		/// As in TBasicAction, the object-level members forward to TObjectHelper, and the static
		/// ones take the class reference as Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference __result;
			__result = TObjectHelper.ClassType(this);
			return __result;
		}
		
		[TMethod(4u)]
		public static string ClassName(TBasicActionLink.TBasicActionLinkClass Self)
		{
			string __result;
			__result = TObjectHelper.ClassName(Self);
			return __result;
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TBasicActionLink.TBasicActionLinkClass Self, [In] string Name)
		{
			bool __result;
			__result = TObjectHelper.ClassNameIs(Self, Name);
			return __result;
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static ClassReference ClassParent(TBasicActionLink.TBasicActionLinkClass Self)
		{
			ClassReference __result;
			__result = TObjectHelper.ClassParent(Self);
			return __result;
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TBasicActionLink.TBasicActionLinkClass Self)
		{
			System.Type __result;
			__result = TObjectHelper.ClassInfo(Self);
			return __result;
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TBasicActionLink.TBasicActionLinkClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			bool __result;
			__result = TObjectHelper.InheritsFrom(Self, AClass);
			return __result;
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TBasicActionLink.TBasicActionLinkClass Self, [In] string AName)
		{
			System.Reflection.MemberInfo __result;
			__result = TObjectHelper.MethodAddress(Self, AName);
			return __result;
		}
		
		[TMethod(4u)]
		public static string MethodName(TBasicActionLink.TBasicActionLinkClass Self, System.Reflection.MemberInfo ACode)
		{
			string __result;
			__result = TObjectHelper.MethodName(Self, ACode);
			return __result;
		}
		
		public object FieldAddress([In] string AName)
		{
			object __result;
			__result = TObjectHelper.FieldAddress(this, AName);
			return __result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces static initialisation of the Classes unit type before TBasicActionLink's static
		/// members are used.
		/// </summary>
		static TBasicActionLink()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
	}
	
	/// <summary>
	/// Exception type for component errors. Its three constructors are mirrored by the Create
	/// overloads of its class reference, and static factories take that reference as Self.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class EComponentError : System.Exception
	{
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class EComponentErrorClass : Elrevia.Delphi.ClassReference
		{
			public static EComponentError.EComponentErrorClass Instance;

			public EComponentErrorClass()
			{
				FInstanceTypeHandle = typeof(EComponentError).TypeHandle;
			}
			
			static EComponentErrorClass()
		    {
		        Instance = new EComponentError.EComponentErrorClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EComponentError).TypeHandle);
			}
		
            public virtual object Create()
            {
                object __result = new EComponentError();
                return __result;
			}
			
            public virtual object Create(string message)
            {
                object __result = new EComponentError(message);
                return __result;
			}
			
            public virtual object Create(string message, System.Exception innerException)
            {
                object __result = new EComponentError(message, innerException);
                return __result;
			}
		}

        /// <summary>
        /// Returns the exception that ExceptionHelper builds from Msg and Args for the class
        /// referenced by Self. Throwing it is left to the caller.
        /// </summary>
        [TMethod(4u)]
        public static System.Exception CreateFmt(EComponentError.EComponentErrorClass Self, [In] string Msg, [In] params object[] Args)
        {
            System.Exception __result;
            __result = ExceptionHelper.CreateFmt(Self, Msg, Args);
            return __result;
        }
		
		/// <summary>
		/// Same as CreateFmt, but passes a help context number to the helper in place of format
		/// arguments.
		/// </summary>
		[TMethod(4u)]
		public static System.Exception CreateHelp(EComponentError.EComponentErrorClass Self, [In] string Msg, int AHelpContext)
		{
			System.Exception __result;
			__result = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
			return __result;
		}
		
		/// <summary>
		/// Combines both: format arguments and a help context are passed to the helper together.
		/// </summary>
		[TMethod(4u)]
		public static System.Exception CreateFmtHelp(EComponentError.EComponentErrorClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			System.Exception __result;
			__result = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
			return __result;
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}

        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference __result;
            __result = TObjectHelper.ClassType(this);
            return __result;
        }
		
		[TMethod(4u)]
		public static string ClassName(EComponentError.EComponentErrorClass Self)
		{
			string __result;
			__result = TObjectHelper.ClassName(Self);
			return __result;
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(EComponentError.EComponentErrorClass Self, [In] string Name)
		{
			bool __result;
			__result = TObjectHelper.ClassNameIs(Self, Name);
			return __result;
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static ClassReference ClassParent(EComponentError.EComponentErrorClass Self)
		{
			ClassReference __result;
			__result = TObjectHelper.ClassParent(Self);
			return __result;
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(EComponentError.EComponentErrorClass Self)
		{
			System.Type __result;
			__result = TObjectHelper.ClassInfo(Self);
			return __result;
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(EComponentError.EComponentErrorClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			bool __result;
			__result = TObjectHelper.InheritsFrom(Self, AClass);
			return __result;
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(EComponentError.EComponentErrorClass Self, [In] string AName)
		{
			System.Reflection.MemberInfo __result;
			__result = TObjectHelper.MethodAddress(Self, AName);
			return __result;
		}
		
		[TMethod(4u)]
		public static string MethodName(EComponentError.EComponentErrorClass Self, System.Reflection.MemberInfo ACode)
		{
			string __result;
			__result = TObjectHelper.MethodName(Self, ACode);
			return __result;
		}
		
		public object FieldAddress([In] string AName)
		{
			object __result;
			__result = TObjectHelper.FieldAddress(this, AName);
			return __result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// The parameterless and message-only constructors pass straight to System.Exception, which
		/// supplies its default message when none is given.
		/// </summary>
		public EComponentError()
		{
		}
		
		public EComponentError(string message) : 
				base(message)
		{
		}
		
		public EComponentError(string message, System.Exception innerException) : 
				base(message, innerException)
		{
		}
		
		/// <summary>
		/// Forces static initialisation of the Classes unit type, as the other two types in this
		/// file do.
		/// </summary>
		static EComponentError()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
	}
}
