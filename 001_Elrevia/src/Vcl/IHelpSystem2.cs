/*
 * Entry points for showing help by keyword, context ID or topic, and for showing the contents. It
 * also installs a selector and passes WinHelp-style hook calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Entry points of the help system</summary>
	[Guid("48C5336E-71E2-4406-A08E-F915FBA5C9D4")]
	public interface IHelpSystem2
	{
		void ShowHelp([In] string HelpKeyword, [In] string HelpFileName);
		void ShowContextHelp([In] int ContextID, [In] string HelpFileName);
		void ShowTableOfContents();
		void ShowTopicHelp([In] string Topic, [In] string HelpFileName);
		/// <summary>
		/// An IHelpSelector2 also fits here, since it extends IHelpSelector.
		/// </summary>
		void AssignHelpSelector(IHelpSelector Selector);
		bool Hook(int Handle, string HelpFile, ushort Comand, int Data);
		bool UnderstandsKeyword([In] string HelpKeyword, [In] string HelpFileName);
	}
}
