/*
 * Names the states a control can be in. The 15 members are numbered 0 to 14 in declaration order,
 * so inserting one renumbers every later member.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>
	/// State flags of a control
	/// </summary>
  public enum ControlStateFlags : byte
  {
		csLButtonDown,
		csClicked,
		csPalette,
		csReadingState,
		csAlignmentNeeded,
		csFocusing,
		csCreating,
		csPaintCopy,
		csCustomPaint,
		csDestroyingHandle,
		csDocking,
		csDesignerHide,
		csPanning,
		csRecreating,
		csAligning
  }
}
