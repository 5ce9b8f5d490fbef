/*
 * Declares how the application asks its help system for help, by keyword, context number or topic,
 * and how it hands it a selector.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Help system as the application sees it</summary>
	public interface IHelpSystem
	{
		void ShowHelp([In] string HelpKeyword, [In] string HelpFileName);
		void ShowContextHelp([In] int ContextID, [In] string HelpFileName);
		void ShowTableOfContents();
		void ShowTopicHelp([In] string Topic, [In] string HelpFileName);
		void AssignHelpSelector(IHelpSelector Selector);
		bool Hook(int Handle, string HelpFile, ushort Comand, int Data);
	}
}
