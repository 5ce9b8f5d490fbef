/*
 * Pushes an action's property values onto a menu item, one property at a time. Each Is…Linked
 * check takes the base class's answer and also requires that the item's current value equals the
 * action's value at the time of the call. Each Set… writes to the item only while its matching
 * check holds, so an item whose own value differs from the action's is left alone. The nested
 * descriptor class records TMenuActionLink's type handle and builds new links for a client.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Links a menu item to its action: a property stays linked while the item still shows the
	/// action's value, so a value set on the item itself is kept.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Menus")]
	public class TMenuActionLink : TActionLink
	{
		/// <summary>
		/// The menu item this link drives. It is set only by AssignClient and read by every check
		/// and setter below.
		/// </summary>
		protected internal TMenuItem FClient;

		public TMenuActionLink(object AClient) : base(AClient)
		{
		}

		protected internal override void AssignClient(object AClient)
		{
			// A client that is not a TMenuItem makes this cast throw InvalidCastException.
			FClient = (TMenuItem)AClient;
		}

		/// <summary>
		/// Action is cast on each access, so an action that is not a TCustomAction makes the
		/// property checks below throw.
		/// </summary>
		private TCustomAction CustomAction { get { return (TCustomAction)Action; } }

		/// <summary>
		/// Example: an item captioned "Quit" under an action captioned "Open" fails the comparison,
		/// so it is not caption-linked whatever the base class says.
		/// </summary>
		protected internal override bool IsAutoCheckLinked() { return base.IsAutoCheckLinked() && FClient.AutoCheck == CustomAction.AutoCheck; }
		protected internal override bool IsCaptionLinked() { return base.IsCaptionLinked() && FClient.get_Caption() == CustomAction.Caption; }
		protected internal override bool IsCheckedLinked() { return base.IsCheckedLinked() && FClient.get_Checked() == CustomAction.Checked; }
		protected internal override bool IsEnabledLinked() { return base.IsEnabledLinked() && FClient.get_Enabled() == CustomAction.Enabled; }
		protected internal override bool IsHelpContextLinked() { return base.IsHelpContextLinked() && FClient.get_HelpContext() == CustomAction.HelpContext; }
		protected internal override bool IsHintLinked() { return base.IsHintLinked() && FClient.get_Hint() == CustomAction.Hint; }
		protected internal override bool IsImageIndexLinked() { return base.IsImageIndexLinked() && FClient.get_ImageIndex() == CustomAction.ImageIndex; }
		protected internal override bool IsShortCutLinked() { return base.IsShortCutLinked() && FClient.get_ShortCut() == CustomAction.ShortCut; }
		protected internal override bool IsVisibleLinked() { return base.IsVisibleLinked() && FClient.get_Visible() == CustomAction.Visible; }
		/// <summary>
		/// Handlers compare with object.Equals, so two delegates match only with the same method
		/// and target.
		/// </summary>
		protected internal override bool IsOnExecuteLinked() { return base.IsOnExecuteLinked() && object.Equals(FClient.get_OnClick(), Action.get_OnExecute()); }

		/// <summary>
		/// In the example above, SetCaption would leave "Quit" on the item because IsCaptionLinked
		/// is false.
		/// </summary>
		protected internal override void SetAutoCheck(bool Value) { if (IsAutoCheckLinked()) FClient.AutoCheck = Value; }
		protected internal override void SetCaption([In] string Value) { if (IsCaptionLinked()) FClient.set_Caption(Value); }
		protected internal override void SetChecked(bool Value) { if (IsCheckedLinked()) FClient.set_Checked(Value); }
		protected internal override void SetEnabled(bool Value) { if (IsEnabledLinked()) FClient.set_Enabled(Value); }
		protected internal override void SetHelpContext(THelpContext Value) { if (IsHelpContextLinked()) FClient.set_HelpContext(Value); }
		protected internal override void SetHint([In] string Value) { if (IsHintLinked()) FClient.set_Hint(Value); }
		protected internal override void SetImageIndex(int Value) { if (IsImageIndexLinked()) FClient.set_ImageIndex(Value); }
		protected internal override void SetShortCut(TShortCut Value) { if (IsShortCutLinked()) FClient.set_ShortCut(Value); }
		protected internal override void SetVisible(bool Value) { if (IsVisibleLinked()) FClient.set_Visible(Value); }
		protected internal override void SetOnExecute(TNotifyEvent Value) { if (IsOnExecuteLinked()) FClient.set_OnClick(Value); }

		[ComVisible(false), CLSCompliant(false)]
		public class MenuActionLinkClass : TBasicActionLink.TBasicActionLinkClass
		{
			/// <summary>
			/// The single descriptor, created by the static constructor below.
			/// </summary>
			public static MenuActionLinkClass ClassDescriptor;

			public MenuActionLinkClass()
			{
				// Records TMenuActionLink as the type this descriptor describes.
				FInstanceTypeHandle = typeof(TMenuActionLink).TypeHandle;
			}

			static MenuActionLinkClass()
			{
				ClassDescriptor = new MenuActionLinkClass();
				// Once the descriptor exists, TMenuActionLink's own static constructor is forced
				// to run.
				RuntimeHelpers.RunClassConstructor(typeof(TMenuActionLink).TypeHandle);
			}

			public virtual object CreateInstance(object AClient)
			{
				// Builds a link for AClient. The client goes through the base constructor.
				return new TMenuActionLink(AClient);
			}
		}
	}
}
