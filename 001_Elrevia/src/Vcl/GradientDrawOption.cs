using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>Options that affect how the gradient is drawn on the control</summary>
  public enum GradientDrawOption : byte
  {
    /// <summary>
    /// gdoHotTrack is 0 and gdoGradient is 1; reordering swaps the stored values.
    /// </summary>
    gdoHotTrack,
    gdoGradient
  }
}
