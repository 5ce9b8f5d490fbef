using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// A context menu. Popup shows it at a screen point and clicks the item chosen.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Menus")]
	public class TPopupMenu : TMenu
	{
		internal TPopupAlignment FAlignment;
		internal bool FAutoPopup;
		internal THelpContext FHelpContext;
		internal Component FPopupComponent;
		internal TTrackButton FTrackButton;

		// The hidden window that owns the shown menu, and the menu it currently shows.
		[HWND] internal static uint FPopupWindow;
		internal static TPopupMenu FTracking;

		// TPM_LEFTALIGN, TPM_RIGHTALIGN, TPM_CENTERALIGN by TPopupAlignment; TPM_RIGHTBUTTON,
		// TPM_LEFTBUTTON by TTrackButton.
		private static readonly uint[] Alignments = { 0, 8, 4 };
		private static readonly uint[] Buttons = { 2, 0 };

		public TPopupMenu(Component AOwner) : base(AOwner)
		{
			FAutoPopup = true;
		}

		/// <summary>
		/// Submenus opening while the menu shows go through DispatchPopup, like the menu itself.
		/// </summary>
		private static void PopupWndProc(ref TMessage Message)
		{
			if (Message.Msg == 0x0117 && FTracking != null) // WM_INITMENUPOPUP
				FTracking.DispatchPopup((uint)Message.WParam);
			else
				Message.Result = Elrevia.Vcl.Units.Windows.DefWindowProc(FPopupWindow, (uint)Message.Msg, Message.WParam, Message.LParam);
		}

		/// <summary>
		/// A right-to-left menu mirrors the alignment, so it opens to the left of X. The chosen
		/// command comes back from TrackPopupMenu (TPM_RETURNCMD) and is clicked here.
		/// </summary>
		public virtual void Popup(int X, int Y)
		{
			TPopupAlignment Align = FAlignment;
			if (IsRightToLeft() && Align != TPopupAlignment.paCenter)
				Align = Align == TPopupAlignment.paLeft ? TPopupAlignment.paRight : TPopupAlignment.paLeft;
			if (FPopupWindow == 0)
				FPopupWindow = Elrevia.Vcl.Units.WinUtils.AllocateHWnd(new TWndMethod(PopupWndProc));
			TPopupMenu SaveTracking = FTracking;
			FTracking = this;
			try
			{
				uint Command = (uint)Elrevia.Vcl.Units.Windows.TrackPopupMenu(Items.Handle, Alignments[(int)Align] | Buttons[(int)FTrackButton] | 0x100, X, Y, 0, FPopupWindow, IntPtr.Zero);
				if (Command != 0)
					DispatchCommand((ushort)Command);
			}
			finally
			{
				FTracking = SaveTracking;
			}
		}

		public TPopupAlignment Alignment { get { return FAlignment; } set { FAlignment = value; } }

		[DefaultValue(true)]
		public bool AutoPopup { get { return FAutoPopup; } set { FAutoPopup = value; } }

		public THelpContext HelpContext { get { return FHelpContext; } set { FHelpContext = value; } }

		[Browsable(false)]
		public Component PopupComponent { get { return FPopupComponent; } set { FPopupComponent = value; } }

		public TTrackButton TrackButton { get { return FTrackButton; } set { FTrackButton = value; } }
	}
}
