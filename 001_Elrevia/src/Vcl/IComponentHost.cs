/*
 * Exposes a component's naming, parenting, child handling, streaming, action and notification
 * members through an interface. The interface is marked as not visible to COM and not
 * CLS-compliant.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	/// <summary>Component members exposed through an interface</summary>
	[ComVisible(false)]
  [CLSCompliant(false)]
	public interface IComponentHost
	{
		/// <summary>
		/// set_Name and SetName both take the new name with the same attribute. set_Name follows
		/// the naming pattern of a property setter.
		/// </summary>
		void set_Name([In] [TComponentName] string NewName);
		bool UpdateAction(TBasicAction Action);
		void SetParentComponent(Component Value);
		bool HasParent();
		Component GetParentComponent();
		bool ExecuteAction(TBasicAction Action);
		void WriteState(TWriter Writer);
		void ValidateInsert(Component AComponent);
		void ValidateContainer(Component AComponent);
		void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName);
		void Updated();
		void Updating();
		void SetChildOrder(Component Child, int Order);
		void SetName([In] [TComponentName] string NewName);
		void ReadState(TReader Reader);
		void PaletteCreated();
		void Notification(Component AComponent, TOperation Operation);
		void Loaded();
		Component GetChildParent();
		Component GetChildOwner();
		void GetChildren(TGetChildProc Proc, Component Root);
	}
}
