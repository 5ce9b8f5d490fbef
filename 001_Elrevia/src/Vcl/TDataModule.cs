/*
 * Builds a root component for non-visual parts. Its one-argument constructor first builds the
 * component through the two-argument one, then, for a descendant outside design time, asks
 * Classes.InitInheritedComponent to read the stored layout and raises EResNotFound with the class
 * name if that fails. DataModuleMetaclass creates instances through that one-argument constructor.
 * The explicit interface members give the streaming and designer code access to the component:
 * lifecycle members go through virtual methods that descendants can override, and the rest call
 * the shared helpers directly.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// A root for non-visual components. A descendant class loads the layout stored for it when it
	/// is created, and streams the components it owns as its children.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TDataModule : Component, IComponentHost, IPersistentObject
	{
		[CLSCompliant(false), ComVisible(false)]
		public class DataModuleMetaclass : ClassReference
		{
			public static DataModuleMetaclass DataModuleClassRef;
			public DataModuleMetaclass() { FInstanceTypeHandle = typeof(TDataModule).TypeHandle; }
			static DataModuleMetaclass()
			{
				DataModuleClassRef = new DataModuleMetaclass();
				// The reference is set before the module's class constructor runs, so it exists by
				// the time any constructor passes it to InitInheritedComponent.
				RuntimeHelpers.RunClassConstructor(typeof(TDataModule).TypeHandle);
			}
			/// <summary>
			/// Passing one argument makes reflection pick the one-argument constructor, so the
			/// stored layout is loaded; the type built is whatever InstanceType returns.
			/// </summary>
			public virtual object CreateInstance(Component AOwner) { return Activator.CreateInstance(InstanceType(), new object[] { AOwner }); }
		}

		/// <summary>
		/// Outside the designer a descendant must find its stored layout.
		/// </summary>
		public TDataModule(Component AOwner) : this(AOwner, 0)
		{
			// Only a descendant created outside design time looks for a layout; the base class and
			// designing instances skip the lookup. Example: a descendant whose layout is not found
			// raises EResNotFound with its class name in the message.
			if (GetType() != typeof(TDataModule) && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				if (!Classes.InitInheritedComponent(this, DataModuleMetaclass.DataModuleClassRef))
					throw EResNotFound.CreateFmt(EResNotFound.EResNotFoundClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), RTLConsts.SResNotFound), new object[] { GetType().Name });
			}
		}

		/// <summary>
		/// Creates the module without reading a stored layout.
		/// </summary>
		public TDataModule(Component AOwner, int Dummy)
		{
			// Dummy is ignored; this overload only runs the helper's Create with the owner, and
			// the other constructor relies on that step before it reads the layout.
			TComponentHelper.Create(this, AOwner);
		}

		/// <summary>
		/// The owned components without a parent component are the module's children in its stream.
		/// </summary>
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			// Root is ignored. Components are visited in ownership order, and any that reports a
			// parent is skipped here.
			for (int I = 0; I < TComponentHelper.get_ComponentCount(this); I++)
			{
				Component LComponent = TComponentHelper.get_Components(this, I);
				if (!TReader.Host(LComponent).HasParent())
					Proc(LComponent);
			}
		}
		/// <summary>
		/// Forwarding to the virtual method lets descendants' overrides be reached through
		/// IComponentHost as well.
		/// </summary>
		void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { GetChildren(Proc, Root); }

		protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
		void IComponentHost.Loaded() { Loaded(); }
		protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
		void IComponentHost.ReadState(TReader Reader) { ReadState(Reader); }
		protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
		void IComponentHost.WriteState(TWriter Writer) { WriteState(Writer); }
		protected internal virtual void Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
		void IComponentHost.Notification(Component AComponent, TOperation Operation) { Notification(AComponent, Operation); }
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
		void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) { ValidateRename(AComponent, CurName, NewName); }
		protected internal virtual void SetName([In, TComponentName] string NewName) { TComponentHelper.SetName(this, NewName); }
		void IComponentHost.SetName(string NewName) { SetName(NewName); }
		/// <summary>
		/// The property setter and SetName both route through the virtual SetName.
		/// </summary>
		void IComponentHost.set_Name(string NewName) { SetName(NewName); }
		/// <summary>
		/// Members with no virtual counterpart call the helpers directly, so descendants cannot
		/// override them.
		/// </summary>
		bool IComponentHost.UpdateAction(TBasicAction Action) { return TComponentHelper.UpdateAction(this, Action); }
		void IComponentHost.SetParentComponent(Component Value) { TComponentHelper.SetParentComponent(this, Value); }
		bool IComponentHost.HasParent() { return TComponentHelper.HasParent(this); }
		Component IComponentHost.GetParentComponent() { return TComponentHelper.GetParentComponent(this); }
		bool IComponentHost.ExecuteAction(TBasicAction Action) { return TComponentHelper.ExecuteAction(this, Action); }
		void IComponentHost.ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
		void IComponentHost.ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
		void IComponentHost.Updated() { TComponentHelper.Updated(this); }
		void IComponentHost.Updating() { TComponentHelper.Updating(this); }
		void IComponentHost.SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
		void IComponentHost.PaletteCreated() { TComponentHelper.PaletteCreated(this); }
		Component IComponentHost.GetChildParent() { return TComponentHelper.GetChildParent(this); }
		Component IComponentHost.GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
		IDesignerNotify IPersistentObject.GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this); }
		string IPersistentObject.GetNamePath() { return TComponentHelper.GetNamePath(this); }
		void IPersistentObject.Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
		MarshalByRefObject IPersistentObject.GetOwner() { return TComponentHelper.GetOwner(this); }
		void IPersistentObject.DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
		void IPersistentObject.AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
	}
}
