using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
	/// <summary>Access to the children of an MDI form</summary>
	public interface IMDIForm
	{
		TFormStyle GetFormStyle();
		[Browsable(false)]
		TForm ActiveMDIChild { get; }
		[Browsable(false)]
		int MDIChildCount { get; }
		/// <summary>
		/// IndexerName exposes the read-only indexer as MDIChildren.
		/// </summary>
		[IndexerName("MDIChildren")]
		[Browsable(false)]
		TForm this[int I] { get; }
	}
}
