using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>Enumerates visible state, modal domain and focus characteristics of a form</summary>
  public enum FormStateFlags : byte
  {
    /// <summary>
    /// Ordinals 0 to 5 in this order; they are not bit masks.
    /// </summary>
    fsCreating,
    fsVisible,
    fsShowing,
    fsModal,
    fsCreatedMDIChild,
    fsActivated
  }
}
