using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>Owner-draw rendering state</summary>
  public enum OwnerDrawFlags : byte
  {
    /// <summary>Item is currently selected</summary>
    odSelected,
    /// <summary>
    /// odGrayed has the value 1, between odSelected and odDisabled.
    /// </summary>
    odGrayed,
    /// <summary>Item is currently disabled</summary>
    odDisabled,
    /// <summary>
    /// odChecked has the value 3.
    /// </summary>
    odChecked,
    /// <summary>Item has keyboard focus</summary>
    odFocused,
    /// <summary>Item is the default</summary>
    odDefault,
    /// <summary>Item has the hot light</summary>
    odHotLight,
    /// <summary>Item is not active</summary>
    odInactive,
    /// <summary>
    /// odNoAccel has the value 8.
    /// </summary>
    odNoAccel,
    /// <summary>Do not paint the focus rectangle</summary>
    odNoFocusRect,
    /// <summary>
    /// The two reserved entries hold values 10 and 11, so odComboBoxEdit stays at 12. Removing them
    /// shifts it down.
    /// </summary>
    odReserved1,
    odReserved2,
    odComboBoxEdit
  }
}
