/*
 * Contract for a help viewer. It reports its name, how it handles a keyword, the matching help
 * strings and table-of-contents support. It also receives its ID and the shutdown calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Help viewer registered with the help system</summary>
	[Guid("B0FC9364-5F0E-11D3-A3B9-00C04F79AD3A")]
	public interface ICustomHelpViewer
	{
		string GetViewerName();
		int UnderstandsKeyword([In] string HelpString);
		TStringList GetHelpStrings([In] string HelpString);
		bool CanShowTableOfContents();
		void ShowTableOfContents();
		void ShowHelp([In] string HelpString);
		void NotifyID([In] int ViewerID);
		void SoftShutDown();
		void ShutDown();
	}
}
