/*
 * Extends designer notifications with the form being designed, design-message filtering, grid and
 * menu painting, and rename checks and unique names for components.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Designer attached to a form</summary>
	public interface IDesignerHook : IDesignerNotify, IServiceProvider
	{
		[Browsable(false)]
		TCustomForm Form { get; set; }
		[Browsable(false)]
		bool IsControl { get; set; }
		/// <summary>
		/// Message is passed by ref, so the designer can change it.
		/// </summary>
		bool IsDesignMsg(TControl Sender, ref TMessage Message);
		void PaintGrid();
		void PaintMenu();
		void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName);
		string UniqueName([In] string BaseName);
		Component GetRoot();
	}
}
