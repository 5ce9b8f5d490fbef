using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Lets the user choose between help keywords and contents</summary>
	[Guid("B0FC9358-5F0E-11D3-A3B9-00C04F79AD3A")]
	public interface IHelpSelector
	{
		/// <summary>
		/// Both receive the candidates as TStrings and return an int.
		/// </summary>
		int SelectKeyword(TStrings Keywords);
		int TableOfContents(TStrings Contents);
	}
}
