/*
 * Adds topic and context-ID help to a basic help viewer. Each Understands method is paired with a
 * display method that takes the same arguments.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Help viewer that also handles topics and contexts</summary>
	[Guid("B0FC9366-5F0E-11D3-A3B9-00C04F79AD3A")]
	public interface IExtendedHelpViewer : ICustomHelpViewer
	{
		bool UnderstandsTopic([In] string Topic);
		void DisplayTopic([In] string Topic);
		bool UnderstandsContext([In] int ContextID, [In] string HelpFileName);
		void DisplayHelpByContext([In] int ContextID, [In] string HelpFileName);
	}
}
