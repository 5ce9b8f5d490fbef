using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The menu bar of a form: the form sets WindowHandle and attaches Handle to its window.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Menus")]
	public class TMainMenu : TMenu
	{
		public TMainMenu(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// The bar is redrawn only when the entries of the native menu really changed.
		/// </summary>
		protected internal override void MenuChanged(object Sender, TMenuItem Source, bool Rebuild)
		{
			if (WindowHandle != 0 && UpdateImage())
				Elrevia.Vcl.Units.Windows.DrawMenuBar(WindowHandle);
			base.MenuChanged(Sender, Source, Rebuild);
		}

		/// <summary>
		/// Called when an item anywhere below the bar changed.
		/// </summary>
		internal void ItemChanged()
		{
			MenuChanged(null, null, false);
		}
	}
}
