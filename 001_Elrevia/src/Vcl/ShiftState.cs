using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>Keyboard and mouse button state for shift and mouse events</summary>
  public enum ShiftState : byte
  {
		/// <summary>Shift key is currently pressed</summary>
		ssShift,
		/// <summary>Alt key is currently pressed</summary>
		ssAlt,
		/// <summary>Ctrl key is currently pressed</summary>
		ssCtrl,
		/// <summary>Left mouse button is currently pressed</summary>
		ssLeft,
		/// <summary>Right mouse button is currently pressed</summary>
		ssRight,
		/// <summary>Middle mouse button is currently pressed</summary>
		ssMiddle,
		/// <summary>Mouse button pressed twice</summary>
		ssDouble
  }
}
