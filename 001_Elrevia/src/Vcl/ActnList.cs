/*
 * Holds actions in an ordered list component and keeps each action and its list pointing at each
 * other. An action joins or leaves a list through SetActionList. That calls the list's AddAction
 * or RemoveAction, and those two set or clear the action's FActionList, so FActions and the
 * back-reference change together. Execute and Update on an action try the list's handlers first,
 * then the application object, then the inherited behaviour, and finally a dispatch through the
 * application. The list's Change notifies its own handler, every action and the form designer.
 * Most remaining list members forward to TComponentHelper, TPersistentHelper or TObjectHelper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// An action that can belong to one TCustomActionList. Its Index and parent come from that
	/// list, and its Execute and Update ask the list's handlers before any other handler.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ActnList")]
	public class TContainedAction : TBasicAction
	{

		#region RTTI
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TBasicAction.TBasicActionClass
		{
			/// <summary>
			/// Shared class reference, created once by the static constructor below.
			/// </summary>
			public static new MetaClass Instance;
			static MetaClass()
			{
				Instance = new MetaClass();
				// Running TContainedAction's static constructor here makes sure its group
				// registration has run once the metaclass exists.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TContainedAction).TypeHandle);
			}

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TContainedAction).TypeHandle;
				// Links this class reference to the parent's, so a walk up the class chain reaches
				// TBasicAction's metaclass.
				FClassParent = TBasicAction.TBasicActionClass.Instance;
			}
			public override object Create(Component AOwner)
			{
				object b = new TContainedAction(AOwner);
				return b;
			}
		}
		#endregion
		
		#region field FActionList
		/// <summary>
		/// Set by TCustomActionList.AddAction and cleared by RemoveAction. Assigning it anywhere
		/// else would let it disagree with the list's FActions.
		/// </summary>
		internal TCustomActionList FActionList;

		[Browsable(false)]
		public TCustomActionList ActionList
		{
			get
			{
				TCustomActionList b = FActionList;
				return b;
			}
			set
			{
				// Goes through SetActionList so the old list drops this action and the new list
				// records it.
				SetActionList(value);
			}
		}
		#endregion
		
		static TContainedAction()
		{
			// Initializes the ActnList unit before registering this class in the same group as
			// TControl's class reference.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnList).TypeHandle);
			Elrevia.Vcl.Units.Classes.GroupDescendentsWith(TContainedAction.MetaClass.Instance, TControl.ControlMetaclass.ControlClassRef);
		}

		public TContainedAction(Component AOwner) : base(AOwner)
		{
		}

		#region Property Index
		/// <summary>
		/// Returns the position of this action in its list's FActions, or -1 when it has no list.
		/// For example, the third action in a list gives 2.
		/// </summary>
		internal int GetIndex()
		{
			int b;
			if (ActionList != null)
			{
				b = ActionList.FActions.IndexOf(this);
			}
			else
			{
				b = -1;
			}
			return b;
		}

		public int get_Index()
		{
			int b = GetIndex();
			return b;
		}

		public bool stored_Index()
		{
			// Index is never written as a stored property.
			bool b = false;
			return b;
		}

		/// <summary>
		/// Moves the action within its list, clamping Value to the range 0 through Count-1; an
		/// action with no list is left alone. Example: with 4 actions, the action at 1 and Value
		/// 10, Value becomes 3; the action is deleted at 1 and inserted at 3, so it ends up last.
		/// </summary>
		internal void SetIndex(int Value)
		{
			int b = GetIndex();
			if (b >= 0)
			{
				int d = ActionList.FActions.Count;
				if (Value < 0)
				{
					Value = 0;
				}
				if (Value >= d)
				{
					Value = d - 1;
				}
				if (Value != b)
				{
					// Deleting before inserting means the insert position counts the list without
					// this action. In the example above the list briefly holds 3 items, and
					// inserting at 3 appends.
					ActionList.FActions.Delete(b);
					ActionList.FActions.Insert(Value, this);
				}
			}
		}
		public void set_Index(int Value)
		{
			SetIndex(Value);
		}

		#endregion property Index

		
		#region Property Category
		internal bool IsCategoryStored()
		{
			// Category is always stored.
			bool b = true;
			return b;
		}

		public bool stored_Category()
		{
			bool b = IsCategoryStored();
			return b;
		}

		/// <summary>
		/// Assigns only when DynStringCmp reports a difference. The list's Change then tells the
		/// list's handler, every action and the designer, so setting the same text again causes no
		/// notifications.
		/// </summary>
		internal void SetCategory([In()] string Value)
		{
			if (Elrevia.Delphi.Units.System.DynStringCmp(Value, get_Category()) != 0)
			{
				FCategory = Value;
				if (ActionList != null)
				{
					ActionList.Change();
				}
			}
		}
		public string get_Category()
		{
			string b = FCategory;
			return b;
		}
		public void set_Category([In()] string Value)
		{
			SetCategory(Value);
		}
		internal string FCategory;
		#endregion property Category

		/// <summary>
		/// Does nothing when AActionList is already the current list. Otherwise the action leaves
		/// the old list before joining the new one, so it is never in two lists' FActions. Passing
		/// null only detaches it.
		/// </summary>
		internal void SetActionList(TCustomActionList AActionList)
		{
			if (!Object.Equals(AActionList, ActionList))
			{
				if (ActionList != null)
				{
					ActionList.RemoveAction(this);
				}
				if (AActionList != null)
				{
					AActionList.AddAction(this);
				}
			}
		}

		protected internal override void Change()
		{
			base.Change();
		}

		protected internal override void ReadState(TReader Reader)
		{
			base.ReadState(Reader);
			// When the action is read while nested under an action list, it joins that list; this
			// is how a streamed action ends up in FActions.
			if (Reader.Parent is TCustomActionList)
			{
				this.ActionList = (Reader.Parent as TCustomActionList);
			}
		}

		/// <summary>
		/// Leaves the list before the inherited dispose, so FActions does not keep a disposed
		/// action. Disposed_ makes a second call do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				if (ActionList != null)
				{
					ActionList.RemoveAction(this);
				}
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool Execute()
		{
			bool b = false;
			// Tries the list's OnExecute handler first, then Application.ExecuteAction, then the
			// inherited Execute. The result is true as soon as one of them reports it handled the
			// action.
			if (!(ActionList != null && ActionList.ExecuteAction(this)) && !(Elrevia.Vcl.Units.Forms.Application.ExecuteAction(this)))
			{
				if (base.Execute())
				{
					b = true;
				}
			}
			else
			{
				b = true;
			}
			// If nothing handled it, the action is dispatched through the application (true means
			// execute), but only when Application is not null.
			if (!b)
			{
				if (Elrevia.Vcl.Units.Forms.Application != null)
				{
					b = Elrevia.Vcl.Units.Forms.Application.DispatchAction(true, this, false);
				}
			}
			return b;
		}

		/// <summary>
		/// A listed action reports its list as its parent; otherwise the inherited answer is used.
		/// </summary>
		public override Component GetParentComponent()
		{
			Component b;
			if (ActionList != null)
			{
				b = ActionList;
			}
			else
			{
				b = base.GetParentComponent();
			}
			return b;
		}

		public override bool HasParent()
		{
			bool b;
			if (ActionList != null)
			{
				b = true;
			}
			else
			{
				b = base.HasParent();
			}
			return b;
		}

		public override void SetParentComponent(Component AParent)
		{
			// Ignored while the action is loading, because ReadState links it to its list then. A
			// parent that is not a TCustomActionList is also ignored.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && AParent is TCustomActionList)
			{
				ActionList = AParent as TCustomActionList;
			}
		}

		public override bool Update()
		{
			bool b = false;
			// Same chain as Execute, using the list's OnUpdate handler and
			// Application.UpdateAction.
			if (!(ActionList != null && ActionList.UpdateAction(this)) && !(Elrevia.Vcl.Units.Forms.Application.UpdateAction(this)) )
			{
				if (base.Update())
				{
					b = true;
				}
			}
			else
			{
				b = true;
			}
			if (!b)
			{
				if (Elrevia.Vcl.Units.Forms.Application != null)
				{
					// Passing false dispatches an update rather than an execute.
					b = Elrevia.Vcl.Units.Forms.Application.DispatchAction(false, this, false);
				}
			}
			return b;
		}
	}

	/// <summary>
	/// Component that owns an ordered set of actions, an optional image list, and execute, update,
	/// change and state handlers. Its many one-line members forward to the shared component,
	/// persistent and object helpers.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ActnList")]
	[RootDesignerSerializer("", "", false)]
	public class TCustomActionList : Component, IDisposable, IComponentHost, IPersistentObject
	{
		#region RTTI
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : ClassReference
		{
			public static MetaClass Instance;
			static MetaClass()
			{
				Instance = new MetaClass();
				// Running the component's static constructor here registers its group as soon as
				// the metaclass is first used.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomActionList).TypeHandle);
			}

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TCustomActionList).TypeHandle;
			}
			public virtual object Create(Component AOwner)
			{
				object b = new TCustomActionList(AOwner);
				return b;
			}
			protected internal virtual void UpdateRegistry(bool Register, [In()] string ClassID, [In()] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
		#endregion
		#region field Disposed_
		/// <summary>
		/// Set at the end of Dispose so that repeated disposal is skipped.
		/// </summary>
		protected internal bool Disposed_;
		#endregion
		#region field Images
		[Browsable(false)]
		public TCustomImageList Images
		{
			get
			{
				TCustomImageList b = FImages;
				return b;
			}
			set
			{
				// Goes through SetImages so the change link moves from the old image list to the
				// new one.
				SetImages(value);
			}
		}
		#endregion
		#region field State
		[Browsable(false)]
		public TActionListState State
		{
			get
			{
				TActionListState b = FState;
				return b;
			}
			[param: In()]
			set
			{
				// Goes through SetState, which saves or restores Enabled on actions and may raise
				// OnStateChange.
				SetState(value);
			}
		}
		#endregion
		#region event OnChange
		/// <summary>
		/// Synchronized makes these accessors lock on the instance, so reads and writes of the
		/// handler field do not overlap.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnChange()
		{
			TNotifyEvent b = FOnChange;
			return b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		/// <summary>
		/// Holds a single handler: add replaces whatever was stored, and remove clears the field
		/// only when given the handler that is currently stored. The other events below work the
		/// same way.
		/// </summary>
		[Browsable(false)]
		protected internal event TNotifyEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnChange() == value)
				{
					set_OnChange(null);
				}
			}
		}
		/// <summary>
		/// Raised first by Change, before the actions are notified.
		/// </summary>
		internal TNotifyEvent FOnChange;
		#endregion
		#region event OnExecute
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TActionEvent get_OnExecute()
		{
			TActionEvent b = FOnExecute;
			return b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnExecute(TActionEvent Value)
		{
			FOnExecute = Value;
		}

		[Browsable(false)]
		protected internal event TActionEvent OnExecute
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnExecute(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnExecute() == value)
				{
					set_OnExecute(null);
				}
			}
		}
		/// <summary>
		/// Consulted by ExecuteAction, which TContainedAction.Execute calls before the application.
		/// </summary>
		internal TActionEvent FOnExecute;
		#endregion
		#region event OnUpdate
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TActionEvent get_OnUpdate()
		{
			TActionEvent b = FOnUpdate;
			return b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnUpdate(TActionEvent Value)
		{
			FOnUpdate = Value;
		}

		[Browsable(false)]
		protected internal event TActionEvent OnUpdate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnUpdate(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnUpdate() == value)
				{
					set_OnUpdate(null);
				}
			}
		}
		/// <summary>
		/// Consulted by UpdateAction, which TContainedAction.Update calls before the application.
		/// </summary>
		internal TActionEvent FOnUpdate;
		#endregion

		#region field FActions
		/// <summary>
		/// The actions in their Index order. AddAction appends, RemoveAction and Notification
		/// remove, and SetIndex moves entries.
		/// </summary>
		internal TList FActions;
		#endregion
		#region field FImageChangeLink
		/// <summary>
		/// Registered with the current image list; its OnChange points at ImageListChange.
		/// </summary>
		internal TChangeLink FImageChangeLink;
		#endregion
		#region field FImages
		internal TCustomImageList FImages;
		#endregion
		#region field FState
		internal TActionListState FState;
		#endregion
		#region event OnStateChange
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnStateChange()
		{
			TNotifyEvent b = FOnStateChange;
			return b;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStateChange(TNotifyEvent Value)
		{
			FOnStateChange = Value;
		}

		[Browsable(false)]
		public event TNotifyEvent OnStateChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnStateChange(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnStateChange() == value)
				{
					set_OnStateChange(null);
				}
			}
		}
		/// <summary>
		/// Raised by SetState only when the new state is not asSuspended.
		/// </summary>
		internal TNotifyEvent FOnStateChange;
		#endregion

		static TCustomActionList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnList).TypeHandle);
			Elrevia.Vcl.Units.Classes.GroupDescendentsWith(TCustomActionList.MetaClass.Instance, TControl.ControlMetaclass.ControlClassRef);
		}

		public TCustomActionList(Component AOwner)
		{
			// The component is created with its owner before the list, the change link and the
			// initial asNormal state are set up.
			TComponentHelper.Create(this, AOwner);
			FActions = new TList();
			FImageChangeLink = new TChangeLink();
			FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
			FState = TActionListState.asNormal;
		}

		/// <summary>
		/// Frees the image link, then frees actions from the last one. The loop ends only as
		/// actions leave FActions, which TContainedAction.Dispose does through RemoveAction.
		/// </summary>
		public new virtual void Dispose()
		{
			if (!Disposed_)
			{
				FImageChangeLink.Free();
				while (FActions.Count > 0)
				{
					(FActions.Last() as TContainedAction).Free();
				}
				FActions.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		#region Property Action
		internal TContainedAction GetAction(int Index)
		{
			// An entry that is not a TContainedAction comes back as null.
			TContainedAction b = FActions[Index] as TContainedAction;
			return b;
		}

		[System.Runtime.CompilerServices.IndexerName("Actions")]
		[Browsable(false)]
		public TContainedAction this[int Index]
		{
			get
			{
				TContainedAction b = GetAction(Index);
				return b;
			}
			set
			{
				SetAction(Index, value);
			}
		}

		/// <summary>
		/// Copies Value's properties into the action already at Index; the slot itself keeps the
		/// same object.
		/// </summary>
		internal void SetAction(int Index, TContainedAction Value)
		{
			(FActions[Index] as TContainedAction).Assign(Value);
		}

		#endregion property Actions

		#region Property ActionCount
		internal int GetActionCount()
		{
			int b = FActions.Count;
			return b;
		}

		[Browsable(false)]
		public int ActionCount
		{
			get
			{
				int b = GetActionCount();
				return b;
			}
		}
		#endregion property ActionCount

		internal void ImageListChange(System.Object Sender)
		{
			// Reacts only to the image list currently assigned; a change from any other sender is
			// ignored.
			if (Object.Equals(Sender,Images))
			{
				Change();
			}
		}

		protected internal void AddAction(TContainedAction Action)
		{
			// Does not check for duplicates; SetActionList prevents re-adding to the same list by
			// comparing lists first.
			FActions.Add(Action);
			Action.FActionList = this;
			// Asks to be told when the action is freed; Notification then removes it from
			// FActions.
			Action.FreeNotification(this);
		}

		protected internal void RemoveAction(TContainedAction Action)
		{
			// Remove gives a negative result when the action was not in this list, and then the
			// action's FActionList is left as it was.
			if (FActions.Remove(Action) >= 0)
			{
				Action.FActionList = null;
			}
		}

		/// <summary>
		/// Notifies OnChange, then each action's Change in list order, then the form designer.
		/// </summary>
		protected internal virtual void Change()
		{
			if (FOnChange != null)
			{
				FOnChange(this);
			}
			{
				// The loop body runs only when the list holds at least one action; with zero
				// actions Last is -1 and the do-while is skipped.
				int Last = FActions.Count - 1;
				int i = 0;
				if (i <= Last)
				{
					do
					{
						(FActions.List[i] as TContainedAction).Change();
					}
					while (++i != Last + 1);
				}
			}
			// The designer is marked modified only at design time, and only when the owner is a
			// TForm that has a designer.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && (TComponentHelper.get_Owner(this) as TForm) is TForm && (TComponentHelper.get_Owner(this) as TForm).Designer != null)
			{
				((IDesignerNotify)((TForm)TComponentHelper.get_Owner(this)).Designer).Modified();
			}
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			// The inherited notification runs first. On removal, the image list is cleared through
			// the Images setter, which unregisters the link; a freed action is taken out of
			// FActions.
			TComponentHelper.Notification(this, AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				if (Object.Equals(AComponent,Images))
				{
					Images = null;
				}
				else if (AComponent is TContainedAction)
				{
					RemoveAction((TContainedAction) AComponent);
				}
			}
		}

		void IComponentHost.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		protected internal virtual void SetChildOrder(Component Component, int Order)
		{
			// Only reorders components already in FActions; set_Index clamps Order into range.
			if (FActions.IndexOf(Component) >= 0)
			{
				((TContainedAction) Component).set_Index(Order);
			}
		}

		void IComponentHost.SetChildOrder(Component Component, int Order)
		{
			this.SetChildOrder(Component, Order);
		}

		/// <summary>
		/// Unregisters the link from the old list before registering it with the new one, so only
		/// one image list feeds ImageListChange. Assigning the same list again repeats both steps.
		/// </summary>
		protected internal virtual void SetImages(TCustomImageList Value)
		{
			if (Images != null)
			{
				Images.UnRegisterChanges(FImageChangeLink);
			}
			FImages = Value;
			if (Images != null)
			{
				Images.RegisterChanges(FImageChangeLink);
				Images.FreeNotification(this);
			}
		}

		/// <summary>
		/// Example: going from asNormal to asSuspendedEnabled saves each action's Enabled and
		/// forces it to true. Going back to asNormal restores the saved value and calls Update on
		/// every action. Entering asSuspended touches no action and raises no event.
		/// </summary>
		protected internal virtual void SetState([In()] TActionListState Value)
		{
			if (FState != Value)
			{
				TActionListState OldState = FState;
				FState = Value;
				if (State != TActionListState.asSuspended)
				{
					int count = FActions.Count;
					for (int i = 0; i < count; i++)
					{
						// Null for entries that are not TCustomAction. Those have no Enabled to
						// save, but still get Update when returning to asNormal.
						TCustomAction a = FActions.List[i] as TCustomAction;
						switch (Value)
						{
							case TActionListState.asNormal:
								if (a != null && OldState == TActionListState.asSuspendedEnabled)
								{
									a.Enabled = a.SavedEnabledState;
								}
								((TContainedAction) FActions.List[i]).Update();
								break;
							case TActionListState.asSuspendedEnabled:
								if (a != null)
								{
									a.SavedEnabledState = a.Enabled;
									a.Enabled = true;
								}
								break;
						}
					}
					if (FOnStateChange != null)
					{
						FOnStateChange(this);
					}
				}
			}
		}

		#region property WriteOnly Name
		[return: TComponentName()]
		protected internal string GetName()
		{
			// The name accessors in this region forward to TComponentHelper.
			return TComponentHelper.GetName(this);
		}

		[return: TComponentName()]
		public string get_Name()
		{
			string b = GetName();
			return b;
		}

		protected internal virtual void SetName([In()] [TComponentName()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		void IComponentHost.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		public void set_Name([In()] [TComponentName()] string NewName)
		{
			SetName(NewName);
		}

		public bool stored_Name()
		{
			bool b = TComponentHelper.stored_Name(this);
			return b;
		}
		#endregion property Name

		#region property Tag
		[return: Variant()]
		protected internal object GetTag()
		{
			// Tag is kept by TComponentHelper, not in a field of this class.
			return TComponentHelper.GetTag(this);
		}

		[Browsable(true)]
		[Variant()]
		public object Tag
		{
			[return: Variant()]
			get
			{
				object b = GetTag();
				return b;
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
		#endregion property Tag

		protected internal void ChangeName([In()] [TComponentName()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void IPersistentObject.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		Component IComponentHost.GetChildOwner()
		{
			return this.GetChildOwner();
		}

		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		Component IComponentHost.GetChildParent()
		{
			return this.GetChildParent();
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject IPersistentObject.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		void IComponentHost.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void IComponentHost.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void IComponentHost.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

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

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void IComponentHost.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void IComponentHost.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(Component AComponent, [In()] string CurName, [In()] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void IComponentHost.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void IComponentHost.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void IComponentHost.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}

		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}

		public Component FindComponent([In()] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public virtual Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}

		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}

		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}

		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public bool IsImplementorOf([In()] [IInterface()] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In()] [IInterface()] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		/// <summary>
		/// Static helpers that forward to TComponentHelper for any component.
		/// </summary>
		public static void ChangeComponentName(Component Instance, [In()] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistentObject.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			// Release goes through TObjectHelper. Dispose's loop calls the same kind of Free on
			// each action.
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static string ClassName(TCustomActionList.MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static bool ClassNameIs(TCustomActionList.MetaClass Self, [In()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TCustomActionList.MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Type ClassInfo(TCustomActionList.MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static bool InheritsFrom(TCustomActionList.MetaClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static MemberInfo MethodAddress(TCustomActionList.MetaClass Self, [In()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static string MethodName(TCustomActionList.MetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		public bool IsShortCut(ref TWMKey Message)
		{
			int i;
			TCustomAction a;
			TShortCut d;
			TShiftState e;
			bool Result;
			Result = false;
			// Builds a shortcut from the key's character code and shift state. When it is scNone,
			// no action is searched.
			e = Elrevia.Vcl.Units.Forms.KeyDataToShiftState(Message.KeyData);
			d = Elrevia.Vcl.Units.Menus.ShortCut(Message.CharCode, e);
			if (d != TShortCut.scNone)
			{
				{
					int Last = FActions.Count - 1;
					i = 0;
					if (i <= Last)
					{
						do
						{
							a = FActions.List[i] as TCustomAction;
							if (a is TCustomAction)
							{
								// The first TCustomAction, in list order, whose primary shortcut
								// or any secondary shortcut matches handles the key. Its
								// HandleShortCut result is returned and later matches are not
								// tried.
								if (a.ShortCut == d || (a.FSecondaryShortCuts != null && a.SecondaryShortCuts.IndexOfShortCut(d) != -1))
								{
									Result = a.HandleShortCut();
									return Result;
								}
							}
						}
						while (++i != Last + 1);
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Returns false when no OnExecute handler is set; a handler reports success by setting
		/// Handled to true.
		/// </summary>
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			bool Handled = false;
			if (FOnExecute != null)
			{
				FOnExecute(Action, ref Handled);
			}
			return Handled;
		}

		/// <summary>
		/// Passes to Proc, in list order, only the actions whose owner is Root.
		/// </summary>
		public virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			int i;
			TContainedAction a;
			{
				int Last = FActions.Count - 1;
				i = 0;
				if (i <= Last)
				{
					do
					{
						a = FActions.List[i] as TContainedAction;
						if (Object.Equals(TComponentHelper.get_Owner(a),Root))
						{
							Proc(a);
						}
					}
					while (++i != Last + 1);
				}
			}
		}

		/// <summary>
		/// Returns false when no OnUpdate handler is set; a handler reports success by setting
		/// Handled to true.
		/// </summary>
		public virtual bool UpdateAction(TBasicAction Action)
		{
			bool Handled = false;
			if (FOnUpdate != null)
			{
				FOnUpdate(Action, ref Handled);
			}
			return Handled;
		}
		
		#region Property GetEnumerator
		/// <summary>
		/// Each call returns a new enumerator over this list.
		/// </summary>
		public TActionListEnumerator GetEnumerator()
		{
			TActionListEnumerator result;
			result = new TActionListEnumerator(this);
			return result;
		}
		#endregion property GetEnumerator
	}
}
