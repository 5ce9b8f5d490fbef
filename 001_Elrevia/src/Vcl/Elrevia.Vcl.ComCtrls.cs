/*
 * Links a TToolButton to an action, so that the action's Checked, DropdownMenu, EnableDropdown and
 * ImageIndex values flow into the button. Each Is...Linked check passes only when the base check
 * passes and the button's current value still equals the action's. Each Set... method writes to
 * the button only when its check passes. For example, with the action's Checked true and the
 * button's Down false, IsCheckedLinked returns false and SetChecked leaves Down unchanged. The
 * nested class is the shared class object that builds new links.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
	public class TToolButtonActionLink : TControlActionLink
	{
		protected internal TToolButton FClient = null;

		/// <summary>
		/// The base call runs first, and then the client is kept typed as TToolButton. The cast
		/// throws if the client is any other type, and every check below reads FClient.
		/// </summary>
		protected internal override void AssignClient(object AClient)
		{
			base.AssignClient(AClient);
			FClient = (TToolButton)AClient;
		}

		protected internal override bool IsCheckedLinked()
		{
			int linked;
			// Action is read as TCustomAction here and in the ImageIndex check, but as
			// TCustomControlAction in the two dropdown checks.
			if (! base.IsCheckedLinked() || FClient.Down != ((TCustomAction)(object)Action).Checked)
			{
				linked = 0;
			}
			else
			{
				linked = 1;
			}
			return linked != 0;
		}

		protected internal override bool IsDropdownMenuLinked()
		{
			int linked;
			// The menus are compared with object.Equals, so two null menus count as equal and the
			// link holds.
			if (! base.IsDropdownMenuLinked() || ! object.Equals((object)FClient.DropdownMenu, (object)((TCustomControlAction)(object)Action).DropdownMenu))
			{
				linked = 0;
			}
			else
			{
				linked = 1;
			}
			return linked != 0;
		}

		protected internal override bool IsEnableDropdownLinked()
		{
			int linked;
			if (! base.IsEnableDropdownLinked() || FClient.EnableDropdown != ((TCustomControlAction)(object)Action).EnableDropdown)
			{
				linked = 0;
			}
			else
			{
				linked = 1;
			}
			return linked != 0;
		}

		protected internal override bool IsImageIndexLinked()
		{
			int linked;
			if (! base.IsImageIndexLinked() || FClient.ImageIndex != ((TCustomAction)(object)Action).ImageIndex)
			{
				linked = 0;
			}
			else
			{
				linked = 1;
			}
			return linked != 0;
		}

		protected internal override void SetChecked(bool Value)
		{
			if (IsCheckedLinked())
				FClient.Down = Value;
		}

		protected internal override void SetDropdownMenu(TPopupMenu Value)
		{
			if (IsDropdownMenuLinked())
				FClient.DropdownMenu = Value;
		}

		protected internal override void SetEnableDropdown(bool Value)
		{
			if (IsEnableDropdownLinked())
				FClient.EnableDropdown = Value;
		}

		protected internal override void SetImageIndex(int Value)
		{
			if (IsImageIndexLinked())
				FClient.ImageIndex = Value;
		}

		public TToolButtonActionLink(object AClient) : base(AClient)
		{
		}
		
		static TToolButtonActionLink()
		{
			// Forces the ComCtrls unit's class constructor to run before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}

		[ComVisible(false), CLSCompliant(false)]
		public class TToolButtonActionLinkClass : TControlActionLink.TControlActionLinkClass
		{
			public static new TToolButtonActionLink.TToolButtonActionLinkClass Instance;
			public TToolButtonActionLinkClass()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TToolButtonActionLink).TypeHandle;
				FClassParent = Elrevia.Vcl.TControlActionLink.TControlActionLinkClass.Instance;
			}

			static TToolButtonActionLinkClass()
			{
				// The single metaclass instance is created before the class's own static
				// constructor is forced, so Instance exists when that runs.
				Instance = new Elrevia.Vcl.TToolButtonActionLink.TToolButtonActionLinkClass();
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TToolButtonActionLink).TypeHandle);
			}

			public override object Create(object AClient)
			{
				object instance = new Elrevia.Vcl.TToolButtonActionLink(AClient);
				return instance;
			}
		}
	}
}
