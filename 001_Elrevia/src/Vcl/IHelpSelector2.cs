using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Help selector that also chooses between viewers</summary>
	[Guid("F65368F4-CA3B-482C-ABD2-3FC23F801D8B")]
	public interface IHelpSelector2 : IHelpSelector
	{
		/// <summary>
		/// Adds a choice among viewers to the keyword and contents selection.
		/// </summary>
		int SelectContext(TStrings Viewers);
	}
}
