/*
 * Declares TImageIndex, a type marker aliased to int, and TCustomControlAction, which adds a
 * drop-down menu, its enable flag and a popup menu to TCustomAction. DropdownMenu and
 * EnableDropdown follow the base action's order. They return early when the value is unchanged,
 * tell each TControlActionLink client first, then store the value and call Change. PopupMenu only
 * stores its value. The nested class object creates instances for an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Marks an int as an index into an image list (-1 for none).
	/// </summary>
	[TAlias(typeof(int))]
	public class TImageIndex : TUniqueTypeModifier
	{
		public static Type GetImplType()
		{
			return typeof(int);
		}
	}

	/// <summary>
	/// An action for controls: it adds the drop-down menu of tool buttons and a popup menu.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Controls")]
	public class TCustomControlAction : TCustomAction
	{
		internal TPopupMenu FDropdownMenu, FPopupMenu;
		internal bool FEnableDropdown;

		public TCustomControlAction(Component AOwner) : base(AOwner)
		{
		}

		public TPopupMenu DropdownMenu
		{
			get { return FDropdownMenu; }
			set
			{
				// object.Equals also covers null on either side, so clearing an already empty menu
				// does nothing.
				if (object.Equals(FDropdownMenu, value))
					return;
				// Clients that are not TControlActionLink are skipped.
				for (int I = 0; I < FClients.Count; I++)
					if (FClients[I] is TControlActionLink)
						((TControlActionLink)FClients[I]).SetDropdownMenu(value);
				FDropdownMenu = value;
				Change();
			}
		}

		public bool EnableDropdown
		{
			get { return FEnableDropdown; }
			set
			{
				if (FEnableDropdown == value)
					return;
				for (int I = 0; I < FClients.Count; I++)
					if (FClients[I] is TControlActionLink)
						((TControlActionLink)FClients[I]).SetEnableDropdown(value);
				FEnableDropdown = value;
				Change();
			}
		}

		/// <summary>
		/// No links are told and Change does not fire.
		/// </summary>
		public TPopupMenu PopupMenu { get { return FPopupMenu; } set { FPopupMenu = value; } }

		[ComVisible(false), CLSCompliant(false)]
		public class TCustomControlActionClass : TContainedAction.MetaClass
		{
			public static new TCustomControlAction.TCustomControlActionClass Instance;

			public TCustomControlActionClass()
			{
				FInstanceTypeHandle = typeof(TCustomControlAction).TypeHandle;
				// The class parent is TCustomAction's class info, so class lookups walk up to
				// TCustomAction.
				FClassParent = Elrevia.Delphi.Units.System.ClassTypeInfo(typeof(TCustomAction).TypeHandle);
			}

			static TCustomControlActionClass()
			{
				Instance = new TCustomControlAction.TCustomControlActionClass();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomControlAction).TypeHandle);
			}

			public override object Create(Component AOwner)
			{
				return new TCustomControlAction(AOwner);
			}
		}
	}
}
