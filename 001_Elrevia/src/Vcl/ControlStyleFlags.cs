/*
 * Names the style options a control can have. The 21 members are numbered 0 to 20 in declaration
 * order, so reordering them changes the value of each moved member.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Style flags of a control
	/// </summary>
  public enum ControlStyleFlags : byte
  {
		csAcceptsControls,
		csCaptureMouse,
		csDesignInteractive,
		csClickEvents,
		csFramed,
		csSetCaption,
		csOpaque,
		csDoubleClicks,
		csFixedWidth,
		csFixedHeight,
		csNoDesignVisible,
		csReplicatable,
		csNoStdEvents,
		csDisplayDragImage,
		csReflector,
		csActionClient,
		csMenuEvents,
		csNeedsBorderPaint,
		csParentBackground,
		csPannable,
		csAlignWithMargins
  }
}
