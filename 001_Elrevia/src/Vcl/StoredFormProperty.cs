using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Stored bounds and font properties
	/// </summary>
  public enum StoredFormProperty : byte
  {
		/// <summary>
		/// Six ordinals: sfLeft is 0 and sfDesignSize is 5.
		/// </summary>
		sfLeft, sfTop, sfWidth, sfHeight, sfFont, sfDesignSize
  }
}
