/*
 * Exposes a control's drag mode, popup menu, mouse capture, font and window procedure through an
 * interface.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>Control members exposed through an interface</summary>
	public interface IControl
	{
		[Browsable(false)]
		TDragMode DragMode { get; set; }
		/// <summary>
		/// Events are picked by a string name, so a misspelled name is not caught at compile time.
		/// </summary>
		void HookDelegate(string EventName, MulticastDelegate Handler);
		[Browsable(false)]
		TPopupMenu PopupMenu { get; set; }
		void UnhookDelegate(string EventName, MulticastDelegate Handler);
		void WndProc(ref TMessage Msg);
		void RestoreWndProc();
		TFont GetFont();
		[Browsable(false)]
		bool MouseCapture { get; set; }
	}
}
