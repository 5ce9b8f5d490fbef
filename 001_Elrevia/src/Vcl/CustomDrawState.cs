using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>State of an item while it is custom drawn</summary>
  public enum CustomDrawState : byte
  {
		/// <summary>
		/// Nine consecutive ordinals, 0 to 8, not bit masks.
		/// </summary>
		cdsSelected,
		cdsGrayed,
		cdsDisabled,
		cdsChecked,
		cdsFocused,
		cdsDefault,
		cdsHot,
		cdsMarked,
		cdsIndeterminate
  }
}
