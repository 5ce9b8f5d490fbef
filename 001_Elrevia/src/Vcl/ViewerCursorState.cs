using System;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Locals of HelpManager2.ShowContextHelp shared with its nested DisplayLastGoodViewer.
	/// </summary>
	struct ViewerCursorState
	{
		internal Int32 LastGoodViewer;
	}
}
